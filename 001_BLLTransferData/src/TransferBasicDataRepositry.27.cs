using BLL.TransferData.WorkFlow;
using Dapper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region DashBoard
        /// <summary>
        /// Runs the dashboard sync once: the document, installment, housing, health card,
        /// certificate, licence and course tables, in that order. Like BasiData it opens no entity
        /// contexts, because every transfer here works through its own Dapper connections. Each
        /// transfer catches and logs its own errors, so a failure in one still lets the rest run.
        /// </summary>
        public void DashBoard()
        {
            RequiredDocumentsTypesTransfer();
            RequiredDocumentsTransfer();
            Offset12Transfer();
            InstallmentTransfer();
            InstallmentDetailsTransfer();
            HousingTypesTransfer();
            HousingBuildingsTransfer();
            HousingTransactionTransfer();
            HealthCardTransfer();
            EmployeeCriminalInvestigationTransfer();
            MarineCertificateTransfer();
            RescueCertificateTransfer();
            SkillTestCertificateTransfer();
            WorkPermissionsTransfer();
            EmployeeDrivingLicenceTransfer();
            SectionsCloseTransfer();
            CoursesTypesTransfer();
            CoursesTransfer();
            CoursesPlanningTransfer();
            WorkCubeTransfer();
        }
        #endregion

        #region ShiftSection
        /// <summary>
        /// Copies the section-to-shift links changed on or after getDate's day. A row is matched on
        /// SectionCode and ShiftCode together: a match only has its MDT refreshed, otherwise the
        /// link is inserted.
        /// </summary>
        private void ShiftSectionTransfer()
        {
            try
            {
                List<ShiftSectionModel> DataList = new List<ShiftSectionModel>();
                using (IDbConnection Scon = new SqlConnection(SourceConnection))
                {
                    DataList = Scon.Query<ShiftSectionModel>("SELECT SectionCode,ShiftCode,MDT from dbo.ShiftSection where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in DataList)
                    {
                        try
                        {
                            var result = Dcon.Query<int>("SELECT ShiftCode from dbo.ShiftSection where SectionCode=@SectionCode and ShiftCode=@ShiftCode", new { SectionCode = item.SectionCode, ShiftCode = item.ShiftCode }).Count();
                            if (result > 0)
                            {
                                var sqlQuery = @"Update dbo.ShiftSection  set MDT=@MDT  where SectionCode=@SectionCode and ShiftCode=@ShiftCode";
                                var result1 = Dcon.Execute(sqlQuery, item);
                            }
                            else
                            {
                                var sqlQuery = @"INSERT INTO dbo.ShiftSection  (SectionCode,ShiftCode,MDT) VALUES(@SectionCode,@ShiftCode,@MDT)";
                                var result1 = Dcon.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception e)
                        {
                            CreateErrorFileAndWritErro(e, " In ShiftSectionTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CreateErrorFileAndWritErro(e, " In ShiftSectionTransfer on Time:  ");
            }
        }
        #endregion

        #region X Salary and X Employees
        /// <summary>
        /// Copies the X_Salary_Details lines in force during the period year/month into the
        /// destination's X_Salary_Details. A line is in force when it starts before the period ends
        /// and has no end date or ends on or after the period's first day; a null StartDate counts
        /// as already started. Lines are matched on SerialAuto, the source's identity, so the same
        /// employee and band may hold several lines with different date spans. day and date are
        /// not needed: the period alone chooses the lines.
        /// </summary>
        public void X_SalaryTransfer(int year, int month, int day, DateTime date)
        {
            try
            {
                DateTime periodStart;
                DateTime periodEnd;
                GetPeriodDates(year, month, out periodStart, out periodEnd);

                List<XSalaryDetails> DataList;
                using (IDbConnection Scon = new SqlConnection(SourceConnection))
                {
                    DataList = Scon.Query<XSalaryDetails>(
                        "SELECT SerialAuto,EmployeeCode,BandCode,Amount,CurrencyCode,CurrencyAmount,AmountAcc,CurrencyAmountAcc,TempChangeValue,ArabicAmount,CalculateNumber,EnglishAmount,SpecialCostCenter,StartDate,StartDateHijri,EndDate,EndDateHijri,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,MDT FROM dbo.X_Salary_Details where (StartDate is null or StartDate<@periodEnd) and (EndDate is null or EndDate>=@periodStart)",
                        new { periodStart = periodStart, periodEnd = periodEnd }).ToList();
                }
                using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in DataList)
                    {
                        try
                        {
                            var result = Dcon.Query<int>("SELECT SerialAuto from dbo.X_Salary_Details where SerialAuto=@SerialAuto", new { SerialAuto = item.SerialAuto }).Count();
                            if (result > 0)
                            {
                                var sqlQuery = @"Update dbo.X_Salary_Details  set EmployeeCode=@EmployeeCode,BandCode=@BandCode,Amount=@Amount,CurrencyCode=@CurrencyCode,CurrencyAmount=@CurrencyAmount,AmountAcc=@AmountAcc,CurrencyAmountAcc=@CurrencyAmountAcc,TempChangeValue=@TempChangeValue,ArabicAmount=@ArabicAmount,CalculateNumber=@CalculateNumber,EnglishAmount=@EnglishAmount,SpecialCostCenter=@SpecialCostCenter,StartDate=@StartDate,StartDateHijri=@StartDateHijri,EndDate=@EndDate,EndDateHijri=@EndDateHijri,RecordAddBy=@RecordAddBy,RecordAddDate=@RecordAddDate,RecordLastChangeBy=@RecordLastChangeBy,RecordChangeDate=@RecordChangeDate,MDT=@MDT  where SerialAuto=@SerialAuto";
                                var result1 = Dcon.Execute(sqlQuery, item);
                            }
                            else
                            {
                                var sqlQuery = @"INSERT INTO dbo.X_Salary_Details  (SerialAuto,EmployeeCode,BandCode,Amount,CurrencyCode,CurrencyAmount,AmountAcc,CurrencyAmountAcc,TempChangeValue,ArabicAmount,CalculateNumber,EnglishAmount,SpecialCostCenter,StartDate,StartDateHijri,EndDate,EndDateHijri,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,MDT) VALUES(@SerialAuto,@EmployeeCode,@BandCode,@Amount,@CurrencyCode,@CurrencyAmount,@AmountAcc,@CurrencyAmountAcc,@TempChangeValue,@ArabicAmount,@CalculateNumber,@EnglishAmount,@SpecialCostCenter,@StartDate,@StartDateHijri,@EndDate,@EndDateHijri,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,@MDT)";
                                var result1 = Dcon.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception e)
                        {
                            CreateErrorFileAndWritErro(e, " In X_SalaryTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CreateErrorFileAndWritErro(e, " In X_SalaryTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Copies the X_Employees rows of the employees in service during the period year/month
        /// into the destination's X_Employees: hired before the period ends (or with no hiring
        /// date) and not resigned before its first day. Rows are matched on EmployeeCode. Only
        /// the columns EmployeeDto holds as stored values are copied; its display names are not.
        /// day and date are not needed: the period alone chooses the rows.
        /// </summary>
        public void X_EmployeeTransfer(int year, int month, int day, DateTime date)
        {
            try
            {
                DateTime periodStart;
                DateTime periodEnd;
                GetPeriodDates(year, month, out periodStart, out periodEnd);

                List<EmployeeDto> DataList;
                using (IDbConnection Scon = new SqlConnection(SourceConnection))
                {
                    DataList = Scon.Query<EmployeeDto>(
                        "SELECT EmployeeCode,Name,Arabic_Name,EMail,Sex,BirthDate,NationalityCode,MaritalCode,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,Org4Code,Org5Code,Org6Code,Org7Code,Org8Code,Org9Code,EstablishmentCode,HiringDate,HiringDateHijri,ContractExpireDate,ResignationDate,TotalSalary,BankCode,BankAccountNumber,Active,OutofattendanceMachine,ExtensionNumber,Mobile,EngFullAddress,ArabicFullAddress,ResidenceNumber,ResidenceExpireDate,ResidenceExpireDateHijiri FROM dbo.X_Employees where (HiringDate is null or HiringDate<@periodEnd) and (ResignationDate is null or ResignationDate>=@periodStart)",
                        new { periodStart = periodStart, periodEnd = periodEnd }).ToList();
                }
                using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in DataList)
                    {
                        try
                        {
                            var result = Dcon.Query<int>("SELECT EmployeeCode from dbo.X_Employees where EmployeeCode=@EmployeeCode", new { EmployeeCode = item.EmployeeCode }).Count();
                            if (result > 0)
                            {
                                var sqlQuery = @"Update dbo.X_Employees  set Name=@Name,Arabic_Name=@Arabic_Name,EMail=@EMail,Sex=@Sex,BirthDate=@BirthDate,NationalityCode=@NationalityCode,MaritalCode=@MaritalCode,LocationCode=@LocationCode,DivisionCode=@DivisionCode,DepartmentCode=@DepartmentCode,SectionCode=@SectionCode,PositionCode=@PositionCode,Org4Code=@Org4Code,Org5Code=@Org5Code,Org6Code=@Org6Code,Org7Code=@Org7Code,Org8Code=@Org8Code,Org9Code=@Org9Code,EstablishmentCode=@EstablishmentCode,HiringDate=@HiringDate,HiringDateHijri=@HiringDateHijri,ContractExpireDate=@ContractExpireDate,ResignationDate=@ResignationDate,TotalSalary=@TotalSalary,BankCode=@BankCode,BankAccountNumber=@BankAccountNumber,Active=@Active,OutofattendanceMachine=@OutofattendanceMachine,ExtensionNumber=@ExtensionNumber,Mobile=@Mobile,EngFullAddress=@EngFullAddress,ArabicFullAddress=@ArabicFullAddress,ResidenceNumber=@ResidenceNumber,ResidenceExpireDate=@ResidenceExpireDate,ResidenceExpireDateHijiri=@ResidenceExpireDateHijiri  where EmployeeCode=@EmployeeCode";
                                var result1 = Dcon.Execute(sqlQuery, item);
                            }
                            else
                            {
                                var sqlQuery = @"INSERT INTO dbo.X_Employees  (EmployeeCode,Name,Arabic_Name,EMail,Sex,BirthDate,NationalityCode,MaritalCode,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,Org4Code,Org5Code,Org6Code,Org7Code,Org8Code,Org9Code,EstablishmentCode,HiringDate,HiringDateHijri,ContractExpireDate,ResignationDate,TotalSalary,BankCode,BankAccountNumber,Active,OutofattendanceMachine,ExtensionNumber,Mobile,EngFullAddress,ArabicFullAddress,ResidenceNumber,ResidenceExpireDate,ResidenceExpireDateHijiri) VALUES(@EmployeeCode,@Name,@Arabic_Name,@EMail,@Sex,@BirthDate,@NationalityCode,@MaritalCode,@LocationCode,@DivisionCode,@DepartmentCode,@SectionCode,@PositionCode,@Org4Code,@Org5Code,@Org6Code,@Org7Code,@Org8Code,@Org9Code,@EstablishmentCode,@HiringDate,@HiringDateHijri,@ContractExpireDate,@ResignationDate,@TotalSalary,@BankCode,@BankAccountNumber,@Active,@OutofattendanceMachine,@ExtensionNumber,@Mobile,@EngFullAddress,@ArabicFullAddress,@ResidenceNumber,@ResidenceExpireDate,@ResidenceExpireDateHijiri)";
                                var result1 = Dcon.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception e)
                        {
                            CreateErrorFileAndWritErro(e, " In X_EmployeeTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CreateErrorFileAndWritErro(e, " In X_EmployeeTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Turns the period year/month into the Gregorian dates of its first day and of the first
        /// day of the next period. The callers take year and month from the Hijri calendar unless
        /// the DefaultDate setting is "g", so the same setting chooses the calendar here, with the
        /// HijriCalendar that ConvertDateCalendar uses. For example, "g" with 2024/02 gives
        /// 2024-02-01 and 2024-03-01.
        /// </summary>
        private void GetPeriodDates(int year, int month, out DateTime periodStart, out DateTime periodEnd)
        {
            Calendar calendar = new GregorianCalendar();
            if (ConfigurationManager.AppSettings["DefaultDate"].ToLower() != "g")
                calendar = new HijriCalendar();
            periodStart = new DateTime(year, month, 1, calendar);
            periodEnd = calendar.AddMonths(periodStart, 1);
        }
        #endregion
    }

    /// <summary>
    /// One link between a section and a shift type it works (ShiftSection table).
    /// </summary>
    public class ShiftSectionModel
    {
        public string SectionCode { get; set; }
        public int ShiftCode { get; set; }
        public DateTime? MDT { get; set; }
    }
}
