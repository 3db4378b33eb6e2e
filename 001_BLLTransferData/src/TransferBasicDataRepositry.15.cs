using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using DAL.DestinationTransfer;
using System.Transactions;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region Regx
        /// <summary>
        /// Copies department-approved, open, uncancelled new-hire requests and their salary details
        /// from the workflow database into the target database. Everything is read first and
        /// written afterward, so the first connection is closed before any insert.
        /// </summary>
        private void NewHirerequestTimePost()
        {
            try
            {
                List<NewHireRequest> NewHirerequestP;
                List<WF_SalaryDetail> s;
                List<WF_SalaryDetail> Sdetails = new List<WF_SalaryDetail>();
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // The filter selects requests approved by the department, not closed, and not
                    // cancelled. Requests that are already transferred are skipped later by the
                    // EmployeeCode check, not by this filter.
                    NewHirerequestP = db.Query<NewHireRequest>("SELECT NewHireRequestCode,TrackCode,DepartmentApproval,CancelRequestNumber,CreatedBy,CreationDate,CreationDateHijri,Closed,MainType,ModifiedBy,ModificationDate,ModificationDateHijri,EmployeeCode,Name,Arabic_Name,BirthDate,BirthDateHijri,NationalityCode,MaritalCode,GenderCode,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,LevelCode,SecurityLevel,CurrencyCode,VacationCalcCode,ContractCode,GeneralTypeCode,HRStatusCode,HiringDate,HiringDateHijri,ContractDate,ContractDateHijri,ProbationEndDate,ProbationEndDateHijri,ContractEndDate,ContractEndDateHijri,TotalSalary,TotalSalaryLocal,InsuranceCode,InsurerCode,InsuranceNumber,InsuranceDate,InsuranceDateHijri,EmployeeBasic,CompanyBasic,EmployeeVariable,CompanyVariable,EmployeeTotal,CompanyTotal,HRApproval,HRApprovalUserCode,HRApprovalDate,HRApprovalComment,HRApprovalDateHijri,BasicMaxLimit,VariableMaxLimit,IDTypeCode,IDCityCode,PassportNumber,PassportIssueFromAR,PassportIssueFromEN,PassportIssueDate,PassportIssueDateHijri,PassportExpireDate,PassportExpireDateHijri,IDPoliceStation,AirTicketAdultCount,AirTicketChildCount,AirTicketInfantCount,AirTicketForEveryYearCode,TicketTypeCode,ClassTypeCode,EmploymentStatusCode,HousingAmount,EducationAllowanceAmount,NoEligibleDependent,OvertimeEligibility,DestinationAirlineCode,TicketReservationTypeCode,ReligionCode,CurrentAddress,IDAddress,CubeIssueDate,CubeIssuePlace,CubeSavedDate,MilitaryCityCode,MilitaryDate,MilitaryExpireDate,District,CertificationNumber,StandbyExpireDate,MilitaryCode,CurrentAddressAr,CityCode,CubeCardNo,IdNumber,IdIssueFrom,IdIssueFromArabic,IdIssueDate,IdExpireDate,BirthCityCode,BirthDestination,BirthDestinationArabic,IdIssueDateHijri,IdExpireDateHijri,ForeignerUserCode,EmployeeImage,CardNumber,IssuePlace,IssueDate,IssueDateHijri,ExpireDate,ExpireDateHijri,HealthInsuranceTypeCode,ResidenceCode,ResidenceNumber,ResidenceJob,ResidenceSource,ResidenceIssueDate,ResidenceIssueDateHijri,ResidenceExpireDate,ResidenceExpireDateHijri,EntryNumber,EntryPort,EntryDate,EntryDateHijri,EstablishmentCode,VisaNumber,Email,Mobile FROM dbo.WF_NewHireRequest " +
                                      " where  DepartmentApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null "
                    ).ToList();
                    foreach (NewHireRequest NewHirerequest in NewHirerequestP)
                    {
                        // User codes are resolved to user names against the workflow database,
                        // because the target stores names instead of codes. If no user matches,
                        // the name stays null.
                        NewHirerequest.CreatedByUserName = db.Query<string>("SELECT  UserName from dbo.SecurityUser where SecurityUserCode=@code", new { code = NewHirerequest.CreatedBy }).FirstOrDefault();
                        if (NewHirerequest.ModifiedBy != null)
                            NewHirerequest.ModifiedByUserName = db.Query<string>("SELECT  UserName from dbo.SecurityUser where SecurityUserCode=@code", new { code = NewHirerequest.ModifiedBy }).FirstOrDefault();

                        s = db.Query<WF_SalaryDetail>("SELECT SalaryDetailCode,BandCode,Amount,CurrencyCode,LocalAmount,Insurable,NewHireRequestCode,LocalAmountNumberingEn,LocalAmountNumberingAr FROM dbo.WF_SalaryDetail " +
                                          " where  NewHireRequestCode=@code ",
                                          new
                                          {
                                              code = NewHirerequest.NewHireRequestCode
                                          }).ToList();
                        foreach (var item in s)
                        {
                            Sdetails.Add(item);
                        }
                    }

                }
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in NewHirerequestP)
                    {
                        try
                        {
                            // The request row and its salary detail rows commit together. A
                            // failure rolls back this one request, and the catch logs it and moves
                            // on to the next request.
                            using (TransactionScope scope = new TransactionScope(
                                   TransactionScopeOption.Required))
                            {
                                // Closed is forced to false before the insert, so the copied
                                // request is open in the target.
                                item.Closed = false;
                                // Existence is tested by EmployeeCode in the target table. An
                                // employee who already has a request there is not inserted again.
                                // Instead, that employee's rows get this request's
                                // CancelRequestNumber, which is always null because the read query
                                // selects only uncancelled requests.
                                var count = db.Query<int>("SELECT  EmployeeCode from dbo.WF_NewHireRequest where EmployeeCode=@code", new { code = item.EmployeeCode }).Count();

                                if (count > 0)
                                {
                                    var update = "Update dbo.WF_NewHireRequest " +
                                    "  set CancelRequestNumber=@CancelRequestNumber " +
                                    "  where EmployeeCode=@EmployeeCode";
                                    var data = db.Execute(update, item);
                                }
                                else
                                {

                                    var partQ = "INSERT INTO dbo.WF_NewHireRequest" +
                                          "          (NewHireRequestCode,TrackCode,DepartmentApproval,CancelRequestNumber,CreatedBy,CreationDate,CreationDateHijri,Closed,MainType,ModifiedBy,ModificationDate,ModificationDateHijri,EmployeeCode,Name,Arabic_Name,BirthDate,BirthDateHijri,NationalityCode,MaritalCode,GenderCode,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,LevelCode,SecurityLevel,CurrencyCode,VacationCalcCode,ContractCode,GeneralTypeCode,HRStatusCode,HiringDate,HiringDateHijri,ContractDate,ContractDateHijri,ProbationEndDate,ProbationEndDateHijri,ContractEndDate,ContractEndDateHijri,TotalSalary,TotalSalaryLocal,InsuranceCode,InsurerCode,InsuranceNumber,InsuranceDate,InsuranceDateHijri,EmployeeBasic,CompanyBasic,EmployeeVariable,CompanyVariable,EmployeeTotal,CompanyTotal,BasicMaxLimit,VariableMaxLimit,CreatedByUserName,ModifiedByUserName,IDTypeCode,IDCityCode,PassportNumber,PassportIssueFromAR,PassportIssueFromEN,PassportIssueDate,PassportIssueDateHijri,PassportExpireDate,PassportExpireDateHijri,IDPoliceStation,AirTicketAdultCount,AirTicketChildCount,AirTicketInfantCount,AirTicketForEveryYearCode,TicketTypeCode,ClassTypeCode,EmploymentStatusCode,HousingAmount,EducationAllowanceAmount,NoEligibleDependent,OvertimeEligibility,DestinationAirlineCode,TicketReservationTypeCode,ReligionCode,CurrentAddress,IDAddress,CubeIssueDate,CubeIssuePlace,CubeSavedDate,MilitaryCityCode,MilitaryDate,MilitaryExpireDate,District,CertificationNumber,StandbyExpireDate,MilitaryCode,CurrentAddressAr,CityCode,CubeCardNo,IdNumber,IdIssueFrom,IdIssueFromArabic,IdIssueDate,IdExpireDate,BirthCityCode,BirthDestination,BirthDestinationArabic,IdIssueDateHijri,IdExpireDateHijri,ForeignerUserCode,EmployeeImage,CardNumber,IssuePlace,IssueDate,IssueDateHijri,ExpireDate,ExpireDateHijri,HealthInsuranceTypeCode,ResidenceCode,ResidenceNumber,ResidenceJob,ResidenceSource,ResidenceIssueDate,ResidenceIssueDateHijri,ResidenceExpireDate,ResidenceExpireDateHijri,EntryNumber,EntryPort,EntryDate,EntryDateHijri,EstablishmentCode,VisaNumber,Email,Mobile)" +
     "     VALUES(@NewHireRequestCode,@TrackCode,@DepartmentApproval,@CancelRequestNumber,@CreatedBy,@CreationDate,@CreationDateHijri,@Closed,@MainType,@ModifiedBy,@ModificationDate,@ModificationDateHijri,@EmployeeCode,@Name,@Arabic_Name,@BirthDate,@BirthDateHijri,@NationalityCode,@MaritalCode,@GenderCode,@LocationCode,@DivisionCode,@DepartmentCode,@SectionCode,@PositionCode,@LevelCode,@SecurityLevel,@CurrencyCode,@VacationCalcCode,@ContractCode,@GeneralTypeCode,@HRStatusCode,@HiringDate,@HiringDateHijri,@ContractDate,@ContractDateHijri,@ProbationEndDate,@ProbationEndDateHijri,@ContractEndDate,@ContractEndDateHijri,@TotalSalary,@TotalSalaryLocal,@InsuranceCode,@InsurerCode,@InsuranceNumber,@InsuranceDate,@InsuranceDateHijri,@EmployeeBasic,@CompanyBasic,@EmployeeVariable,@CompanyVariable,@EmployeeTotal,@CompanyTotal,@BasicMaxLimit,@VariableMaxLimit,@CreatedByUserName,@ModifiedByUserName,@IDTypeCode,@IDCityCode,@PassportNumber,@PassportIssueFromAR,@PassportIssueFromEN,@PassportIssueDate,@PassportIssueDateHijri,@PassportExpireDate,@PassportExpireDateHijri,@IDPoliceStation,@AirTicketAdultCount,@AirTicketChildCount,@AirTicketInfantCount,@AirTicketForEveryYearCode,@TicketTypeCode,@ClassTypeCode,@EmploymentStatusCode,@HousingAmount,@EducationAllowanceAmount,@NoEligibleDependent,@OvertimeEligibility,@DestinationAirlineCode,@TicketReservationTypeCode,@ReligionCode,@CurrentAddress,@IDAddress,@CubeIssueDate,@CubeIssuePlace,@CubeSavedDate,@MilitaryCityCode,@MilitaryDate,@MilitaryExpireDate,@District,@CertificationNumber,@StandbyExpireDate,@MilitaryCode,@CurrentAddressAr,@CityCode,@CubeCardNo,@IdNumber,@IdIssueFrom,@IdIssueFromArabic,@IdIssueDate,@IdExpireDate,@BirthCityCode,@BirthDestination,@BirthDestinationArabic,@IdIssueDateHijri,@IdExpireDateHijri,@ForeignerUserCode,@EmployeeImage,@CardNumber,@IssuePlace,@IssueDate,@IssueDateHijri,@ExpireDate,@ExpireDateHijri,@HealthInsuranceTypeCode,@ResidenceCode,@ResidenceNumber,@ResidenceJob,@ResidenceSource,@ResidenceIssueDate,@ResidenceIssueDateHijri,@ResidenceExpireDate,@ResidenceExpireDateHijri,@EntryNumber,@EntryPort,@EntryDate,@EntryDateHijri,@EstablishmentCode,@VisaNumber,@Email,@Mobile)";
                                    var data = db.Execute(partQ, item);
                                    // Salary details were gathered for all requests in the first
                                    // pass and are filtered here by request code. SalaryDetailCode
                                    // is not inserted, so the target assigns its own value.
                                    foreach (var detail in Sdetails.Where(w => w.NewHireRequestCode == item.NewHireRequestCode))
                                    {
                                        var detailq = "INSERT INTO dbo.WF_SalaryDetail" +
                                                 "          (BandCode,Amount,CurrencyCode,LocalAmount,Insurable,NewHireRequestCode,LocalAmountNumberingEn,LocalAmountNumberingAr)" +
                                               "     VALUES(@BandCode,@Amount,@CurrencyCode,@LocalAmount,@Insurable,@NewHireRequestCode,@LocalAmountNumberingEn,@LocalAmountNumberingAr)";
                                        data = db.Execute(detailq, detail);
                                    }
                                }
                                scope.Complete();
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In NewHirerequestTimePost List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In NewHirerequestTimePost on Time:  ");
            }
        }
        #endregion
        /// <summary>
        /// Copies approved, open, uncancelled web loan requests into dbo.LoansRequests. A split
        /// loan becomes one row per split detail, and any other loan becomes a single row. There is
        /// no per-item catch, so the first failing loan stops the rest of the batch and is logged
        /// by the outer handler.
        /// </summary>
        private void RequestLoanPost()
        {
            try
            {
                List<WF_LoanRequest> LoanrequestP;
                List<LoanRequest> Loanrequest;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // The inner join on WF_LoanType drops any approved request whose loan type has
                    // no WF_LoanType row.
                    LoanrequestP = db.Query<WF_LoanRequest>("SELECT LoanRequestId,EmployeeId,DepartmentApproval,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestDate,RequestDateHijri,isnull(RequestReason,'')RequestReason,LoanAmount,NumberOfInstallments,LoanEnglishAmount,LoanArabicAmount,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,Closed,MainType,IsSplitLoan,WF_LoanRequest.LoanTypeCode,WF_LoanRequest.LoanBandCode FROM dbo.WF_LoanRequest inner join WF_LoanType on WF_LoanType.LoanTypeCode=WF_LoanRequest.LoanTypeCode " +
                                      " where  DepartmentApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null"
                    ).ToList();
                }
                // Web loan requests are projected into the target shape. Serial and WebLinkSerial
                // both start as the web LoanRequestId.
                Loanrequest = LoanrequestP.Select(s => new LoanRequest()
                {
                    Serial = (int)s.LoanRequestId,
                    EmployeeCode = s.EmployeeId,
                    RequestDate = s.RequestDate,
                    TrackCode = s.TrackCode,
                    RequestStatusCode = s.RequesStatus == null ? (int?)null : (int)s.RequesStatus,
                    RequestDateHijri = s.RequestDateHijri,
                    LoanEnglishAmount = s.LoanEnglishAmount,
                    LoanAmount = s.LoanAmount,
                    NumberOfInstallments = s.NumberOfInstallments,
                    LoanArabicAmount = s.LoanArabicAmount,
                    RecordChangeDate = s.RecordChangeDate,
                    RecordAddDate = s.RecordAddDate,
                    RequestReason = s.RequestReason.Replace("'", "`"),
                    IsSplitLoan = s.IsSplitLoan,
                    WebLinkSerial = (int)s.LoanRequestId,
                    BandCode = s.LoanBandCode,
                }).ToList();

                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in Loanrequest)
                    {
                        // Every transferred loan is written with status 2 and the current time,
                        // whatever status the web request had.
                        item.RequestStatusCode = 2;
                        item.MDT = DateTime.Now;
                        // A loan counts as already transferred when a row exists for the same
                        // employee and request date with InstallmentTypeCode 1. The inserts below
                        // always write 1, so they match this check on the next run.
                        var count = db.Query<int>("SELECT  Serial from dbo.LoansRequests where EmployeeCode=@EmployeeCode and RequestDate=@RequestDate and InstallmentTypeCode=1", new { EmployeeCode = item.EmployeeCode, RequestDate = item.RequestDate }).Count();
                        if (count > 0)
                            continue;
                        // The next serial comes from MAX(Serial) in the target table, or 0 when
                        // the table is empty. Nothing here holds a lock or transaction between
                        // this read and the inserts.
                        var lastSerial = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.LoansRequests ").FirstOrDefault();
                        if (item.IsSplitLoan)
                        {
                            List<WF_LoanRequestSplitDetail> splits;
                            using (IDbConnection dbg = new SqlConnection(DestinationConnection))
                            {
                                // This lookup must run before item.Serial is overwritten below,
                                // because at this point Serial still holds the web LoanRequestId
                                // copied in the projection.
                                splits = dbg.Query<WF_LoanRequestSplitDetail>("SELECT LoanPercentage,CalculateNumber,InstallmentsCount,Period,PYear FROM dbo.WF_LoanRequestSplitDetail " +
                                                                                          " where  LoanRequestId=@LoanRequestId ", new
                                                                                          {
                                                                                              LoanRequestId = item.Serial
                                                                                          }).ToList();
                            }
                            // Serial now takes the current maximum, and each split adds one before
                            // its insert. With a maximum of 40 and three splits, the rows get 41,
                            // 42 and 43. WebLinkSerial keeps the web request id for every split.
                            item.Serial = lastSerial;
                            // The full amount is captured once because item.LoanAmount is
                            // overwritten with each split's share inside the loop. Reading it
                            // again there would take a percentage of the previous split.
                            var transferAmount = item.LoanAmount.Value;

                            foreach (var split in splits)
                            {
                                // Each split gets its percentage of the original amount, rounded
                                // to three decimals. For example, 1000 at 25 percent gives
                                // 250.000. Rounding each share separately means the shares may not
                                // add up exactly to the original amount.
                                var splitAmount = transferAmount * split.LoanPercentage / 100;
                                item.LoanAmount = Math.Round(splitAmount, 3);
                                item.CalculateNumber = split.CalculateNumber;
                                item.StartPeriod = split.Period;
                                item.PYear = split.PYear;
                                // A split whose installment count is zero is stored with one
                                // installment, so NumberOfInstallments is never zero for a split
                                // row.
                                item.NumberOfInstallments = split.InstallmentsCount == 0 ? 1 : split.InstallmentsCount;
                                item.Serial = item.Serial + 1;
                                var lq = "INSERT INTO dbo.LoansRequests" +
                                 "          (Serial,EmployeeCode,RequestDate,RequestDateHijri,RequestReason,LoanAmount,NumberOfInstallments,RequestStatusCode,StepNumber,TrackCode,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,InstallmentLinkSerial,WebLinkSerial,MDT,CalculateNumber,StartPeriod,PYear,BandCode,InstallmentTypeCode)" +
                            "     VALUES(@Serial,@EmployeeCode,@RequestDate,@RequestDateHijri,@RequestReason,@LoanAmount,@NumberOfInstallments,@RequestStatusCode,@StepNumber,@TrackCode,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,0,@WebLinkSerial,@MDT,@CalculateNumber,@StartPeriod,@PYear,@BandCode,1)";
                                var data = db.Execute(lq, item);
                            }
                        }
                        else
                        {
                            item.Serial = lastSerial + 1;
                            var lq = "INSERT INTO dbo.LoansRequests" +
                             "          (Serial,EmployeeCode,RequestDate,RequestDateHijri,RequestReason,LoanAmount,NumberOfInstallments,RequestStatusCode,StepNumber,TrackCode,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,InstallmentLinkSerial,WebLinkSerial,MDT,BandCode,InstallmentTypeCode)" +
                        "     VALUES(@Serial,@EmployeeCode,@RequestDate,@RequestDateHijri,@RequestReason,@LoanAmount,@NumberOfInstallments,@RequestStatusCode,@StepNumber,@TrackCode,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,0,@WebLinkSerial,@MDT,@BandCode,1)";
                            var data = db.Execute(lq, item);
                        }


                    }

                }

            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestLoanPost on Time:  ");
            }
        }
        /// <summary>
        /// Copies approved, open, uncancelled attendance punch corrections that have no check-point
        /// log code into TimeCheckInOutPureData as machine 0 entries. Each item has its own catch,
        /// so one failure does not stop the rest.
        /// </summary>
        private void RequestFingerPrintPost()
        {
            try
            {
                List<WF_FingerPrintRequest> FingerRequestP;
                List<TimeCheckPure> timecheck;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    FingerRequestP = db.Query<WF_FingerPrintRequest>("SELECT FingerPrintRequestId,EmployeeId,RecordAddBy,RecordAddDate,DepartmentApproval,RequesStatus,CancelRequestNumber,AddDateHijri,TrackCode,RequestTime,RequestDate,Direction,RecordLastChangeBy,RecordChangeDate,Closed,RequestDateHijri,MainType,Notes FROM dbo.WF_FingerPrintRequest " +
                                          " where  DepartmentApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null and FingerAreaCheckPointLogCode is null"
                        ).ToList();
                }
                timecheck = FingerRequestP.Select(s => new TimeCheckPure()
                {

                    EmployeeCode = s.EmployeeId,
                    MyDate = s.RequestDate.Date,
                    CHECKTIMEText = s.RequestDate.ToString("yyyy-MM-dd") + " " + s.RequestTime.ToString(),
                    MyTime = s.RequestTime.ToString(),
                    MyDateHijri = s.RequestDateHijri,
                    MachineNumber = "0",
                    InOut = GetTimeValue(s.Direction),
                    CancelRequestNumber = s.CancelRequestNumber == null ? (double?)null : (double)s.CancelRequestNumber,
                    Ignored = s.Closed
                }).ToList();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in timecheck)
                    {
                        try
                        {
                            item.AddBy = "Web Request";
                            item.MDT = DateTime.Now;
                            // FirstOrDefault returns 0 when no row is found, so the test below
                            // treats an employee code of 0 as not existing.
                            var exist = db.Query<int>("SELECT  EmployeeCode from dbo.TimeCheckInOutPureData where EmployeeCode=@code and MachineNumber='0' and MyDate=@date and MyTime=@myTime",
                                new { code = item.EmployeeCode, date = item.MyDate, myTime = item.MyTime }).FirstOrDefault();
                            // An existing punch is only touched when Ignored is true. Otherwise
                            // the duplicate is skipped.
                            if (exist > 0)
                            {
                                if (item.Ignored == true)
                                {
                                    var updateq = "update   dbo.TimeCheckInOutPureData set Ignored=1" +
                                                  "  where EmployeeCode=@code and MachineNumber=0 and MyDate=@date " +
                                                  " and MyTime=@time,MDT=@MDT";
                                    var data = db.Execute(updateq,
                                    new
                                    {
                                        code = item.EmployeeCode,
                                        date = item.MyDate,
                                        time = item.MyTime,
                                        MDT = item.MDT
                                    });
                                }
                            }
                            else
                            {
                                // AddBy is stored as "Web Request" and MDT as the current time.
                                // Ignored is not part of this insert.
                                var commandq = "INSERT INTO dbo.TimeCheckInOutPureData" +
                             "          (EmployeeCode,MyDate,CHECKTIMEText,MyTime,MyDateHijri,MachineNumber,InOut,AddBy,MDT)" +
                       "     VALUES(@EmployeeCode,@MyDate,@CHECKTIMEText,@MyTime,@MyDateHijri,@MachineNumber,@InOut,@AddBy,@MDT)";
                                var data = db.Execute(commandq, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In RequestFingerPrintPost List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestFingerPrintPost on Time:  ");
            }
        }
    }
}
