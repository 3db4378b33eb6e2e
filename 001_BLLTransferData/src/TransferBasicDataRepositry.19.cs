/*
 * Copies approved workflow requests from the database at DestinationConnection into the tables at
 * SourceConnection. Each method reads the approved requests of one request type into a list,
 * closes that connection, then loops over the requests (or groups of them) against a single source
 * connection. Each write is wrapped in a TransactionScope, and new keys are taken as the current
 * maximum plus one. Most methods check the target table for an existing matching row first, so a
 * rerun skips requests that were already posted. A failure on one item is logged through
 * CreateErrorFileAndWritErro and the loop moves on. The methods share DestinationConnection,
 * SourceConnection, the IsWebTransaction flag and GetStratDay(); only the back-to-work method
 * marks its requests as synced.
 */
using BLL.TransferData.WorkFlow;
using Dapper;
using DAL.TransferData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Runtime.InteropServices;
using System.Transactions;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region monthly effect

        /// <summary>
        /// Posts monthly effect requests of request type 27. Each request is copied into a
        /// Transactions object, which then goes to one of three tables. Fixed requests go to
        /// FixedTransaction. Other requests go to WebTransactions or Transactions, depending on
        /// IsWebTransaction.
        /// </summary>
        private void MonthlyEffectsRequestRequestPost()
        {
            try
            {
                // Declared outside the using block so the list is still available after the
                // destination connection is disposed.
                List<MonthlyEffectsRequest> monthlyEffectsRequests;
                // ToList fully loads the rows, so this connection is closed before any write to
                // the source side begins.
                using (IDbConnection connection = new SqlConnection(this.DestinationConnection))
                {
                    // Keeps only requests with DepartmentApproval=1, Canceled null or 0, and no
                    // CancelRequestNumber. isnull turns a missing Period or PYear into 0, which
                    // triggers the period derivation below. IsFixed is aliased so Dapper binds it
                    // to IsFixedType.
                    monthlyEffectsRequests = connection.Query<MonthlyEffectsRequest>("SELECT WF_MonthlyEffectsRequest.MasterRequestCode,EmployeeCode,RequestDate ,RequestDateHijri,BandCode,CalculatedByCode,Amount,CostCenter,IsFixed as IsFixedType,ClosingNumber,isnull(Period,0) Period,isnull(PYear,0) PYear,CurrencyCode  FROM dbo.WF_MasterRequests inner join WF_MonthlyEffectsRequest on WF_MonthlyEffectsRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode  where  DepartmentApproval=1  " +
                        " and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=27  ").ToList();
                }
                // One connection serves every request in the loop. Dapper opens it for each call,
                // so each query runs inside the TransactionScope that is current at that moment.
                using (IDbConnection sourceConnection = new SqlConnection(this.SourceConnection))
                {
                    foreach (MonthlyEffectsRequest monthlyEffectsRequest in monthlyEffectsRequests)
                    {
                        // Per-request try: an exception rolls back only this request's scope, is
                        // logged, and the loop continues with the next request.
                        try
                        {
                            monthlyEffectsRequest.MDT = System.DateTime.Now;
                            // Required joins an ambient transaction if there is one; otherwise it
                            // starts a new one. The insert for this request commits only when
                            // Complete is reached.
                            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required))
                            {
                                // Gives the day of the month from which a request counts toward
                                // the following payroll period.
                                int startDay = GetStratDay();
                                DateTime requestDate = monthlyEffectsRequest.RequestDate;
                                // Derives the period only when the query returned 0. A Period
                                // stored on the request is used as it is.
                                if (monthlyEffectsRequest.Period == 0)
                                {
                                    // Example with startDay 25: a request on day 26 of month 12 is
                                    // shifted one month, giving Period 1 with PYear one higher. A
                                    // request on day 10 of month 12 keeps Period 12 and its own
                                    // year.
                                    if (requestDate.Day >= startDay)
                                    {
                                        requestDate = requestDate.AddMonths(1);
                                        monthlyEffectsRequest.Period = (byte)requestDate.Month;
                                        monthlyEffectsRequest.PYear = (short)requestDate.Year;
                                    }
                                    else
                                    {
                                        monthlyEffectsRequest.Period = (byte)requestDate.Month;
                                        monthlyEffectsRequest.PYear = (short)requestDate.Year;
                                    }
                                }

                                // This object is the parameter source for all three inserts below;
                                // Dapper binds each @name to the property of the same name.
                                Transactions transaction = new Transactions();
                                transaction.PYear = monthlyEffectsRequest.PYear;
                                transaction.Period = monthlyEffectsRequest.Period;
                                // TransactionDate keeps the original RequestDate, not the shifted
                                // date used for Period and PYear.
                                transaction.TransactionDate = monthlyEffectsRequest.RequestDate;
                                transaction.EmployeeCode = monthlyEffectsRequest.EmployeeCode;
                                // Exactly one amount field is filled. A non-zero CurrencyCode puts
                                // the value in CurrencyAmount; a zero code puts it in Amount.
                                if (monthlyEffectsRequest.CurrencyCode != 0)
                                {
                                    transaction.CurrencyAmount = (double)monthlyEffectsRequest.Amount;
                                }
                                else
                                {
                                    transaction.Amount = (double)monthlyEffectsRequest.Amount;
                                }
                                transaction.BandCode = monthlyEffectsRequest.BandCode;
                                transaction.SpecialCostCenter = monthlyEffectsRequest.CostCenter;
                                transaction.CalculateType = monthlyEffectsRequest.CalculatedByCode;
                                // CalculatedByCode goes into CalculateType and, narrowed to a
                                // byte, into PayWay.
                                transaction.PayWay = (byte)monthlyEffectsRequest.CalculatedByCode;
                                // Ties the payroll row back to its master request. The duplicate
                                // checks below use this value.
                                transaction.WebLinkSerial = monthlyEffectsRequest.MasterRequestCode;
                                // The text comes from DateTime.ToString, so its format follows the
                                // current culture.
                                transaction.Comment = "This Amount For :" + monthlyEffectsRequest.RequestDate.ToString();
                                transaction.AddBy = "Web Monthly Effects Request";
                                transaction.MDT = System.DateTime.Now;
                                transaction.CalculateNumber = monthlyEffectsRequest.ClosingNumber;
                                transaction.CurrencyCode = monthlyEffectsRequest.CurrencyCode;

                                // A fixed request keeps one FixedTransaction row per employee and
                                // band, whatever the period or request. If a row already exists,
                                // nothing is written for this request.
                                if (monthlyEffectsRequest.IsFixedType)
                                {
                                    // Reads the matching serials and counts them on the client;
                                    // any count above zero means the pair is already present.
                                    int count = sourceConnection.Query<int>("SELECT  Serial from dbo.FixedTransaction  where BandCode=@BandCode " +
                    " and EmployeeCode=@EmployeeCode ", new
                                    {
                                        BandCode = monthlyEffectsRequest.BandCode,
                                        EmployeeCode = monthlyEffectsRequest.EmployeeCode
                                    }).Count();
                                    if (count == 0)
                                    {
                                        // isnull makes an empty table yield 0, so the first serial
                                        // is 1.
                                        int serial = sourceConnection.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.FixedTransaction " +
                    " ").FirstOrDefault();
                                        transaction.Serial = serial + 1;
                                        // The fixed row has no PYear, Period, TransactionDate or
                                        // WebLinkSerial, so it is not tied to a single period.
                                        string insertQuery = "INSERT INTO dbo.FixedTransaction           (Serial,EmployeeCode,Amount,BandCode," +
                     "PayWay,Comment,AddBy,CalculateType,SpecialCostCenter,MDT,CurrencyCode) " +
                     "VALUES(@Serial,@EmployeeCode,@Amount,@BandCode,@PayWay,@Comment,@AddBy,@CalculateType,@SpecialCostCenter,@MDT,@CurrencyCode)";
                                        int result = sourceConnection.Execute(insertQuery, (object)transaction);
                                    }
                                }
                                else
                                {
                                    // IsWebTransaction picks WebTransactions over Transactions for
                                    // both the duplicate check and the insert.
                                    if (IsWebTransaction)
                                    {
                                        // In the currency case Amount is still null, so it is set
                                        // to 0 before the WebTransactions insert. The Transactions
                                        // branch leaves it null.
                                        if (!transaction.Amount.HasValue)
                                        {
                                            transaction.Amount = 0;
                                        }

                                        // Duplicate key: request, transaction date, employee and
                                        // band. Running again over the same approved requests
                                        // finds the row and skips it.
                                        int count = sourceConnection.Query<int>("SELECT  Serial from dbo.WebTransactions " +
                                            " where WebLinkSerial=@requestId" +
                                            " and TransactionDate=@TransactionDate" +
                                            " and EmployeeCode=@EmployeeCode and " +
                                            " BandCode=@BandCode", new
                                        {
                                            requestId = transaction.WebLinkSerial,
                                            TransactionDate = transaction.TransactionDate,
                                            EmployeeCode = monthlyEffectsRequest.EmployeeCode,
                                            BandCode = transaction.BandCode
                                        }).Count();
                                        if (count == 0)
                                        {
                                            int serial = sourceConnection.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.WebTransactions " +
                    " ").FirstOrDefault();
                                            transaction.Serial = serial + 1;
                                            // LinkType is written as the literal 164. The bonus
                                            // method writes 163, so rows from the two methods
                                            // carry different LinkType values.
                                            string insertQuery = "INSERT INTO dbo.WebTransactions        (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType,CurrencyCode,CurrencyAmount) " +
                                                            "VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,164,@CurrencyCode,@CurrencyAmount)";
                                            int result = sourceConnection.Execute(insertQuery, (object)transaction);
                                        }
                                    }
                                    else
                                    {
                                        // Uses the same key as the web branch, read from the
                                        // request's fields, which hold the values copied into the
                                        // transaction.
                                        int count = sourceConnection.Query<int>("SELECT  Serial from dbo.Transactions " +
                                            " where WebLinkSerial=@WebLinkSerial" +
                                            " and TransactionDate=@TransactionDate" +
                                            " and EmployeeCode=@EmployeeCode and " +
                                            " BandCode=@BandCode ", new
                                        {
                                            WebLinkSerial = monthlyEffectsRequest.MasterRequestCode,
                                            TransactionDate = monthlyEffectsRequest.RequestDate,
                                            EmployeeCode = monthlyEffectsRequest.EmployeeCode,
                                            BandCode = monthlyEffectsRequest.BandCode
                                        }).Count();
                                        if (count == 0)
                                        {
                                            int serial = sourceConnection.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.Transactions  ").FirstOrDefault();
                                            transaction.Serial = serial + 1;
                                            // LinkSerial is written as the literal 0, and PYear,
                                            // Period and the currency columns come from the
                                            // transaction.
                                            string insertQuery = "INSERT INTO dbo.Transactions           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,WebLinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,CalculateNumber,LinkSerial,CurrencyCode,CurrencyAmount) " +
                                                            "VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@WebLinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@CalculateNumber,0,@CurrencyCode,@CurrencyAmount)";
                                            int result = sourceConnection.Execute(insertQuery, (object)transaction);
                                        }
                                    }
                                }

                                // Reached only when every step above succeeded. Disposing the
                                // scope without this call rolls the insert back.
                                transactionScope.Complete();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure for this request; the foreach goes on with the next
                            // one.
                            CreateErrorFileAndWritErro(ex, " In MonthlyEffectsRequestRequestPost List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-request loop, such as the destination query.
                // Such a failure ends this method's run.
                CreateErrorFileAndWritErro(ex, " In MonthlyEffectsRequestRequestPost on Time:  ");
            }
        }

        #endregion monthly effect

        #region bonus
        /// <summary>
        /// Posts bonus requests of request type 15 that are not from appraisal, one transaction
        /// line each. The MonthlyEffectsRequest type is reused as the row type, with BonusAmount
        /// aliased to Amount.
        /// </summary>
        private void BonusRequestRequestPost()
        {
            try
            {
                List<MonthlyEffectsRequest> monthlyEffectsRequests;
                using (IDbConnection connection = new SqlConnection(this.DestinationConnection))
                {
                    // The inner join on WF_BonusType keeps only requests whose BonusTypeCode
                    // exists there. Period and PYear are not selected, so they are always derived
                    // below.
                    monthlyEffectsRequests = connection.Query<MonthlyEffectsRequest>("SELECT WF_BonusesRequest.MasterRequestCode,EmployeeCode,RequestDate ,RequestDateHijri,BandCode,BonusAmount as Amount,IsFromAppraisal  FROM dbo.WF_MasterRequests inner join WF_BonusesRequest on WF_BonusesRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode" +
                        " inner join WF_BonusType on WF_BonusType.BonusTypeCode=WF_BonusesRequest.BonusTypeCode " +
                        " where  DepartmentApproval=1  " +
                        " and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=15 and IsFromAppraisal=0 ").ToList();
                }
                using (IDbConnection sourceConnection = new SqlConnection(this.SourceConnection))
                {
                    foreach (MonthlyEffectsRequest monthlyEffectsRequest in monthlyEffectsRequests)
                    {
                        try
                        {
                            monthlyEffectsRequest.MDT = System.DateTime.Now;
                            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required))
                            {
                                int startDay = GetStratDay();
                                // Overwrites CalculatedByCode with 32 before it is copied into
                                // CalculateType.
                                monthlyEffectsRequest.CalculatedByCode = 32;
                                DateTime requestDate = monthlyEffectsRequest.RequestDate;
                                // Same start-day rule as the monthly effects method, but applied
                                // to every request. Example with startDay 25: a request on day 25
                                // is counted in the next month.
                                if (requestDate.Day >= startDay)
                                {
                                    requestDate = requestDate.AddMonths(1);
                                    monthlyEffectsRequest.Period = (byte)requestDate.Month;
                                    monthlyEffectsRequest.PYear = (short)requestDate.Year;
                                }
                                else
                                {
                                    monthlyEffectsRequest.Period = (byte)requestDate.Month;
                                    monthlyEffectsRequest.PYear = (short)requestDate.Year;
                                }
                                // The serial is read from the same table that the insert below
                                // will use. It is computed before the duplicate check even when no
                                // insert follows.
                                int serial = 0;
                                if (IsWebTransaction)
                                {
                                    serial = sourceConnection.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.WebTransactions " +
                    " ").FirstOrDefault();
                                }
                                else
                                {
                                    serial = sourceConnection.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.Transactions " +
                    " ").FirstOrDefault();
                                }

                                Transactions transaction = new Transactions();
                                transaction.Serial = serial + 1;
                                transaction.PYear = monthlyEffectsRequest.PYear;
                                transaction.Period = monthlyEffectsRequest.Period;
                                transaction.TransactionDate = monthlyEffectsRequest.RequestDate;
                                transaction.EmployeeCode = monthlyEffectsRequest.EmployeeCode;
                                // Always fills Amount; this method has no currency handling.
                                transaction.Amount = (double)monthlyEffectsRequest.Amount;
                                transaction.BandCode = monthlyEffectsRequest.BandCode;
                                transaction.CalculateType = monthlyEffectsRequest.CalculatedByCode;
                                transaction.PayWay = (byte)0;
                                transaction.WebLinkSerial = monthlyEffectsRequest.MasterRequestCode;
                                // LinkSerial is set explicitly to 0 and bound by both inserts.
                                transaction.LinkSerial = 0;
                                transaction.Comment = "This Amount For :" + monthlyEffectsRequest.RequestDate.ToString();
                                transaction.AddBy = "Web Bonus Request";
                                transaction.MDT = System.DateTime.Now;

                                // The web check includes BandCode. The Transactions check below
                                // leaves it out, so there a single row per request, date and
                                // employee is kept whatever its band.
                                if (IsWebTransaction)
                                {
                                    int count = sourceConnection.Query<int>("SELECT  Serial from dbo.WebTransactions " +
                                            " where WebLinkSerial=@requestId" +
                                            " and TransactionDate=@TransactionDate" +
                                            " and EmployeeCode=@EmployeeCode and " +
                                            " BandCode=@BandCode", new
                                    {
                                        requestId = transaction.WebLinkSerial,
                                        TransactionDate = transaction.TransactionDate,
                                        EmployeeCode = monthlyEffectsRequest.EmployeeCode,
                                        BandCode = transaction.BandCode
                                    }).Count();
                                    if (count == 0)
                                    {
                                        // SpecialCostCenter and CalculateNumber are bound but not
                                        // assigned in this method, so they carry the Transactions
                                        // object's initial values.
                                        string insertQuery = "INSERT INTO dbo.WebTransactions        (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial" +
                        ",TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType) " + "VALUES(@Serial,@EmployeeCode" +
                        ",@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,163)";
                                        int result = sourceConnection.Execute(insertQuery, (object)transaction);
                                    }
                                }
                                else
                                {
                                    int count = sourceConnection.Query<int>("SELECT  Serial from dbo.Transactions " +
                                            " where WebLinkSerial=@WebLinkSerial" +
                                            " and TransactionDate=@TransactionDate" +
                                            " and EmployeeCode=@EmployeeCode  ", new
                                    {
                                        WebLinkSerial = monthlyEffectsRequest.MasterRequestCode,
                                        TransactionDate = monthlyEffectsRequest.RequestDate,
                                        EmployeeCode = monthlyEffectsRequest.EmployeeCode
                                    }).Count();
                                    if (count == 0)
                                    {
                                        // Writes fewer columns than the web insert: no
                                        // SpecialCostCenter, CalculateNumber or LinkType.
                                        string insertQuery = "INSERT INTO dbo.Transactions           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial" +
                        ",TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial) " + "VALUES(@Serial,@EmployeeCode" +
                        ",@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial)";
                                        int result = sourceConnection.Execute(insertQuery, (object)transaction);
                                    }
                                }
                                // Commits the single insert for this request, if one was made.
                                transactionScope.Complete();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure for this request and continues with the next.
                            CreateErrorFileAndWritErro(ex, " In BonusRequestRequestPost List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In BonusRequestRequestPost on Time:  ");
            }
        }

        /// <summary>
        /// Posts appraisal bonuses (request type 15 with IsFromAppraisal=1). Requests are grouped,
        /// and each group becomes one BonusHead row plus one BonusDetails row per request.
        /// </summary>
        private void BonusRequestFromAppresailRequestPost()
        {
            try
            {
                List<MonthlyEffectsRequest> monthlyEffectsRequests;
                using (IDbConnection connection = new SqlConnection(this.DestinationConnection))
                {
                    // BonusYear and BonusMonth are aliased to PYear and Period, so these requests
                    // carry their own period instead of deriving it from the start day.
                    monthlyEffectsRequests = connection.Query<MonthlyEffectsRequest>("SELECT WF_BonusesRequest.MasterRequestCode,EmployeeCode,RequestDate ,RequestDateHijri,BandCode,BonusAmount as Amount,IsFromAppraisal " +
                        ", BonusYear [PYear],BonusMonth [Period] " +
                        " FROM dbo.WF_MasterRequests inner join WF_BonusesRequest on WF_BonusesRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode" +
                        " inner join WF_BonusType on WF_BonusType.BonusTypeCode=WF_BonusesRequest.BonusTypeCode " +
                        " where  DepartmentApproval=1  " +
                        " and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=15 and IsFromAppraisal=1  ").ToList();
                }

                using (IDbConnection sourceConnection = new SqlConnection(this.SourceConnection))
                {
                    // Groups on the date part of RequestDate (time dropped), PYear and Period.
                    // Example: three requests on the same day for the same year and month give one
                    // head with three details. The same day with two different BonusMonth values
                    // gives two heads.
                    var groupedRequests = monthlyEffectsRequests
                    .GroupBy(p => new { p.RequestDate.Date, p.PYear, p.Period })
                    .ToList();

                    foreach (var group in groupedRequests)
                    {
                        try
                        {
                            // An existing head with the same Period, PYear and Date marks the
                            // whole group as posted. The group is then skipped entirely, including
                            // any of its requests not yet present in BonusDetails.
                            int count = sourceConnection.Query<int>("SELECT  BonusNumber from dbo.BonusHead  where Period=@Period and PYear=@PYear and Date=@RequestDate  ",
                                new
                                {
                                    Period = group.Key.Period,
                                    PYear = group.Key.PYear,
                                    RequestDate = group.Key.Date // Use only the date part for comparison
                                }).Count();
                            // The head and all its details are written under one scope.
                            if (count == 0)
                            {
                                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required))
                                {
                                    // Takes the new BonusNumber as max plus one, or 1 when
                                    // BonusHead is empty.
                                    int maxBonusNumber = sourceConnection.Query<int>("SELECT  isnull(Max(BonusNumber),0) from dbo.BonusHead ")
                                        .FirstOrDefault();

                                    int newBonusNumber = maxBonusNumber + 1;
                                    // The head gets fixed English and Arabic names for every
                                    // group.
                                    string name = "Yearly Bonus";
                                    string arabicName = "الحافز السنوي";

                                    // Insert into BonusHead
                                    string insertQueryHead = "INSERT INTO dbo.BonusHead (BonusNumber,Date,Period,PYear,Name,Arabic_Name,MDT) VALUES(@BonusNumber,@Date,@Period,@PYear,@Name,@Arabic_Name,@MDT)";

                                    int resultHead = sourceConnection.Execute(insertQueryHead, new
                                    {
                                        BonusNumber = newBonusNumber,
                                        Date = group.Key.Date,
                                        Period = group.Key.Period,
                                        PYear = group.Key.PYear,
                                        Name = name,
                                        Arabic_Name = arabicName,
                                        MDT = System.DateTime.Now
                                    });

                                    // Every detail row reuses newBonusNumber, linking it to the
                                    // head just inserted.
                                    foreach (MonthlyEffectsRequest monthlyEffectsRequest in group)
                                    {
                                        // A failed detail insert is logged here, and the remaining
                                        // details are still attempted.
                                        try
                                        {
                                            // Insert into BonusDetails
                                            string insertQueryDetail = "INSERT INTO dbo.BonusDetails (BonusNumber,EmployeeCode,Amount) VALUES(@BonusNumber,@EmployeeCode,@Amount)";

                                            int resultDetail = sourceConnection.Execute(insertQueryDetail, new
                                            {
                                                BonusNumber = newBonusNumber,
                                                EmployeeCode = monthlyEffectsRequest.EmployeeCode,
                                                Amount = monthlyEffectsRequest.Amount
                                            });
                                        }
                                        catch (Exception ex)
                                        {
                                            CreateErrorFileAndWritErro(ex, " In BonusRequestFromAppresailPost Details on Time:  ");
                                        }
                                    }

                                    // Reached even when some detail inserts failed, since their
                                    // exceptions were caught inside the loop.
                                    transactionScope.Complete();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs a failure for this group's head or scope and continues with the
                            // next group.
                            CreateErrorFileAndWritErro(ex, " In BonusRequestFromAppresailPost Head on Time:  ");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the group loop, such as the destination query.
                CreateErrorFileAndWritErro(ex, " In BonusRequestFromAppresailPost on Time:  ");
            }
        }

        #endregion bonus


        #region add new position

        /// <summary>
        /// Handles new position requests of request type 26. It creates a Positions row when no
        /// position has the requested Name. It then creates a Budget row linking the position code
        /// to the section.
        /// </summary>
        private void RequestNewJobPost()
        {
            try
            {
                List<NewJobRequest> newJobRequests;
                using (IDbConnection connection = new SqlConnection(this.DestinationConnection))
                {
                    // MasterRequestCode is not selected, so Name is the only link between a
                    // request and existing data.
                    newJobRequests = connection.Query<NewJobRequest>("SELECT LevelCode,Name,Arabic_Name,SectionCode,EmployeeGradeCode FROM dbo.WF_MasterRequests inner join WF_NewJobRequest on WF_NewJobRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode  " +
                        " where  DepartmentApproval=1  " +
                        " and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=26").ToList();
                }
                using (IDbConnection sourceConnection = new SqlConnection(this.SourceConnection))
                {
                    foreach (NewJobRequest newJobRequest in newJobRequests)
                    {
                        try
                        {
                            // Matches on Name alone; Arabic_Name, level and grade are not
                            // compared.
                            string searchQuery = "SELECT PositionCode from dbo.Positions where [Name]=@Name ";
                            int count = sourceConnection.Query<int>(searchQuery, (object)new { Name = newJobRequest.Name }).Count();

                            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required))
                            {
                                // PositionCode is not selected by the query above. When this block
                                // is skipped, it keeps whatever value NewJobRequest starts with.
                                // The budget step runs only if that value is non-empty.
                                if (count == 0)
                                {
                                    // PositionCode is stored as text and converted to int for the
                                    // maximum, so "10" ranks above "9". Example: codes "9" and
                                    // "10" give 10, and the new code is "11".
                                    int positionCode = sourceConnection.Query<int>("SELECT  max(convert(int, PositionCode)) from dbo.Positions " +
                    " ").FirstOrDefault();

                                    positionCode = positionCode + 1;
                                    newJobRequest.PositionCode = positionCode.ToString();
                                    // The position's MDT uses UtcNow, while the budget row below
                                    // uses local Now.
                                    newJobRequest.MDT = DateTime.UtcNow;
                                    // The EmployeeGradeCode property is written into the GradeCode
                                    // column.
                                    string insertQuery = "INSERT INTO dbo.Positions           (PositionCode,Name,Arabic_Name,LevelCode,GradeCode,MDT) " +
                     "VALUES(@PositionCode,@Name,@Arabic_Name,@LevelCode,@EmployeeGradeCode,@MDT)";
                                    int result = sourceConnection.Execute(insertQuery, (object)newJobRequest);
                                    #region create budget
                                }
                                // A budget row is created only when both the section and the
                                // position code are present.
                                if (!string.IsNullOrEmpty(newJobRequest.SectionCode) && !string.IsNullOrEmpty(newJobRequest.PositionCode))
                                {
                                    // Skips the insert when the position is already budgeted in
                                    // this section.
                                    int budgetCount = sourceConnection.Query<int>("SELECT  PositionCode from dbo.Budget where [PositionCode]=@PositionCode and SectionCode=@SectionCode", new
                                    {
                                        PositionCode = newJobRequest.PositionCode,
                                        SectionCode = newJobRequest.SectionCode ?? "0"
                                    }).Count();
                                    if (budgetCount == 0)
                                    {
                                        string insertBudgetQuery = "INSERT INTO dbo.Budget (PositionCode,SectionCode,MDT) VALUES(@PositionCode,@SectionCode,@MDT)";
                                        int result = sourceConnection.Execute(insertBudgetQuery, new
                                        {
                                            PositionCode = newJobRequest.PositionCode,
                                            SectionCode = newJobRequest.SectionCode,
                                            MDT = DateTime.Now
                                        });
                                    }
                                }

                                // Commits the position and the budget row together; an exception
                                // before this point rolls both back.
                                transactionScope.Complete();
                                #endregion create budget
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure for this request and continues with the next.
                            CreateErrorFileAndWritErro(ex, " In RequestNewJobPost List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestNewJobPost on Time:  ");
            }
        }
        #endregion add new position

        #region backtowork 

        /// <summary>
        /// Handles back-to-work requests of request type 49 that are not yet synced. It sets the
        /// employee's status, clears the temporary resignation fields and records the status
        /// change. It then marks the request as synced on the destination side.
        /// </summary>
        private void RequestBackToWorkPost()
        {
            try
            {
                List<BackToWorkRequest> backToWorkRequests;
                using (IDbConnection connection = new SqlConnection(this.DestinationConnection))
                {
                    // IsSynced=0 keeps this list to requests not yet posted. Once the sync flag is
                    // set, a request is not read again.
                    backToWorkRequests = connection.Query<BackToWorkRequest>("SELECT WF_BackToWorkRequest.MasterRequestCode,EmployeeCode,BackToWorkDate,BackToWorkDateHijri,Notes,CreationDate FROM dbo.WF_MasterRequests inner join WF_BackToWorkRequest on WF_BackToWorkRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode  " +
                        " where  DepartmentApproval=1 " +
                        " and WF_MasterRequests.IsSynced=0 and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=49").ToList();
                }
                foreach (BackToWorkRequest backToWorkRequest in backToWorkRequests)
                {
                    try
                    {
                        int result = 0;
                        // The scope is created before the connection, so the connection enlists
                        // when Dapper opens it. All three statements then commit together.
                        using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required))
                        {
                            using (IDbConnection sourceConnection = new SqlConnection(this.SourceConnection))
                            {


                                // Sets HRStatusCode to 1. ResignationCode and ResignationDate are
                                // bound from the request object's properties, which the query
                                // above does not select, so they take whatever values the object
                                // holds.
                                string updateEmployeesQuery = "update  Employees set  HRStatusCode =1,ResignationCode=@ResignationCode,ResignationDate=@ResignationDate where   EmployeeCode=@EmployeeCode";
                                int result1 = sourceConnection.Execute(updateEmployeesQuery, (object)backToWorkRequest);
                                // EmployeesExtend is keyed by EmployeeExtendCode, which is matched
                                // against the employee code.
                                string updateEmployeesExtendQuery = "update  EmployeesExtend set  LastStartDate=@BackToWorkDate,TempResignationDateUse = 0,TempResignationDate = NULL,TempResignationDateHijri = NULL where   EmployeeExtendCode=@EmployeeCode";
                                int result2 = sourceConnection.Execute(updateEmployeesExtendQuery, (object)backToWorkRequest);
                                DateTime now = System.DateTime.Now;
                                // Records the change from status 2 to status 1, effective on the
                                // back-to-work date. RecordAddDate comes from the request's
                                // CreationDate.
                                string insertChangeHRStatusQuery = "insert into   ChangeHRStatus (EmployeeCode ,NewStatus,EffectDate,EffectDateHijri,MyComment,RecordAddBy,RecordAddDate,ResignationRequestNumber,MDT,OldStatus ) values (@EmployeeCode,1,@BackToWorkDate,@BackToWorkDateHijri,@Notes,'WEB Request',@CreationDate,@ResignationRequestNumber,@MDT,2)";
                                // Seeds the parameters from the request's properties, then adds
                                // the two values the object lacks. MDT is set to today's date with
                                // the time removed.
                                DynamicParameters parameters = new DynamicParameters(backToWorkRequest);
                                parameters.Add("ResignationRequestNumber", backToWorkRequest.MasterRequestCode);
                                parameters.Add("MDT", now.Date);

                                // Only this insert's affected-row count is kept; it decides
                                // whether the request is marked as synced.
                                result = sourceConnection.Execute(insertChangeHRStatusQuery, parameters);

                            }
                            // Commits the two updates and the insert.
                            transactionScope.Complete();
                        }
                        // Runs after the commit and outside the scope. If this update fails, the
                        // request stays IsSynced=0 and is read again on the next run.
                        if (result > 0)
                        {
                            // Despite the variable's name, this connection goes to
                            // DestinationConnection, where WF_MasterRequests is stored.
                            using (IDbConnection sourceConnection = new SqlConnection(this.DestinationConnection))
                            {
                                string updateEmployeesQuery = "update  WF_MasterRequests set  IsSynced =1 where   MasterRequestCode=@MasterRequestCode";
                                int result1 = sourceConnection.Execute(updateEmployeesQuery, new { MasterRequestCode = backToWorkRequest.MasterRequestCode });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the failure for this request and moves on to the next one.
                        CreateErrorFileAndWritErro(ex, " In RequestBackToWorkPost List on Time:  ");
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the request loop, such as the destination query.
                CreateErrorFileAndWritErro(ex, " In RequestBackToWorkPost on Time:  ");
            }
        }
        #endregion backtowork 
    }
}
