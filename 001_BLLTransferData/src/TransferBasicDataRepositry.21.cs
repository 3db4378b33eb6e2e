/*
 * Copies payroll and approval data between two SQL Server databases using Dapper, with
 * DestinationConnection holding workflow requests and SourceConnection holding payroll records.
 * TimeSheetRequestPost reads approved time-sheet requests from the destination and writes payroll
 * transactions into the source. The approval methods go the other way, copying HR approval results
 * from source tables into destination workflow rows. RequstApproval and PaySlip create the entity
 * contexts, run their steps in a fixed order and then call Dispose, so each call needs fresh
 * contexts. Each step catches and logs its own exceptions, so one failing step does not stop the
 * steps after it.
 */
using Dapper;
using DAL.DestinationTransfer;
using Models.Admin;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Timers;
using System.Transactions;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Turns each approved, non-cancelled request of type 55 into one payroll row in the source
        /// database, inserting only when no matching row already exists, so running it again does
        /// not duplicate rows.
        /// </summary>
        private void TimeSheetRequestPost()
        {
            try
            {
                // Loaded completely before the source connection opens, so the destination
                // connection is closed before any writes begin.
                List<BLL.TransferData.WorkFlow.MonthlyEffectsRequest> timeRequests;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    timeRequests = db.Query<BLL.TransferData.WorkFlow.MonthlyEffectsRequest>("SELECT WF_TimeSheetRequestDetail.MasterRequestCode,EmployeeCode,RequestDate ,RequestDateHijri,BandCode,CalculatedByCode,Amount,IsFixed as IsFixedType,ClosingNumber,CurrencyCode  FROM dbo.WF_MasterRequests inner join WF_TimeSheetRequestDetail on WF_TimeSheetRequestDetail.MasterRequestCode=WF_MasterRequests.MasterRequestCode  where  DepartmentApproval=1   and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=55  ").ToList();
                }
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Each request gets its own try and transaction scope, so a failure rolls back
                    // and logs only that request and the loop goes on to the next.
                    foreach (var re in timeRequests)
                    {
                        try
                        {
                            re.MDT = DateTime.Now;
                            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required))
                            {
                                // The payroll month starts on this day of the calendar month;
                                // requests dated on or after it belong to the next period.
                                int startDay = GetStratDay();
                                var reDate = re.RequestDate;
                                // The query does not select Period, so this is the default 0 and
                                // the period is always derived here.
                                if (re.Period == 0)
                                {
                                    // With startDay 25, a request on 26 March 2023 gives Period 4
                                    // and PYear 2023, and one on 10 March gives Period 3. A
                                    // request on 26 December rolls over through AddMonths to
                                    // Period 1 of the next year.
                                    if (reDate.Day >= startDay)
                                    {
                                        reDate = reDate.AddMonths(1);
                                        re.Period = (byte)reDate.Month;
                                        re.PYear = (short)reDate.Year;
                                    }
                                    else
                                    {
                                        re.Period = (byte)reDate.Month;
                                        re.PYear = (short)reDate.Year;
                                    }

                                }


                                Transactions tran = new Transactions();
                                tran.PYear = re.PYear;
                                tran.Period = re.Period;
                                tran.TransactionDate = re.RequestDate;
                                tran.EmployeeCode = re.EmployeeCode;
                                // A non-zero currency code puts the amount into CurrencyAmount and
                                // leaves Amount unset; code 0 means the amount goes into Amount.
                                if (re.CurrencyCode != 0)
                                {
                                    tran.CurrencyAmount = (double)re.Amount;
                                }
                                else
                                {
                                    tran.Amount = (double)re.Amount;
                                }
                                tran.BandCode = re.BandCode;
                                tran.SpecialCostCenter = re.CostCenter;
                                tran.CalculateType = re.CalculatedByCode;
                                // The same calculation code is stored twice, as CalculateType and
                                // as a byte PayWay, so values above 255 would wrap in PayWay.
                                tran.PayWay = (byte)re.CalculatedByCode;
                                tran.WebLinkSerial = re.MasterRequestCode;
                                // The comment embeds the request date using the current culture's
                                // DateTime format.
                                tran.Comment = "This Amount For :" + re.RequestDate.ToString();
                                tran.AddBy = "Web TimeSheet Request";
                                tran.MDT = DateTime.Now;
                                tran.CalculateNumber = re.ClosingNumber;
                                tran.CurrencyCode = re.CurrencyCode;
                                // Fixed-type requests go to FixedTransaction with no period or
                                // date. The other requests go to WebTransactions or Transactions,
                                // depending on IsWebTransaction.
                                if (re.IsFixedType)
                                {
                                    // The existence check matches only band and employee, so an
                                    // employee keeps at most one fixed row per band. Later
                                    // requests for the same band are skipped, not updated.
                                    int Result = db.Query<int>("SELECT  Serial from dbo.FixedTransaction  where BandCode=@BandCode  and EmployeeCode=@EmployeeCode ", new { BandCode = re.BandCode, EmployeeCode = re.EmployeeCode }).ToList().Count();
                                    if (Result == 0)
                                    {
                                        // The new Serial is the table's current maximum plus one,
                                        // or 1 when the table is empty. It is read inside the same
                                        // transaction scope as the insert that uses it.
                                        int RecordStart = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.FixedTransaction ").FirstOrDefault();
                                        tran.Serial = RecordStart + 1;
                                        string insert = @"INSERT INTO dbo.FixedTransaction           (Serial,EmployeeCode,Amount,BandCode,PayWay,Comment,AddBy,CalculateType,SpecialCostCenter,MDT,CurrencyCode) VALUES(@Serial,@EmployeeCode,@Amount,@BandCode,@PayWay,@Comment,@AddBy,@CalculateType,@SpecialCostCenter,@MDT,@CurrencyCode)";
                                        int querF = db.Execute(insert, tran);
                                    }

                                }
                                else
                                {
                                    if (IsWebTransaction)
                                    {
                                        // A currency amount leaves Amount null, so it is set to 0
                                        // here before the insert.
                                        if (tran.Amount == null)
                                            tran.Amount = 0;
                                        // Duplicates are found by request code, transaction date,
                                        // employee and band together, so the same request posted
                                        // again is skipped.
                                        int Result = db.Query<int>("SELECT  Serial from dbo.WebTransactions  where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode", new { requestId = tran.WebLinkSerial, TransactionDate = tran.TransactionDate, EmployeeCode = re.EmployeeCode, BandCode = tran.BandCode }).ToList().Count();
                                        if (Result == 0)
                                        {
                                            int RecordStart = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.WebTransactions ").FirstOrDefault();
                                            tran.Serial = RecordStart + 1;
                                            // LinkType is always written as the literal 164 for
                                            // rows from this method.
                                            string insert = @"INSERT INTO dbo.WebTransactions        (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType,CurrencyCode,CurrencyAmount) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,164,@CurrencyCode,@CurrencyAmount)";
                                            int querW = db.Execute(insert, tran);
                                        }
                                    }
                                    else
                                    {
                                        // Same duplicate test as for web transactions, but its
                                        // parameters come from the request itself rather than from
                                        // tran.
                                        int Result = db.Query<int>("SELECT  Serial from dbo.Transactions  where WebLinkSerial=@WebLinkSerial and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode ", new { WebLinkSerial = re.MasterRequestCode, TransactionDate = re.RequestDate, EmployeeCode = re.EmployeeCode, BandCode = re.BandCode }).ToList().Count();
                                        if (Result == 0)
                                        {
                                            int RecordStart = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.Transactions ").FirstOrDefault();
                                            tran.Serial = RecordStart + 1;
                                            // LinkSerial is written as the literal 0 here, while
                                            // the web path takes it from tran.
                                            string insert = @"INSERT INTO dbo.Transactions           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,WebLinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,CalculateNumber,LinkSerial,CurrencyCode,CurrencyAmount) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@WebLinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@CalculateNumber,0,@CurrencyCode,@CurrencyAmount)";

                                            int querY = db.Execute(insert, tran);
                                        }
                                    }

                                }
                                // Without Complete the scope rolls back on dispose, so any
                                // exception above leaves that request with no inserted row.
                                scope.Complete();
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In MonthlyEffectsRequestRequestPost List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In MonthlyEffectsRequestRequestPost on Time:  ");
            }
        }


        /// <summary>
        /// Sets IsSynced to 1 on the destination master request with the given code. A code with no
        /// row updates nothing and raises no error.
        /// </summary>
        private void UpdateSynced(int requestId)
        {
            using (IDbConnection db = new SqlConnection(DestinationConnection))
            {
                string query = "update  WF_MasterRequests set  IsSynced =1 where   MasterRequestCode=@requestId";
                int queryResult = db.Execute(query, new { requestId = requestId });

            }
        }


        /// <summary>
        /// Creates both entity contexts that the three approval steps read from, runs the vacation,
        /// permission and overtime steps in that order, and disposes afterwards.
        /// </summary>
        public void RequstApproval()
        {
            this._destinationEntities = new DAL.DestinationTransfer.DestinationEntities(DestinationConnection);
            this._sourceEntities = new DAL.TransferData.SourceEntities(SourceConnection);

            RequestVacationApproval();
            RequestPermissionApproval();
            RequestOverTimeApproval();
            this.Dispose();
        }

        /// <summary>
        /// Copies HR approval decisions for vacation requests from the source VacationRequest table
        /// into the matching WF_VacationRequest rows.
        /// </summary>
        private void RequestVacationApproval()
        {
            try
            {
                // The cutoff is the latest HR approval date already stored in the destination, or
                // the current time when there is none. The whole table's dates are loaded to find
                // it.
                DateTime LastDate = _destinationEntities.WF_VacationRequest.Select(s => s.HRApprovalDate).ToList().Max() ?? DateTime.Now;
                List<DAL.TransferData.VacationRequest> requestApprove;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Comparing against LastDate.Date re-reads the whole day of the last approval,
                    // so rows from that day are applied again. The update is by value, so
                    // repeating it gives the same result.
                    requestApprove = db.Query<DAL.TransferData.VacationRequest>("SELECT Serial, Approved2, Approved2Date, Approved2Comment,Approved2DateHijri,FromDate,ToDate,EmployeeCode,VacationCode,MainType,UnitNumber FROM dbo.VacationRequest  where  Approved2!=0 and Approved2Date is not null and  Approved2Date>=@ApprovedDate and CalcelLink is null ", new { ApprovedDate = LastDate.Date }).ToList();
                }
                // Each .Value throws if the column is null. The outer catch then ends the whole
                // batch, including requests not yet written.
                var requtests = requestApprove.Select(s => new DAL.DestinationTransfer.WF_VacationRequest
                {
                    VacationRequestId = (long)s.Serial,
                    HRApproval = s.Approved2.Value,
                    HRApprovalDate = s.Approved2Date,
                    HRApprovalComment = s.Approved2Comment,
                    HRApprovalDateHijri = s.Approved2DateHijri,
                    FromDate = s.FromDate.Value,
                    ToDate = s.ToDate.Value,
                    EmployeeId = s.EmployeeCode.Value,
                    VacationTypeId = s.VacationCode.Value,
                    MainType = s.MainType.Value,
                    UnitNumber = s.UnitNumber.Value
                }).ToList();
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var re in requtests)
                    {
                        EmailTemplate resultEmail = null;
                        // HR approval 2 also sets department approval to 2; any other non-zero
                        // value sets it to 1.
                        if (re.HRApproval == 2)
                        {
                            re.DepartmentApproval = 2;
                            // For MainType 1, a non-default template of the same type code is
                            // tried first; in every case the default template is the fallback.
                            if (re.MainType == 1)
                            {
                                resultEmail = db.Query<EmailTemplate>("select Subject,Body,SubjectAppendCode,EmailTemplateTypeCode, MessageTemplate from EmailTemplate  where EmailTemplateTypeCode=66 and IsDefault=0").FirstOrDefault();
                            }
                            if (resultEmail == null)
                            {
                                resultEmail = db.Query<EmailTemplate>("select Subject,Body,SubjectAppendCode,EmailTemplateTypeCode, MessageTemplate from EmailTemplate  where EmailTemplateTypeCode=66 and IsDefault=1").FirstOrDefault();
                            }
                        }
                        else
                        {
                            re.DepartmentApproval = 1;
                            if (re.MainType == 1)
                            {
                                resultEmail = db.Query<EmailTemplate>("select Subject,Body,SubjectAppendCode,EmailTemplateTypeCode, MessageTemplate from EmailTemplate  where EmailTemplateTypeCode=65 and IsDefault=0").FirstOrDefault();
                            }
                            if (resultEmail == null)
                            {
                                resultEmail = db.Query<EmailTemplate>("select Subject,Body,SubjectAppendCode,EmailTemplateTypeCode, MessageTemplate from EmailTemplate  where EmailTemplateTypeCode=65 and IsDefault=1").FirstOrDefault();
                            }
                        }
                        // Rows are matched by employee, vacation type, dates, main type and unit
                        // number, not by the source Serial. If several destination rows share
                        // these values, all of them are updated.
                        var query = @"UPDATE WF_VacationRequest SET HRApproval = @HRApproval,HRApprovalDate = @HRApprovalDate,HRApprovalComment = @HRApprovalComment,HRApprovalDateHijri = @HRApprovalDateHijri,DepartmentApproval=@DepartmentApproval where FromDate=@FromDate and ToDate=@ToDate and EmployeeId=@EmployeeId and VacationTypeId=@VacationTypeId and MainType=@MainType and UnitNumber=@UnitNumber";
                        var queryResult = db.Execute(query, re);

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestVacationApproval on Time:  ");
            }

        }

        /// <summary>
        /// Copies HR approval decisions for time permissions from the source TimePermissions table
        /// into WF_PermissionRequest rows.
        /// </summary>
        private void RequestPermissionApproval()
        {
            try
            {
                // Uses the same cutoff rule as vacations: the latest destination HR approval date,
                // or now when none exists.
                DateTime LastDate = _destinationEntities.WF_PermissionRequest.Select(s => s.HRApprovalDate).ToList().Max() ?? DateTime.Now;

                List<TimePermissions> requestApprove;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    requestApprove = db.Query<TimePermissions>("SELECT MySerial, Approved2, Approved2Date, Approved2Comment ,EmployeeCode, PermissionsDate, TimeFrom, TimeTo FROM dbo.TimePermissions  where  Approved2!=0 and Approved2Date is not null and  Approved2Date>=@ApprovedDate", new { ApprovedDate = LastDate.Date }).ToList();
                }
                var requtests = requestApprove.Select(s => new DAL.DestinationTransfer.WF_PermissionRequest
                {
                    PermissionRequestId = s.MySerial,
                    HRApproval = s.Approved2.Value,
                    HRApprovalDate = s.Approved2Date,
                    HRApprovalComment = s.Approved2Comment,
                    EmployeeId = s.EmployeeCode.Value,
                    PermissionsDate = s.PermissionsDate.Value,
                    TimeFrom = TimeSpan.Parse(s.TimeFrom),
                    TimeTo = TimeSpan.Parse(s.TimeTo)
                }).ToList();
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var re in requtests)
                    {
                        // Department approval follows HR approval: 2 stays 2, and any other
                        // non-zero value becomes 1.
                        if (re.HRApproval == 2)
                        {
                            re.DepartmentApproval = 2;
                        }
                        else
                        {
                            re.DepartmentApproval = 1;
                        }
                        // Matching is by employee, date and exact start and end times, so changing
                        // any of these in the source leaves the destination row unmatched.
                        var query = @"UPDATE WF_PermissionRequest SET HRApproval = @HRApproval,HRApprovalDate = @HRApprovalDate,HRApprovalComment = @HRApprovalComment,DepartmentApproval=@DepartmentApproval where EmployeeId=@EmployeeId and PermissionsDate=@PermissionsDate and TimeFrom=@TimeFrom and TimeTo=@TimeTo";

                        var queryResult = db.Execute(query, re);
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestPermissionApproval on Time:  ");
            }

        }

        /// <summary>
        /// Copies HR approvals for overtime requests into WF_OverTimeRequest, matched directly by
        /// request id.
        /// </summary>
        private void RequestOverTimeApproval()
        {
            try
            {
                // The cutoff date is read from WF_PermissionRequest's latest HR approval date, as
                // the shown code does.
                DateTime LastDate = _destinationEntities.WF_PermissionRequest.Select(s => s.HRApprovalDate).ToList().Max() ?? DateTime.Now;

                List<OverTimeRequest> requestApprove;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Only rows with Approved2 = 1 are read, so HRApproval is always 1 here and
                    // the else branch below sets department approval to 1.
                    requestApprove = db.Query<OverTimeRequest>("SELECT Serial, Approved2, Approved2Date, Approved2Comment FROM dbo.OverTimeRequests  where  Approved2=1 and Approved2Date is not null and  Approved2Date>=@ApprovedDate", new { ApprovedDate = LastDate.Date }).ToList();
                }
                var requtests = requestApprove.Select(s => new DAL.DestinationTransfer.WF_OverTimeRequest
                {
                    OverTimeRequestId = s.Serial,
                    HRApproval = s.Approved2.Value,
                    HRApprovalDate = s.Approved2Date,
                    HRApprovalComment = s.Approved2Comment
                }).ToList();
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var re in requtests)
                    {
                        if (re.HRApproval == 2)
                        {
                            re.DepartmentApproval = 2;
                        }
                        else
                        {
                            re.DepartmentApproval = 1;
                        }
                        // Unlike the vacation and permission updates, this one matches on the id
                        // copied from the source Serial.
                        var query = @"UPDATE WF_OverTimeRequest SET HRApproval = @HRApproval,HRApprovalDate = @HRApprovalDate,HRApprovalComment = @HRApprovalComment,DepartmentApproval=@DepartmentApproval where OverTimeRequestId=@OverTimeRequestId";

                        var queryResult = db.Execute(query, re);
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestOverTimeApproval on Time:  ");
            }

        }


        /// <summary>
        /// Creates both entity contexts, runs the net, results and net-extension transfers in that
        /// order, then disposes. Only the first two use salaryDate.
        /// </summary>
        public void PaySlip(DateTime salaryDate)
        {
            this._destinationEntities = new DAL.DestinationTransfer.DestinationEntities(DestinationConnection);
            this._sourceEntities = new DAL.TransferData.SourceEntities(SourceConnection);
            ResultNetTransfer(salaryDate);
            ResultsTransfer(salaryDate);
            ResultNetExtensionTransfer();
            this.Dispose();
        }
        /// <summary>
        /// Copies banks changed in the source since the date part of getDate into the destination,
        /// updating by BankCode when present and inserting otherwise.
        /// </summary>
        private void BankTransfer()
        {
            List<DAL.DestinationTransfer.Bank> banks;
            using (IDbConnection db = new SqlConnection(SourceConnection))
            {
                banks = db.Query<DAL.DestinationTransfer.Bank>("SELECT  BankCode ,Name  ,Arabic_Name,BankNet,StringNet,AccountNumber,CompanyCode,CurrencyCode,Stop,NetSalariesAccount  from Banks where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

            }
            using (IDbConnection db = new SqlConnection(DestinationConnection))
            {
                foreach (var re in banks)
                {
                    // Counts the rows returned for this code. Any count above zero means the bank
                    // exists and all its columns are overwritten.
                    int Result = db.Query<int>("SELECT  BankCode from dbo.Banks where BankCode=@code", new { code = re.BankCode }).ToList().Count();
                    if (Result > 0)
                    {
                        string update = "Update dbo.Banks  set Name= @Name ,Arabic_Name=@Arabic_Name ,BankNet=@BankNet,StringNet=@StringNet,AccountNumber=@AccountNumber,CompanyCode=@CompanyCode,CurrencyCode=@CurrencyCode,Stop=@Stop,NetSalariesAccount=@NetSalariesAccount  where BankCode=@BankCode";
                        int UpdatedResult = db.Execute(update, re);
                    }
                    else
                    {
                        // IDENTITY_INSERT is switched on and off in the same batch as the insert,
                        // so the source BankCode is kept as the destination identity value instead
                        // of a new one being generated.
                        string insert = "SET IDENTITY_INSERT [dbo].[Banks] ON INSERT INTO dbo.Banks  (BankCode ,Name ,Arabic_Name,BankNet,StringNet,AccountNumber,CompanyCode,CurrencyCode,Stop,NetSalariesAccount ) VALUES(@BankCode, @Name, @Arabic_Name,@BankNet,@StringNet,@AccountNumber,@CompanyCode,@CurrencyCode,@Stop,@NetSalariesAccount ) SET IDENTITY_INSERT [dbo].[Banks] OFF";

                        int insertResult = db.Execute(insert, re);
                    }
                }
            }
        }

    }
}
