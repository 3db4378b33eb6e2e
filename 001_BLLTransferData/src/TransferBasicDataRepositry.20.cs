/*
 * Copies approved, uncancelled, not-yet-synced workflow requests from the database behind
 * DestinationConnection into the tables behind SourceConnection. Each Post method handles one
 * RequestTypeCode: 42 writes a changed employee column, 59 adds a sub-contract, 60 renews an
 * employee contract and logs the renewal, and 65 turns a social care request into a loan request.
 * Each method first loads all of its pending requests in one query, then works through them one at
 * a time, taking each new Serial as the table's maximum plus one. Once a request is applied, the
 * method sets IsSynced on WF_MasterRequests or hands the request's code to UpdateSynced.
 * ConvertDateToHijri, built on ConvertDateCalendar, supplies the Hijri text written alongside
 * Gregorian dates, and errors are logged through CreateErrorFileAndWritErro instead of being
 * thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Models.Admin;
using System.Runtime;
using DataTable = System.Data.DataTable;
using System.Transactions;
using BLL.TransferData;
using System.Data.Entity;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Applies type 42 requests. Each request names an EmployeeDataTypeCode whose
        /// WF_EmployeeDataType row gives the target column, whether that column is in
        /// EmployeesExtend or Employees, and its DataType. The new value is written straight into
        /// that column on the source side. If the lookup finds no row, employeeDataType is null,
        /// the first property access throws, and the inner catch logs it and moves on to the next
        /// request.
        /// </summary>
        private void RequestChangeEmployeeDataPost()
        {
            try
            {
                List<WorkFlow.ChangeEmployeeDataRequest> requests;

                // Pending requests are loaded in full and this connection is closed before any
                // writes, so the loop below works on a fixed list.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    string sql = "SELECT NewValue,WF_MasterRequests.MasterRequestCode,EmployeeCode,EmployeeDataTypeCode,OldValue FROM dbo.WF_MasterRequests inner join WF_ChangeEmployeeDataRequest on WF_ChangeEmployeeDataRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode   where  DepartmentApproval=1   and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=42 and WF_MasterRequests.IsSynced=0";
                    requests = db.Query<WorkFlow.ChangeEmployeeDataRequest>(sql).ToList();
                }

                using (IDbConnection db = new SqlConnection(SourceConnection))
                {

                    foreach (WorkFlow.ChangeEmployeeDataRequest current in requests)
                    {
                        // Per-request try: a failure is logged and the loop goes on with the next
                        // request, leaving this one unsynced so a later run reads it again.
                        try
                        {
                            WorkFlow.EmployeeDataType employeeDataType = new WorkFlow.EmployeeDataType();
                            using (IDbConnection db2 = new SqlConnection(DestinationConnection))
                            {
                                employeeDataType = db2.Query<WorkFlow.EmployeeDataType>("SELECT ColumnName,DataType,IsFromEmployeeExtend,EmployeeDataTypeCode FROM dbo.WF_EmployeeDataType    where  EmployeeDataTypeCode=@EmployeeDataTypeCode", new { current.EmployeeDataTypeCode }).FirstOrDefault();
                            }

                            // num stays 0 unless the marital-status history insert below runs.
                            // Only a positive num sets IsSynced, so requests for other columns are
                            // not flagged by this method.
                            int num = 0;
                            // MDT is set on the request object because Dapper binds @MDT from that
                            // object's properties in each statement below.
                            current.MDT = DateTime.UtcNow;
                            using (TransactionScope transactionScope = new TransactionScope())
                            {

                                // Column names cannot be parameters, so the name from
                                // WF_EmployeeDataType is joined into the statement text.
                                // EmployeesExtend rows are matched on EmployeeExtendCode against
                                // the request's EmployeeCode.
                                if (employeeDataType.IsFromEmployeeExtend)
                                {
                                    string sql = "update  EmployeesExtend set  " + employeeDataType.ColumnName + "=@NewValue,MDT=@MDT where   EmployeeExtendCode=@EmployeeCode";
                                    int num2 = db.Execute(sql, current);
                                }
                                else
                                {
                                    // A DataType 5 column has a companion column named with a
                                    // Hijri suffix. NewValue is parsed with Convert.ToDateTime,
                                    // and its Hijri text, such as 1445/09/05, fills the companion
                                    // in the same update. Text that does not parse throws
                                    // FormatException, which the inner catch logs.
                                    if (employeeDataType.DataType == 5)
                                    {
                                        current.DateHijre = ConvertDateToHijri(Convert.ToDateTime(current.NewValue));
                                        string sql = "update  Employees set  " + employeeDataType.ColumnName + "=@NewValue," + employeeDataType.ColumnName + "Hijri=@DateHijre,MDT=@MDT where   EmployeeCode=@EmployeeCode";
                                        int num2 = db.Execute(sql, current);
                                    }
                                    else
                                    {
                                        string sql = "update  Employees set  " + employeeDataType.ColumnName + "=@NewValue ,MDT=@MDT where   EmployeeCode=@EmployeeCode";
                                        int num2 = db.Execute(sql, current);
                                    }
                                }

                                // A change to MaritalCode also records OldValue, NewValue and MDT
                                // (as the effect date) in ChangeMaritalStatus, inside the same
                                // scope as the column update.
                                if (employeeDataType.ColumnName == "MaritalCode")
                                {
                                    string sql = "insert into   ChangeMaritalStatus  (EmployeeCode,OldStatus,NewStatus,EffectDate,Closed,MDT) Values(@EmployeeCode,@OldValue,@NewValue,@MDT,0,@MDT)";
                                    num = db.Execute(sql, current);
                                }

                                // Without Complete, disposing the scope rolls back both the column
                                // update and the history insert.
                                transactionScope.Complete();
                            }

                            // The flag is written on a separate destination connection after the
                            // scope has ended. If this write fails, the source change stays
                            // applied but the request stays unsynced.
                            if (num > 0)
                            {
                                using (IDbConnection db3 = new SqlConnection(DestinationConnection))
                                {
                                    string sql = "update  WF_MasterRequests set  IsSynced =1 where   MasterRequestCode=@MasterRequestCode";
                                    int num2 = db3.Execute(sql, new { current.MasterRequestCode });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In RequestChangeEmployeeDataPost List on Time:  ");

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestChangeEmployeeDataPost on Time:  ");

            }
        }

        /// <summary>
        /// Formats the date part of dateTime, shifted by hijriDateDifference days, in the Hijri
        /// ("H") or Gregorian ("G") calendar; any other calendar code returns an empty string. The
        /// culture only supplies formatting data. It is lowercased first, so under "H" both "EN-US"
        /// and "en-us" are replaced by ar-sa.
        /// </summary>
        public string ConvertDateCalendar(DateTime dateTime, string calendar, string culture, string format, int hijriDateDifference = 0)
        {
            culture = culture.ToLower();
            if (calendar == "H")
            {
                if (culture.StartsWith("en-"))
                {
                    culture = "ar-sa";
                }
            }
            // Passing false for useUserOverride ignores the machine's regional settings, so the
            // output depends only on the culture's own data.
            var dateTimeFormat = new System.Globalization.CultureInfo(culture, false).DateTimeFormat;

            switch (calendar)
            {
                case "H":
                    // Mono's culture data lists only UmAlQura for ar-sa: a culture that lists the
                    // HijriCalendar stands in where the asked one does not.
                    if (!new System.Globalization.CultureInfo(culture, false).OptionalCalendars.Any(c => c is System.Globalization.HijriCalendar))
                        dateTimeFormat = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures).First(c => c.OptionalCalendars.Any(o => o is System.Globalization.HijriCalendar)).Name, false).DateTimeFormat;
                    // Assigning a calendar that the culture does not list as optional makes the
                    // DateTimeFormatInfo setter throw, so this line needs the fallback culture
                    // chosen above.
                    dateTimeFormat.Calendar = new System.Globalization.HijriCalendar();
                    break;
                case "G":
                    dateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                    break;
                default:
                    return "";
            }
            // Format "d" resolves to ShortDatePattern, so overriding it gives callers that pass
            // "d" a fixed day/month/year layout whatever the culture.
            dateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            // Only the date part is shifted, so the time of day has no effect on the result. For
            // example, a difference of -1 gives the day before.
            return dateTime.Date.AddDays(hijriDateDifference).ToString(format, dateTimeFormat);
        }






        /// <summary>
        /// Returns the Hijri date as year/month/day. ConvertDateCalendar with format "d" yields
        /// dd/MM/yyyy, for example "05/09/1445". Characters 6-9 give "1445", 3-4 give "09" and 0-1
        /// give "05", producing "1445/09/05". The fixed offsets depend on that exact ten-character
        /// layout.
        /// </summary>
        public string ConvertDateToHijri(DateTime dateTime, int hijriDateDifference = 0)
        {
            string hijriDate = ConvertDateCalendar(dateTime, "H", "ar-sa", "d", hijriDateDifference);
            string convertedDate = hijriDate.Substring(6, 4) + "/" + hijriDate.Substring(3, 2) + "/" + hijriDate.Substring(0, 2);
            return convertedDate;
        }
        /// <summary>
        /// Applies type 59 requests by adding a row to EmployeesSubContracts for the employee,
        /// unless a row with the same start and expiry dates already exists.
        /// </summary>
        private void RequestAssignmentPost()
        {
            try
            {
                List<WorkFlow.AssignmentRequest> requests;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    string sql = "SELECT WF_AssignmentRequests.MasterRequestCode,EmployeeCode,WF_AssignmentRequests.Notes,ContractStartDate,ContractEndDate,SubContractCode,CurrencyCode,SalaryPayWayCode,BandCode,Amount,SectionCode,CostCenter,ProjectCode,PositionCode FROM dbo.WF_MasterRequests inner join WF_AssignmentRequests on WF_AssignmentRequests.MasterRequestCode=WF_MasterRequests.MasterRequestCode   where  DepartmentApproval=1  and WF_MasterRequests.IsSynced=0 and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=59";
                    requests = db.Query<WorkFlow.AssignmentRequest>(sql).ToList();
                }

                foreach (WorkFlow.AssignmentRequest current in requests)
                {
                    try
                    {
                        int num = 0;
                        // The scope wraps the duplicate check, the serial read and the insert, so
                        // the insert is rolled back if anything throws before Complete.
                        using (TransactionScope transactionScope = new TransactionScope())
                        {
                            using (IDbConnection db2 = new SqlConnection(SourceConnection))
                            {
                                string sql2 = "SELECT  Serial from dbo.EmployeesSubContracts where [EmployeeCode]=@EmployeeCode and SubContractDate=@ContractStartDate and SubContractExpireDate =@ContractEndDate";
                                int num2 = db2.Query<int>(sql2, new
                                {
                                    EmployeeCode = current.EmployeeCode,
                                    ContractStartDate = current.ContractStartDate,
                                    ContractEndDate = current.ContractEndDate
                                }).Count();
                                // The insert runs only when no matching sub-contract exists. A
                                // request that was already applied skips the insert but still
                                // reaches UpdateSynced below.
                                if (num2 == 0)
                                {
                                    // The next Serial is the maximum across the whole table plus
                                    // one; ISNULL makes an empty table start at 1.
                                    string sql3 = "SELECT  isnull(max(Serial),0) from dbo.EmployeesSubContracts ";
                                    int num3 = db2.Query<int>(sql3).FirstOrDefault();
                                    num3++;
                                    current.MDT = DateTime.Now;
                                    // Serial is formatted into the SQL text and the other values
                                    // bind from the request's properties. Notes is stored as
                                    // AssignmentTitle, and the record is attributed to 'WEB
                                    // Request'.
                                    string sql4 = string.Format("insert into   EmployeesSubContracts (Serial,EmployeeCode ,SubContractCode,SubContractDate,SubContractExpireDate,AssignmentTitle,RecordAddBy,RecordAddDate,MDT,BandCode,CurrencyCode,SalaryPayWayCode,Amount,SectionCode,CostCenter,Closed,SubContractPositionCode ) values ({0},@EmployeeCode,@SubContractCode,@ContractStartDate,@ContractEndDate,@Notes,'WEB Request',@CreationDate,@MDT,@BandCode,@CurrencyCode,@SalaryPayWayCode,@Amount,@SectionCode,@CostCenter,0,@PositionCode)", num3);
                                    num = db2.Execute(sql4, current);
                                }
                            }

                            transactionScope.Complete();
                        }

                        // Runs after the scope commits, whether or not a row was inserted.
                        UpdateSynced(current.MasterRequestCode);
                    }

                    catch (Exception ex)
                    {
                        CreateErrorFileAndWritErro(ex, " In RequestAssignmentPost List on Time:  ");

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors that name a missing WF_AssignmentRequests table are not logged, so this
                // step runs silently against a destination database that lacks that table.
                if (!ex.ToString().Contains("Invalid object name 'WF_AssignmentRequests"))
                {
                    CreateErrorFileAndWritErro(ex, " In RequestAssignmentPost on Time:  ");
                }
     

            }
        }

        /// <summary>
        /// Applies type 60 requests. The employee's current contract in Employees is replaced by
        /// the requested one, and a ContractsRenewal row records the old and new values.
        /// </summary>
        private void RenewContractPost()
        {

            try
            {
                CommonRepositry repositry = new CommonRepositry(SourceConnection, DestinationConnection);
                // When the WF_TransferContractAfterDocumented setting is true, only documented
                // requests are taken and DocumentationDone is set on each renewal row. If the
                // value cannot be converted to a bool, the outer catch logs it and no requests are
                // processed.
                bool documented = Convert.ToBoolean(repositry.GetConfigValue("WF_TransferContractAfterDocumented"));
                string condition = string.Empty;

                if (documented)
                {
                    condition = " and WF_RenewContractRequests.IsDocumented=1";
                }
                List<WorkFlow.RenewContractRequest> requests;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    string sql = "SELECT WF_RenewContractRequests.MasterRequestCode,EmployeeCode,ContractCode,ContractFromDate,ContractToDate FROM dbo.WF_MasterRequests inner join WF_RenewContractRequests on WF_RenewContractRequests.MasterRequestCode=WF_MasterRequests.MasterRequestCode   where  DepartmentApproval=1  and WF_MasterRequests.IsSynced=0 and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=60 " + condition;
                    requests = db.Query<WorkFlow.RenewContractRequest>(sql).ToList();
                }

                using (IDbConnection db = new SqlConnection(SourceConnection))
                {

                    foreach (WorkFlow.RenewContractRequest current in requests)
                    {
                        try
                        {
                            int num = 0;
                            using (TransactionScope transactionScope = new TransactionScope())
                            {

                                // GetValueOrDefault turns a missing date into DateTime.MinValue
                                // before the Hijri conversion.
                                current.ContractFromDateHijri = ConvertDateToHijri(current.ContractFromDate.GetValueOrDefault());
                                current.ContractToDateHijri = ConvertDateToHijri(current.ContractToDate.GetValueOrDefault());
                                current.MDT = DateTime.Now;
                                WorkFlow.ContractData contract = new WorkFlow.ContractData();
                                // The old contract is read before the update below so that its
                                // code and dates can go into the renewal record. If the employee
                                // has no row, contract is null, the Serial assignment throws, and
                                // the inner catch logs it.
                                contract = db.Query<WorkFlow.ContractData>("SELECT EmployeeCode,ContractCode,ContractDate ContractFromDateOld,ContractExpireDate ContractToDateOld FROM dbo.Employees  where  EmployeeCode=@EmployeeCode  ", new
                                {
                                    EmployeeCode = current.EmployeeCode
                                }).FirstOrDefault();
                                // Serial is the table maximum plus one, so an empty table starts
                                // at 1.
                                int num2 = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.ContractsRenewal ").FirstOrDefault();
                                contract.Serial = num2 + 1;
                                contract.ContractCodeNew = current.ContractCode;
                                contract.ContractDateNew = current.ContractFromDate;
                                contract.ContractExpireDateNew = current.ContractToDate;
                                contract.DocumentationDone = documented;

                                string sql2 = "update   dbo.Employees set ContractCode=@ContractCode,ContractDate=@ContractDate,ContractExpireDate=@ContractExpireDate,ContractDateHijri=@ContractDateHijri,ContractExpireDateHijri=@ContractExpireDateHijri,MDT=@MDT  where EmployeeCode=@code ";
                                db.Execute(sql2, new { code = current.EmployeeCode, ContractCode = current.ContractCode, ContractDate = current.ContractFromDate, ContractExpireDate = current.ContractToDate, ContractDateHijri = current.ContractFromDateHijri, ContractExpireDateHijri = current.ContractToDateHijri, MDT = current.MDT });
                                // Old values come from the aliases in the Employees query
                                // (@ContractCode is the old code read there); new values come from
                                // the request.
                                string sql3 = "INSERT INTO dbo.ContractsRenewal     (Serial,EmployeeCode,ContractCodeOld,ContractDateOld,ContractExpireDateOld,ContractCodeNew,ContractDateNew,ContractExpireDateNew,DocumentationDone) VALUES(@Serial,@EmployeeCode,@ContractCode,@ContractFromDateOld,@ContractToDateOld,@ContractCodeNew,@ContractDateNew,@ContractExpireDateNew,@DocumentationDone)";
                                num = db.Execute(sql3, contract);
                                transactionScope.Complete();
                            }

                            // Only a successful renewal insert flags the request, and the flag
                            // update runs outside the committed scope.
                            if (num > 0)
                            {
                                using (IDbConnection db3 = new SqlConnection(DestinationConnection))
                                {
                                    string sql = "update  WF_MasterRequests set  IsSynced =1 where   MasterRequestCode=@MasterRequestCode";
                                    int num3 = db3.Execute(sql, new { current.MasterRequestCode });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In RenewContractPost List on Time:  ");

                        }
                    }

                }
            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RenewContractPost on Time:  ");

            }
        }
        /// <summary>
        /// Applies type 65 social care requests by inserting them into LoansRequests with
        /// InstallmentTypeCode 2. The loan amount is the employee's share of the type's cost: Cost
        /// 1000 with EmployeePercentage 25 gives LoanAmount 250.
        /// </summary>
        private void RequestSocialCarePost()
        {
            try
            {
                List<WF_LoanRequest> requests;
                List<LoanRequest> list;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    string sql = "SELECT WF_SocialCareRequest.MasterRequestCode LoanRequestId, LoanInstallments NumberOfInstallments,WF_MasterRequests.EmployeeCode EmployeeId,(Cost*EmployeePercentage/100) LoanAmount,RequestDate,RequestDateHijri,TrackCode,Notes RequestReason,BandCode LoanBandCode,CalculateNumber,WF_SocialCareRequest.[SocialCareTypeCode],Employees.LevelCode FROM dbo.WF_MasterRequests inner join WF_SocialCareRequest on WF_SocialCareRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode  inner join WF_SocialCareTypes on WF_SocialCareTypes.SocialCareTypeCode=WF_SocialCareRequest.SocialCareTypeCode inner join Employees on WF_MasterRequests.EmployeeCode=Employees.EmployeeCode  where  DepartmentApproval=1  and WF_MasterRequests.IsSynced=0 and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=65";
                    requests = db.Query<WF_LoanRequest>(sql).ToList();
                }
                // The master request code is used as both Serial and WebLinkSerial. Serial is
                // replaced before the insert, but WebLinkSerial is kept and later identifies the
                // request to flag. Apostrophes in the reason become backticks. A null reason
                // throws here, and the outer catch ends the whole run.
                list = (from p in requests
                        select new LoanRequest
                        {
                            Serial = (int)p.LoanRequestId,
                            EmployeeCode = p.EmployeeId,
                            RequestDate = p.RequestDate,
                            TrackCode = p.TrackCode,
                            RequestStatusCode = p.RequesStatus,
                            RequestDateHijri = p.RequestDateHijri,
                            LoanEnglishAmount = p.LoanEnglishAmount,
                            LoanAmount = p.LoanAmount,
                            NumberOfInstallments = p.NumberOfInstallments,
                            LoanArabicAmount = p.LoanArabicAmount,
                            RecordChangeDate = p.RecordChangeDate,
                            RecordAddDate = p.RequestDate,
                            RequestReason = p.RequestReason.Replace("'", "`"),
                            WebLinkSerial = (int)p.LoanRequestId,
                            BandCode = p.LoanBandCode,
                            CalculateNumber = p.CalculateNumber,
                            SocialCareTypeCode = p.SocialCareTypeCode,
                            LevelCode = p.LevelCode
                        }).ToList();
                using (IDbConnection db2 = new SqlConnection(SourceConnection))
                {
                    foreach (LoanRequest current in list)
                    {
                        // There is no per-request try in this loop, so an exception for one
                        // request stops the loop and leaves the remaining requests for a later
                        // run.
                        current.RequestStatusCode = 2;
                        current.MDT = DateTime.Now;

                        int num = 0;

                        // A loan with the same employee, request date and installment type 2
                        // counts as already transferred.
                        string sql2 = "SELECT  Serial from dbo.LoansRequests where EmployeeCode=@EmployeeCode and RequestDate=@RequestDate and InstallmentTypeCode=2";
                        int num2 = db2.Query<int>(sql2, new
                        {
                            current.EmployeeCode,
                            current.RequestDate
                        }).Count();
                        // When such a loan exists, num stays 0, so the request is not flagged and
                        // is selected and skipped again on every later run.
                        if (num2 == 0)
                        {
                            // The amount is rounded to three decimals. .Value throws if the amount
                            // is null, for example when Cost or the percentage was null in the
                            // query.
                            current.LoanAmount = Math.Round(current.LoanAmount.Value, 3);
                            string sql3 = "SELECT  isnull(Max(Serial),0) from dbo.LoansRequests ";
                            int num3 = db2.Query<int>(sql3).FirstOrDefault();
                            // The next Serial is the table maximum plus one, or 1 for an empty
                            // table.
                            current.Serial = num3 + 1;
                            string sql4 = "INSERT INTO dbo.LoansRequests           (Serial,EmployeeCode,RequestDate,RequestDateHijri,RequestReason,LoanAmount,NumberOfInstallments,RequestStatusCode,StepNumber,TrackCode,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,InstallmentLinkSerial,WebLinkSerial,MDT,BandCode,CalculateNumber,InstallmentTypeCode) VALUES(@Serial,@EmployeeCode,@RequestDate,@RequestDateHijri,@RequestReason,@LoanAmount,@NumberOfInstallments,@RequestStatusCode,@StepNumber,@TrackCode,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,0,@WebLinkSerial,@MDT,@BandCode,@CalculateNumber,2)";

                            num = db2.Execute(sql4, current);
                        }
                        if (num > 0)
                        {
                            using (IDbConnection db3 = new SqlConnection(DestinationConnection))
                            {
                                string sql = "update  WF_MasterRequests set  IsSynced =1 where   MasterRequestCode=@MasterRequestCode";
                                // WebLinkSerial holds the master request code that was copied into
                                // it during mapping.
                                int num4 = db3.Execute(sql, new { MasterRequestCode = current.WebLinkSerial });
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestLoanPost on Time:  ");

            }
        }
    }
}
