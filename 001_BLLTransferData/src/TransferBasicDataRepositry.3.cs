/*
 * Copies changed rows of several reference tables from the source database into the destination
 * database, with one private method per table. Each method reads the rows whose MDT is on or after
 * the date part of getDate and closes the source connection. It then opens DestinationConnection
 * and, for each row, looks the row up by its key. It runs an UPDATE when at least one match is
 * found and an INSERT otherwise. Errors are caught inside each method and written by
 * CreateErrorFileAndWritErro, so a caller never sees an exception from these methods.
 */
using System;
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Upserts time-permission types, matched on TimePermissionCode alone; every other selected
        /// column is overwritten on update.
        /// </summary>
        private void TimmPermissionTypeTransfer()
        {
            try
            {

                // The empty list is only a starting value; the query below replaces it. If the
                // query throws, the catch runs and nothing is written.
                List<DAL.DestinationTransfer.TimePermissionsType> TimmPermissionType = new List<DAL.DestinationTransfer.TimePermissionsType>();
                // The source connection is disposed before the destination one is opened, so each
                // method holds at most one open connection at a time.
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // getDate.Date drops the time of day. If getDate is 14:30 on a given day,
                    // every row with MDT from midnight of that day onward is read, including rows
                    // that were already copied earlier the same day. ToList materialises all rows
                    // before the source connection closes.
                    TimmPermissionType = db.Query<DAL.DestinationTransfer.TimePermissionsType>(@"SELECT  [TimePermissionCode],[Name],[Arabic_Name],[Closed],[MaximumMinutes],[MinimumMinutes],[MandatoryComeLateOrOutEarly],[MaximumCountPerMonth],[DepartmentInterfaceAvailable],[RequiredRelatedDate],[MaximumCountPerDay],[VacationAffectionCode],[RequiredHRApproval],[PrintStatus],[SalariesAffectionDays],[SalaryPayCode],[YealyEvaluationPoint],[TimePermissionsSystemTypeCode],[MaximumCountPerMonthActionCode],MaximumMinutesPerMonth FROM [dbo].[TimePermissionsTypes] where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                // One destination connection serves every lookup and write in the loop. Dapper
                // opens a closed connection for each call and closes it again afterwards.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in TimmPermissionType)
                    {
                        // Count() gives the number of destination rows with this code. It is 0 or
                        // 1 when the code is unique, and higher if duplicates exist; in that case
                        // the UPDATE changes all of them.
                        var result = db.Query<Int32>(@"SELECT TimePermissionCode from dbo.TimePermissionsTypes where TimePermissionCode=@Code", new { Code = item.TimePermissionCode }).Count();
                        // Any positive count takes the update branch, so the row is never inserted
                        // a second time.
                        if (result > 0)
                        {
                            string updateSql = @"Update dbo.TimePermissionsTypes  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,MaximumMinutes=@MaximumMinutes,MinimumMinutes=@MinimumMinutes,MandatoryComeLateOrOutEarly=@MandatoryComeLateOrOutEarly,MaximumCountPerMonth=@MaximumCountPerMonth,DepartmentInterfaceAvailable=@DepartmentInterfaceAvailable,RequiredRelatedDate=@RequiredRelatedDate,MaximumCountPerDay=@MaximumCountPerDay,VacationAffectionCode=@VacationAffectionCode,RequiredHRApproval=@RequiredHRApproval,PrintStatus=@PrintStatus,SalariesAffectionDays=@SalariesAffectionDays,SalaryPayCode=@SalaryPayCode,YealyEvaluationPoint=@YealyEvaluationPoint,TimePermissionsSystemTypeCode=@TimePermissionsSystemTypeCode,MaximumCountPerMonthActionCode=@MaximumCountPerMonthActionCode,MaximumMinutesPerMonth=@MaximumMinutesPerMonth  where TimePermissionCode=@TimePermissionCode";
                            // Dapper binds each @name to the property of item with the same name.
                            // A parameter with no matching property on the DAL type makes the
                            // statement fail and sends control to the catch.
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            // The key is written explicitly, so the destination row keeps the same
                            // TimePermissionCode as the source row.
                            string InsertSql = @"INSERT INTO dbo.TimePermissionsTypes  (TimePermissionCode ,Name ,Arabic_Name,Closed,MaximumMinutes,MinimumMinutes,MandatoryComeLateOrOutEarly,MaximumCountPerMonth,DepartmentInterfaceAvailable,RequiredRelatedDate,MaximumCountPerDay,VacationAffectionCode,RequiredHRApproval,PrintStatus,SalariesAffectionDays,SalaryPayCode,YealyEvaluationPoint,TimePermissionsSystemTypeCode,MaximumCountPerMonthActionCode,MaximumMinutesPerMonth) VALUES(@TimePermissionCode, @Name, @Arabic_Name,@Closed,@MaximumMinutes,@MinimumMinutes,@MandatoryComeLateOrOutEarly,@MaximumCountPerMonth,@DepartmentInterfaceAvailable,@RequiredRelatedDate,@MaximumCountPerDay,@VacationAffectionCode,@RequiredHRApproval,@PrintStatus,@SalariesAffectionDays,@SalaryPayCode,@YealyEvaluationPoint,@TimePermissionsSystemTypeCode,@MaximumCountPerMonthActionCode,@MaximumMinutesPerMonth)";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                // There is no transaction. Rows processed before a failure stay written, the rest
                // of the batch is skipped, and the exception is not rethrown.
                CreateErrorFileAndWritErro(ex, " In TimmPermissionTypeTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts closing dates, keyed by the pair PYear and period, with CloseDate as the only
        /// value.
        /// </summary>
        private void ClosingTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.Closing> Closing = new List<DAL.DestinationTransfer.Closing>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Only three columns are read. MDT filters the rows but is not copied.
                    Closing = db.Query<DAL.DestinationTransfer.Closing>(@"SELECT  [PYear]      ,[period]      ,[CloseDate]  FROM [dbo].[Closing] where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Closing)
                    {
                        // Both key parts must match. For example, PYear 2020 with period 3 and
                        // PYear 2020 with period 4 are separate destination rows.
                        var result = db.Query<Int32>(@"SELECT PYear from dbo.Closing where PYear=@PYear and period=@period", new { PYear = item.PYear, period = item.period }).Count();
                        if (result > 0)
                        {
                            // Only CloseDate can change; the key columns are left as they are.
                            string updateSql = @"Update dbo.Closing  set CloseDate= @CloseDate    where PYear=@PYear and period=@period";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            string InsertSql = @"INSERT INTO dbo.Closing  (PYear ,period ,CloseDate) VALUES(@PYear, @period, @CloseDate)";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In ClosingTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts social-insurance figures for each employee, matched on EmployeeCode.
        /// </summary>
        private void SocialInsuranceTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.SocialInsurance> SocialInsurance = new List<DAL.DestinationTransfer.SocialInsurance>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Pension is read here along with the share and maximum columns.
                    SocialInsurance = db.Query<DAL.DestinationTransfer.SocialInsurance>(@"SELECT EmployeeCode ,BasicEmployeeShare ,BasicCompanyShare ,VariableEmployeeShare ,VariableCompanyShare ,MaxBasic ,MaxVariable ,InsuranceDate ,InsuranceDateHijri ,Pension  FROM dbo.SocialInsurance where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in SocialInsurance)
                    {
                        // The trailing space in the SQL is harmless; the lookup compares only
                        // EmployeeCode.
                        var result = db.Query<Int32>(@"SELECT EmployeeCode from dbo.SocialInsurance where EmployeeCode=@Code ", new { Code = item.EmployeeCode }).Count();
                        if (result > 0)
                        {
                            // This statement does not set Pension. An existing destination row
                            // keeps its Pension value, and Pension is copied only when the row is
                            // inserted below.
                            string updateSql = @"Update dbo.SocialInsurance  set  BasicEmployeeShare =@BasicEmployeeShare,BasicCompanyShare =@BasicCompanyShare,VariableEmployeeShare =@VariableEmployeeShare,VariableCompanyShare =@VariableCompanyShare,MaxBasic =@MaxBasic,MaxVariable =@MaxVariable,InsuranceDate =@InsuranceDate,InsuranceDateHijri =@InsuranceDateHijri    where EmployeeCode=@EmployeeCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            // The insert writes all ten selected columns, Pension included.
                            string InsertSql = @"INSERT INTO dbo.SocialInsurance  (EmployeeCode ,BasicEmployeeShare ,BasicCompanyShare ,VariableEmployeeShare ,VariableCompanyShare ,MaxBasic ,MaxVariable ,InsuranceDate ,InsuranceDateHijri ,Pension ) VALUES(@EmployeeCode ,@BasicEmployeeShare ,@BasicCompanyShare ,@VariableEmployeeShare ,@VariableCompanyShare ,@MaxBasic ,@MaxVariable ,@InsuranceDate ,@InsuranceDateHijri ,@Pension )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In SocialInsuranceTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts airline rows and their ticket prices, keyed by AirlineCode.
        /// </summary>
        private void AirlinesTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.Airline> Airlines = new List<DAL.DestinationTransfer.Airline>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // The audit columns RecordAddBy, RecordAddDate, RecordLastChangeBy and
                    // RecordChangeDate are read from the source and copied unchanged.
                    Airlines = db.Query<DAL.DestinationTransfer.Airline>(@"SELECT AirlineCode,Name,Arabic_Name,FullTicketPrice,OneTicketPrice,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,ChildFullTicketPrice,ChildOneTicketPrice,InfantFullTicketPrice,InfantOneTicketPrice FROM dbo.Airlines where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Airlines)
                    {
                        var result = db.Query<Int32>(@"SELECT AirlineCode from dbo.Airlines where AirlineCode=@Code ", new { Code = item.AirlineCode }).Count();
                        if (result > 0)
                        {
                            // The update overwrites the destination's audit columns with the
                            // source's values, so the destination shows who changed the row in the
                            // source, not when it was transferred.
                            string updateSql = @"Update dbo.Airlines  set  Name=@Name,Arabic_Name=@Arabic_Name,FullTicketPrice=@FullTicketPrice,OneTicketPrice=@OneTicketPrice,RecordAddBy=@RecordAddBy,RecordAddDate=@RecordAddDate,RecordLastChangeBy=@RecordLastChangeBy,RecordChangeDate=@RecordChangeDate,ChildFullTicketPrice=@ChildFullTicketPrice,ChildOneTicketPrice=@ChildOneTicketPrice,InfantFullTicketPrice=@InfantFullTicketPrice,InfantOneTicketPrice=@InfantOneTicketPrice    where AirlineCode=@AirlineCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            string InsertSql = @"INSERT INTO dbo.Airlines  (AirlineCode,Name,Arabic_Name,FullTicketPrice,OneTicketPrice,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,ChildFullTicketPrice,ChildOneTicketPrice,InfantFullTicketPrice,InfantOneTicketPrice ) VALUES(@AirlineCode,@Name,@Arabic_Name,@FullTicketPrice,@OneTicketPrice,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,@ChildFullTicketPrice,@ChildOneTicketPrice,@InfantFullTicketPrice,@InfantOneTicketPrice )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In AirlinesTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts airline companies keyed by AirlinesCompanyCode; only Name and Arabic_Name are
        /// data columns.
        /// </summary>
        private void AirlinesCompanyTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.AirlinesCompany> AirlinesCompany = new List<DAL.DestinationTransfer.AirlinesCompany>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    AirlinesCompany = db.Query<DAL.DestinationTransfer.AirlinesCompany>(@"SELECT  AirlinesCompanyCode ,Name ,Arabic_Name  FROM dbo.AirlinesCompany where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in AirlinesCompany)
                    {
                        var result = db.Query<Int32>(@"SELECT AirlinesCompanyCode from dbo.AirlinesCompany where AirlinesCompanyCode=@Code ", new { Code = item.AirlinesCompanyCode }).Count();
                        if (result > 0)
                        {
                            string updateSql = @"Update dbo.AirlinesCompany  set  Name=@Name,Arabic_Name=@Arabic_Name    where AirlinesCompanyCode=@AirlinesCompanyCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            string InsertSql = @"INSERT INTO dbo.AirlinesCompany  (AirlinesCompanyCode,Name,Arabic_Name ) VALUES(@AirlinesCompanyCode,@Name,@Arabic_Name )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In AirlinesCompanyTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts air-ticket conditions keyed by AirTicketConditionCode, including the two flag
        /// columns.
        /// </summary>
        private void AirTicketConditionTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.AirTicketCondition> AirTicketCondition = new List<DAL.DestinationTransfer.AirTicketCondition>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    AirTicketCondition = db.Query<DAL.DestinationTransfer.AirTicketCondition>(@"SELECT  AirTicketConditionCode ,Name,Arabic_Name,ForReturnTicketOnly,ShowInRetrieveRequestReport  FROM dbo.AirTicketCondition where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in AirTicketCondition)
                    {
                        var result = db.Query<Int32>(@"SELECT AirTicketConditionCode from dbo.AirTicketCondition where AirTicketConditionCode=@Code ", new { Code = item.AirTicketConditionCode }).Count();
                        if (result > 0)
                        {
                            string updateSql = @"Update dbo.AirTicketCondition  set  Name=@Name,Arabic_Name=@Arabic_Name,ForReturnTicketOnly=@ForReturnTicketOnly, ShowInRetrieveRequestReport=@ShowInRetrieveRequestReport   where AirTicketConditionCode=@AirTicketConditionCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            string InsertSql = @"INSERT INTO dbo.AirTicketCondition  (AirTicketConditionCode ,Name,Arabic_Name,ForReturnTicketOnly,ShowInRetrieveRequestReport ) VALUES(@AirTicketConditionCode,@Name,@Arabic_Name,@ForReturnTicketOnly,@ShowInRetrieveRequestReport )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In AirTicketConditionTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts budget rows. The match uses SectionCode and PositionCode only, not year or
        /// period.
        /// </summary>
        private void BudgetTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.Budget> Budget = new List<DAL.DestinationTransfer.Budget>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // The Budget column is aliased to Budget1. A C# member cannot share the name
                    // of its enclosing type, so the DAL Budget class can only receive this value
                    // through a differently named property. The @Budget1 parameters below read
                    // that same property back. SerialAuto is selected but is neither matched nor
                    // written.
                    Budget = db.Query<DAL.DestinationTransfer.Budget>(@"SELECT  SerialAuto,PYear,Period,SectionCode,PositionCode,Budget as Budget1,Acc,Center,ACCHours,Actual,Cagual_Actual,BudgetLocal,BudgetForeigner,ActualLocal,ActualForeigner  FROM dbo.Budget where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Budget)
                    {
                        // Because PYear and Period are not part of the match, a source row for
                        // section S and position P in a new period finds the destination row for S
                        // and P from any earlier period. It then takes the update branch instead
                        // of adding a row.
                        var result = db.Query<Int32>(@"SELECT SerialAuto from dbo.Budget where SectionCode=@Section and PositionCode=@Postion ", new { Section = item.SectionCode, Postion = item.PositionCode }).Count();
                        if (result > 0)
                        {
                            // The update rewrites PYear and Period with the source values. For
                            // example, a destination row for period 2 becomes period 3 when the
                            // source row for the same section and position is from period 3, and
                            // every destination row with that section and position is changed
                            // together.
                            string updateSql = @"Update dbo.Budget  set PYear=@PYear,Period=@Period,Budget=@Budget1,Acc=@Acc,Center=@Center,ACCHours=@ACCHours,Actual=@Actual,Cagual_Actual=@Cagual_Actual,BudgetLocal=@BudgetLocal,BudgetForeigner=@BudgetForeigner,ActualLocal=@ActualLocal,ActualForeigner=@ActualForeigner where SectionCode=@SectionCode and PositionCode=@PositionCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            // SerialAuto is left out of the insert, so the source's serial is not
                            // carried over to the new row.
                            string InsertSql = @"INSERT INTO dbo.Budget  (PYear,Period,SectionCode,PositionCode,Budget,Acc,Center,ACCHours,Actual,Cagual_Actual,BudgetLocal,BudgetForeigner,ActualLocal,ActualForeigner ) VALUES(@PYear,@Period,@SectionCode,@PositionCode,@Budget1,@Acc,@Center,@ACCHours,@Actual,@Cagual_Actual,@BudgetLocal,@BudgetForeigner,@ActualLocal,@ActualForeigner  )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In BudgetTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts currency rates. The natural key is PYear, Period and CurrencyCode, so each
        /// currency has one rate per period.
        /// </summary>
        private void CurrenciesRatesTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.CurrenciesRates> CurrenciesRates = new List<DAL.DestinationTransfer.CurrenciesRates>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // As with Budget, SerialAuto is read but plays no part in the lookup, the
                    // update or the insert.
                    CurrenciesRates = db.Query<DAL.DestinationTransfer.CurrenciesRates>(@"SELECT  SerialAuto,PYear,Period,CurrencyCode,Rate,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate   FROM dbo.CurrenciesRates where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in CurrenciesRates)
                    {
                        // All three key parts must match. A new period for an existing currency
                        // finds no row and is inserted.
                        var result = db.Query<Int32>(@"SELECT SerialAuto from dbo.CurrenciesRates where PYear=@PYear and Period=@Period and CurrencyCode=@CurrencyCode ", new { PYear = item.PYear, Period = item.Period, CurrencyCode = item.CurrencyCode }).Count();
                        if (result > 0)
                        {
                            // Rate and the four audit columns are overwritten; the key columns are
                            // untouched.
                            string updateSql = @"Update dbo.CurrenciesRates  set Rate=@Rate,RecordAddBy=@RecordAddBy,RecordAddDate=@RecordAddDate,RecordLastChangeBy=@RecordLastChangeBy,RecordChangeDate=@RecordChangeDate   where PYear=@PYear and Period=@Period and CurrencyCode=@CurrencyCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            string InsertSql = @"INSERT INTO dbo.CurrenciesRates  (PYear,Period,CurrencyCode,Rate,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate  ) VALUES(@PYear,@Period,@CurrencyCode,@Rate,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate   )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In CurrenciesRatesTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts cities keyed by CityCode. New rows also receive an explicit Serial value.
        /// </summary>
        private void CitiesTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.Cities> Cities = new List<DAL.DestinationTransfer.Cities>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    Cities = db.Query<DAL.DestinationTransfer.Cities>(@"SELECT  CityCode,Name,Arabic_Name,TransportationAllowance,OutofBusSystem,Transportation2,BusDirectionCode  FROM dbo.Cities where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Cities)
                    {
                        // The parameter object holds only CityCode, which is enough for this
                        // lookup.
                        var result = db.Query<Int32>(@"SELECT CityCode from dbo.Cities where CityCode=@CityCode  ", new { CityCode = item.CityCode }).Count();
                        if (result > 0)
                        {
                            string updateSql = @"Update dbo.Cities  set Name=@Name,Arabic_Name=@Arabic_Name,TransportationAllowance=@TransportationAllowance,OutofBusSystem=@OutofBusSystem,Transportation2=@Transportation2,BusDirectionCode=@BusDirectionCode   where CityCode=@CityCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            // The three statements run as one batch on the same session.
                            // IDENTITY_INSERT must be ON for an explicit value to be stored in the
                            // identity column Serial, which is filled from CityCode, so a new
                            // city's Serial equals its code. SQL Server allows IDENTITY_INSERT ON
                            // for only one table per session, so switching it OFF at the end lets
                            // other tables be written later on this connection.
                            string InsertSql = @"SET IDENTITY_INSERT dbo.Cities ON INSERT INTO dbo.Cities  (CityCode,Name,Arabic_Name,TransportationAllowance,OutofBusSystem,Transportation2,BusDirectionCode,Serial  ) VALUES(@CityCode,@Name,@Arabic_Name,@TransportationAllowance,@OutofBusSystem,@Transportation2,@BusDirectionCode,@CityCode  ) SET IDENTITY_INSERT dbo.Cities OFF";
                            // Dapper binds @CityCode twice from the same property, once for
                            // CityCode and once for Serial.
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In CitiesTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts identity-document types keyed by IDTypeCode, with only Name and Arabic_Name as
        /// values.
        /// </summary>
        private void IDTypesTransfer()
        {
            try
            {

                List<DAL.DestinationTransfer.IDTypes> IDTypes = new List<DAL.DestinationTransfer.IDTypes>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    IDTypes = db.Query<DAL.DestinationTransfer.IDTypes>(@"SELECT  IDTypeCode,Name,Arabic_Name   FROM dbo.IDTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in IDTypes)
                    {
                        // A row that matches is updated in place; all other rows are inserted with
                        // the source's code.
                        var result = db.Query<Int32>(@"SELECT IDTypeCode from dbo.IDTypes where IDTypeCode=@IDTypeCode  ", new { IDTypeCode = item.IDTypeCode }).Count();
                        if (result > 0)
                        {
                            string updateSql = @"Update dbo.IDTypes  set Name=@Name,Arabic_Name=@Arabic_Name    where IDTypeCode=@IDTypeCode ";
                            int resultUpdate = db.Execute(updateSql, item);
                        }
                        else
                        {
                            string InsertSql = @"INSERT INTO dbo.IDTypes  (IDTypeCode,Name,Arabic_Name  ) VALUES(@IDTypeCode,@Name,@Arabic_Name   )";
                            int resultUpdate = db.Execute(InsertSql, item);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                // Like every method in this class, a failure is logged with the method's own
                // label, and rows written before it are kept.
                CreateErrorFileAndWritErro(ex, " In IDTypesTransfer on Time:  ");
            }
        }
    }
}
