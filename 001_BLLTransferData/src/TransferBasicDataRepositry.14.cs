/*
 * Copies overtime data between the SQL Server databases reached through SourceConnection and
 * DestinationConnection, using Dapper for most reads and writes and an Entity Framework context
 * for vacation requests. The helpers turn a final overtime request into one-day vacation requests,
 * a payroll transaction or a special vacation balance, and each write is preceded by a select on
 * identifying columns so a rerun does not add a second row. Transaction and balance serials come
 * from the caller as a current maximum plus one, while vacation request serials are read from
 * Max(Serial) just before saving. The three transfer methods pull recent or reference rows from
 * the destination database and insert or update them in the source database, logging failures
 * through CreateErrorFileAndWritErro.
 */
using BLL.TransferData.WorkFlow;
using DAL.TransferData;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Adds up to two one-day vacation requests for an overtime request, one for VacationDate
        /// and one for SecondVacationDate, each only when no request already covers that exact day
        /// for that employee.
        /// </summary>
        private void HandleVactionFromOverTimerequest(IDbConnection db, WF_OvertimeRequestFinal item)
        {
            // A new context is stored in the shared _sourceEntities field for each call and
            // disposed at the end, so it must not be used after this method returns.
            _sourceEntities = new SourceEntities(SourceConnection);
            // Counts requests whose FromDate and ToDate both equal the date, so a multi-day
            // request that merely contains this day does not count as a match.
            var trackVaction = db.Query<int>(
                              "SELECT  Serial from dbo.VacationRequest where FromDate=@FromDate and ToDate=@ToDate and EmployeeCode=@EmployeeCode "
                                 , new { FromDate = item.VacationDate, ToDate = item.VacationDate, EmployeeCode = item.EmployeeId }).Count();

            if (trackVaction == 0)
            {
                // With no VacationDate nothing is added for the first slot, even though the count
                // above ran.
                if (item.VacationDate.HasValue)
                {
                    var vactionRequest = new VacationRequest()
                    {
                        Serial = item.OverTimeRequestId,
                        EmployeeCode = item.EmployeeId,
                        VacationCode = item.VacationCode,
                        FromDate = item.VacationDate,
                        ToDate = item.VacationDate,
                        DaysCount = 1,
                        MainType = 0,
                        Status = 0,
                        Approved1 = 1,
                        Approved2 = 0,
                        Canceled = false,
                        UnitNumber = 0,
                        Period = item.Period,
                        PYear = item.PYear,
                        AddDate = item.RecordAddDate.Date
                    };
                    // The next serial is the table maximum plus one; isnull turns an empty table's
                    // null maximum into 0, so the first row gets serial 1.
                    var trackPosColumnId = db.Query<double>(
                 "SELECT  isnull(Max(Serial),0) from dbo.VacationRequest "
                    ).FirstOrDefault();
                    trackPosColumnId++;
                    // This overwrites the OverTimeRequestId placed in Serial by the initializer,
                    // so the request id is not kept on the vacation row.
                    vactionRequest.Serial = trackPosColumnId;
                    _sourceEntities.VacationRequest.Add(vactionRequest);
                    // Saving per row rather than once at the end writes this row before the second
                    // date's duplicate check and Max(Serial) read run.
                    _sourceEntities.SaveChanges();
                    var errors = _sourceEntities.GetValidationErrors();


                }
            }
            // Repeats the first block for SecondVacationDate with the same VacationCode, Period
            // and PYear; the two slots are checked and saved independently.
            var trackSecondVaction = db.Query<int>(
                             "SELECT  Serial from dbo.VacationRequest where FromDate=@FromDate and ToDate=@ToDate and EmployeeCode=@EmployeeCode "
                                , new { FromDate = item.SecondVacationDate, ToDate = item.SecondVacationDate, EmployeeCode = item.EmployeeId }).Count();

            if (trackSecondVaction == 0)
            {
                if (item.SecondVacationDate.HasValue)
                {
                    var vactionRequest = new VacationRequest()
                    {
                        Serial = item.OverTimeRequestId,
                        EmployeeCode = item.EmployeeId,
                        VacationCode = item.VacationCode,
                        FromDate = item.SecondVacationDate,
                        ToDate = item.SecondVacationDate,
                        DaysCount = 1,
                        MainType = 0,
                        Status = 0,
                        Approved1 = 1,
                        Approved2 = 0,
                        Canceled = false,
                        UnitNumber = 0,
                        Period = item.Period,
                        PYear = item.PYear,
                        AddDate = item.RecordAddDate.Date
                    };
                    var trackPosColumnId = db.Query<double>(
                "SELECT  isnull(Max(Serial),0) from dbo.VacationRequest "
                    ).FirstOrDefault();
                    trackPosColumnId++;
                    vactionRequest.Serial = trackPosColumnId;
                    _sourceEntities.VacationRequest.Add(vactionRequest);
                    _sourceEntities.SaveChanges();
                    var errors = _sourceEntities.GetValidationErrors();
                }
            }
            // Reached only when no earlier step throws.
            _sourceEntities.Dispose();
        }

        /// <summary>
        /// Fills a payroll transaction from an overtime request; the caller passes the current
        /// highest transaction serial and must write the result with AddTransaction.
        /// </summary>
        private void FillTransactionProp(Transactions trans, WF_OvertimeRequestFinal item, int maxSerialTrans)
        {

            using (IDbConnection db1 = new SqlConnection(DestinationConnection))
            {
                // Looks up the pay band mapped to the overtime type on a separate destination
                // connection; FirstOrDefault yields 0 when the type has no row.
                trans.BandCode = db1.Query<int>(
                    "SELECT  [BandCode] from dbo.WF_OvertimeType where [OvertimeTypeCode]=@OvertimeTypeCode"
                    , new { OvertimeTypeCode = item.OvertimeTypeCode })
                    .FirstOrDefault();
            }
            // Serial is the caller's maximum plus one, so two transactions filled from the same
            // maximum would get the same serial.
            trans.Serial = maxSerialTrans + 1;
            trans.PYear = item.PYear;
            trans.Period = item.Period;
            trans.TransactionDate = item.RequestDate;
            trans.EmployeeCode = item.EmployeeId;
            // The amount is the actual overtime in minutes; .Value throws
            // InvalidOperationException when ActualMinutes is null.
            trans.Amount = item.ActualMinutes.Value;
            trans.CalculateType = 13;
            trans.PayWay = 13;
            trans.LinkSerial = 0;
            // WebLinkSerial carries the overtime request id and is the key AddTransaction uses to
            // find an earlier row for the same request.
            trans.WebLinkSerial = item.OverTimeRequestId;

            // RequestDate is turned into text with the current culture's date format.
            trans.Comment = "This Amount For :" + item.RequestDate;
            trans.AddBy = "Web OvertTimeRequest";
            trans.MDT = DateTime.Now;
            trans.SpecialCostCenter = item.CostCenter;
            trans.CalculateNumber = OverTimeCalculateNumber;
        }
        /// <summary>
        /// Fills a special vacation balance earned by an overtime request, either one whole day or
        /// the overtime converted to a fraction of a shift, depending on configuration.
        /// </summary>
        private void FillVacationSpecialBalance(VacationSpecialBalance specialBalanceVac, WF_OvertimeRequestFinal item, int maxSerialVac)
        {
            var commonRepositry = new CommonRepositry(SourceConnection, DestinationConnection);
            // Both settings are read and converted on every call; a value Convert cannot parse
            // throws, even when the conversion setting is off and the shift hours go unused.
            bool overTimePlacementFinalHoursToShift = Convert.ToBoolean(
                    commonRepositry.GetConfigValue("WFPlacementOvertimeFinalHoursToShifthours")
            );
            double numberOfWorkHoures = Convert.ToDouble(
                    commonRepositry.GetConfigValue("WFOverTimeNumberShiftHours")
            );
            // Without the conversion setting every request is worth a balance of exactly 1.
            specialBalanceVac.Balance = 1;
            if (overTimePlacementFinalHoursToShift)
            {
                // Example: 270 minutes is 4.5 hours; with 8 shift hours that is 0.5625 shifts,
                // stored as 0.56 after rounding to two decimals. A shift-hours setting of 0 gives
                // an infinite balance, since double division by zero does not throw.
                double overtimeInHours = item.ActualMinutes.Value / 60d;
                double shift_total_minutes_ot = overtimeInHours / numberOfWorkHoures;

                specialBalanceVac.Balance = Math.Round(shift_total_minutes_ot, 2);
            }

            // Like the transaction serial, this is the caller's maximum plus one.
            specialBalanceVac.Serial = maxSerialVac + 1;
            specialBalanceVac.EmployeeCode = item.EmployeeId;
            specialBalanceVac.VacationEffectCode = 2;
            specialBalanceVac.PYear = item.PYear;
            specialBalanceVac.Period = item.Period;
            specialBalanceVac.SpecialDate = item.RequestDate;
            // WebRequestId together with VacationCollectCode and WebRequestType are the fields
            // AddVacationSpecialBalance uses to detect an existing row.
            specialBalanceVac.WebRequestId = item.OverTimeRequestId;
            specialBalanceVac.VacationCollectCode = 4;
            specialBalanceVac.Reason = "This Day Is Four Balance Over:" + item.RequestDate;

            specialBalanceVac.AddBy = "Web Request";
            specialBalanceVac.MDT = DateTime.Now;
            specialBalanceVac.WebRequestType = 161;

        }
        /// <summary>
        /// Writes a filled transaction to WebTransactions or Transactions depending on
        /// IsWebTransaction, matching existing rows on request id, date, employee and band.
        /// </summary>
        private void AddTransaction(IDbConnection db, Transactions trans, WF_OvertimeRequestFinal item)
        {
            if (IsWebTransaction)
            {
                // FirstOrDefault returns the serial of a matching row or 0 when there is none, so
                // the test below relies on real serials being positive.
                var trackTrans = db.Query<int>(
                   "SELECT  Serial from dbo.WebTransactions  where  WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode "
                      , new { requestId = trans.WebLinkSerial, TransactionDate = item.RequestDate, EmployeeCode = item.EmployeeId, trans.BandCode }).FirstOrDefault();
                if (trackTrans > 0)
                {
                    var currentAmount = db.Query<int>(
                   "SELECT  Amount from dbo.WebTransactions  where  Serial=@Serial  "
                      , new { Serial = trackTrans }).FirstOrDefault();
                    // An existing row is changed only when its stored amount is 0 and the new
                    // amount is not, so a nonzero amount already recorded is never overwritten.
                    if (currentAmount == 0)
                    {
                        if (trans.Amount != 0)
                        {
                            var updateCommand = "update  dbo.WebTransactions  set Amount=@Amount where Serial=@Serial";
                            // The existing row's serial is copied into trans so the update's
                            // @Serial parameter targets that row; this also changes the caller's
                            // object.
                            trans.Serial = trackTrans;
                            var senUpdate = db.Execute(updateCommand, trans);
                        }
                    }


                }
                else
                {
                    // A zero-minute transaction is not inserted into WebTransactions.
                    if (trans.Amount != 0)
                    {
                        var insertCommand =
  "INSERT INTO dbo.WebTransactions        (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,161)";
                        var senInsert = db.Execute(insertCommand, trans);
                    }
                }
            }
            else
            {
                var trackTrans = db.Query<int>(
                    "SELECT  Serial from dbo.Transactions where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode"
                       , new { requestId = trans.WebLinkSerial, TransactionDate = item.RequestDate, EmployeeCode = item.EmployeeId, trans.BandCode }).Count();
                // In Transactions an existing match is left untouched, and a new row is inserted
                // even when the amount is 0.
                if (trackTrans == 0)
                {
                    var insertCommand =
"INSERT INTO dbo.Transactions           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber)";
                    var senInsert = db.Execute(insertCommand, trans);
                }
            }
        }



        /// <summary>
        /// Inserts a filled special balance unless a row for the same web request, collect code and
        /// request type already exists; employee and date are not part of the match.
        /// </summary>
        private static void AddVacationSpecialBalance(IDbConnection db, VacationSpecialBalance specialBalanceVac, WF_OvertimeRequestFinal item)
        {
            var trackVacationSpecialBalance = db.Query<int>(
                "SELECT  Serial from dbo.VacationSpecialBalance where WebRequestId=@requestId and VacationCollectCode=@vactionCollectcode and WebRequestType=@WebRequestType "
                   , new { requestId = specialBalanceVac.WebRequestId, vactionCollectcode = specialBalanceVac.VacationCollectCode, specialBalanceVac.WebRequestType }).Count();
            if (trackVacationSpecialBalance == 0)
            {
                var insertCommand =
"INSERT INTO dbo.VacationSpecialBalance           (Serial,EmployeeCode,PYear,Period,Balance,VacationCollectCode,VacationEffectCode,SpecialDate,TType,Reason,AddBy,MDT,WebRequestType,WebRequestId) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Balance,@VacationCollectCode,@VacationEffectCode,@SpecialDate,24,@Reason,@AddBy,@MDT,@WebRequestType,@WebRequestId)";
                var senInsert = db.Execute(insertCommand, specialBalanceVac);
            }
        }


        /// <summary>
        /// Copies overtime requests that are department-approved, not cancelled, not closed and
        /// added within the last two months from the destination table into the table of the same
        /// name in the source database, skipping ids already present.
        /// </summary>
        private void RequestSymphonyOverTimePost()
        {
            try
            {
                List<DAL.DestinationTransfer.WF_OverTimeSymphonyRequest> overTimeSymphonyRequestList;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // DATEADD with getdate uses the database server's clock, so the two-month
                    // window moves with each run.
                    overTimeSymphonyRequestList = db.Query<DAL.DestinationTransfer.WF_OverTimeSymphonyRequest>(
                      "Select *  FROM dbo.WF_OverTimeSymphonyRequest  where  DepartmentApproval=1 and CancelRequestNumber is null and (Closed=0 or Closed is null)   and RecordAddDate>DATEADD(month,-2,getdate())"
                    ).ToList();
                    CreateErrorFileAndWritErro(" RequestSymphonyOverTimePostList on Count:  " + overTimeSymphonyRequestList.Count());

                }
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in overTimeSymphonyRequestList)
                    {
                        try
                        {
                            // Dropping the time part keeps only the calendar day in the copied
                            // RequestDate.
                            item.RequestDate = item.RequestDate.Date;
                            // Apostrophes become backticks and a null reason becomes an empty
                            // string, so the inserted reason is never null.
                            if (!string.IsNullOrEmpty(item.RequestReason)) { item.RequestReason = item.RequestReason.Replace("'", "`"); }
                            else { item.RequestReason = string.Empty; }
                            // Closed is set on the in-memory copy only, so the inserted row is
                            // closed while the destination row is not updated here.
                            item.Closed = true;

                            // Existence is checked per item on the source connection by
                            // OverTimeRequestId alone.
                            var trackOvertimeRequestId = db.Query<int>(
                                 "SELECT  OverTimeRequestId from dbo.WF_OverTimeSymphonyRequest where OverTimeRequestId=@OverTimeRequestId"
                                    , new { OverTimeRequestId = item.OverTimeRequestId }).Count();
                            // These log lines write the size of the whole list, not anything about
                            // the current item.
                            CreateErrorFileAndWritErro(" RequestSymphonyOverTimePostList on Start:  " + overTimeSymphonyRequestList.Count());
                            if (trackOvertimeRequestId == 0)
                            {
                                CreateErrorFileAndWritErro(" RequestSymphonyOverTimePostList on Not Found:  " + overTimeSymphonyRequestList.Count());
                                var insertCommand =
  "INSERT INTO dbo.WF_OverTimeSymphonyRequest           (OverTimeRequestId,EmployeeId,RecordAddBy,RecordAddDate,DepartmentApproval,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestReason,RequestDate,MinutesCount,RecordLastChangeBy,RecordChangeDate,Closed,RequestDateHijri,PYear,Period,MainType,SectionCode,TimeFrom,TimeTo,OvertimeTypeCode,MinutesCountAfterFactor,Cost,FileName,IsNextDay,EventName,EventTypeCode,EventLocation,GuestCount,ExpectedRevenue,RequiredHours,RequiredStaffCount,HoursCountAfterFactor,HoursCount,SectionCodeRequest,RequestTypeCode,PositionCode,GenderCode,UnitNumber) VALUES(@OverTimeRequestId,@EmployeeId,@RecordAddBy,@RecordAddDate,@DepartmentApproval,@HRApproval,@HRApprovalUserId,@HRApprovalDate,@HRApprovalComment,@RequesStatus,@CancelRequestNumber,@AddDateHijri,@HRApprovalDateHijri,@TrackCode,@RequestReason,@RequestDate,@MinutesCount,@RecordLastChangeBy,@RecordChangeDate,@Closed,@RequestDateHijri,@PYear,@Period,@MainType,@SectionCode,@TimeFrom,@TimeTo,@OvertimeTypeCode,@MinutesCountAfterFactor,@Cost,@FileName,@IsNextDay,@EventName,@EventTypeCode,@EventLocation,@GuestCount,@ExpectedRevenue,@RequiredHours,@RequiredStaffCount,@HoursCountAfterFactor,@HoursCount,@SectionCodeRequest,@RequestTypeCode,@PositionCode ,@GenderCode,@UnitNumber)";
                                var senInsert = db.Execute(insertCommand, item);
                            }
                        }
                        catch (Exception e)
                        {
                            // Catching per item lets one failing row be logged while the loop goes
                            // on to the next.
                            CreateErrorFileAndWritErro(e, " In RequestSymphonyOverTimePostList on Time:  ");
                        }
                    }
                }

            }
            catch (Exception e)
            {

                // Reached when the read, the connection or the logging fails outside the per-item
                // block, which ends the whole run.
                CreateErrorFileAndWritErro(e, " In RequestSymphonyOverTimePost on Time:  ");
            }
        }


        /// <summary>
        /// Uses the same destination filter as RequestSymphonyOverTimePost but converts each row
        /// into an OverTimeRequest and inserts it into OverTimeRequests when no row has that
        /// serial.
        /// </summary>
        private void RequestOverTimeFromSymphonyPost()
        {
            try
            {
                List<WF_OverTimeRequestSymphony> overTimeSymphonyRequestList;
                List<OverTimeRequest> overTimeRequestList;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // isnull turns a missing EmployeeId into 0 so the column always maps to a
                    // value.
                    overTimeSymphonyRequestList = db.Query<WF_OverTimeRequestSymphony>(
                      "SELECT OverTimeRequestId,isnull(EmployeeId,0) EmployeeId,RecordAddBy,RecordAddDate,DepartmentApproval,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestReason,RequestDate,MinutesCount,RecordLastChangeBy,RecordChangeDate,Closed,RequestDateHijri,PYear,Period,MainType,TimeFrom,TimeTo,OvertimeTypeCode,MinutesCountAfterFactor,Cost,HoursCountAfterFactor,SectionCode,SectionCodeRequest  FROM dbo.WF_OverTimeSymphonyRequest  where  DepartmentApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null and RecordAddDate>DATEADD(month,-2,getdate())"
                    ).ToList();
                    CreateErrorFileAndWritErro(" RequestSymphonyOverTimePostList on Count:  " + overTimeSymphonyRequestList.Count());

                }
                // The mapping runs outside the per-item try, so an exception for any one row, such
                // as a time string shorter than five characters, stops the whole batch. The
                // request id becomes Serial, HR approval is always stored as 0 while its comment
                // and date are kept, and each time keeps the first five characters of its text
                // form, e.g. 08:30:00 becomes 08:30.
                overTimeRequestList = overTimeSymphonyRequestList.Select(s => new OverTimeRequest
                {
                    Serial = (int)s.OverTimeRequestId,
                    EmployeeCode = s.EmployeeId,
                    RequestDate = s.RequestDate,
                    MinutesCount = s.MinutesCount,
                    RequesStatus = s.RequesStatus != null ? (int?)s.RequesStatus.GetValueOrDefault() : null,
                    RequestDateHijri = s.RequestDateHijri,
                    Approved1 = s.DepartmentApproval,
                    Approved2 = 0,
                    Approved2Comment = s.HRApprovalComment,
                    Approved2Date = s.HRApprovalDate,
                    RecordChangeDate = s.RecordChangeDate,
                    RecordAddDate = s.RecordAddDate,
                    RequestReason = s.RequestReason != null ? s.RequestReason.Replace("'", "`") : "",
                    TimeFrom = s.TimeFrom!=null? s.TimeFrom.ToString().Substring(0, 5):string.Empty,
                    TimeTo = s.TimeTo != null ?s.TimeTo.ToString().Substring(0, 5):string.Empty,
                    OvertimeTypeCode = s.OvertimeTypeCode,
                    MinutesCountAfterFactor = s.MinutesCountAfterFactor,
                    Cost = s.Cost,
                    HoursCountAfterFactor = s.HoursCountAfterFactor,
                    SectionCode = s.SectionCode,
                    SectionCodeRequest = s.SectionCodeRequest
                }).ToList();


                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in overTimeRequestList)
                    {
                        try
                        {
                            // .Value throws when RequestDate is null; the per-item catch logs it
                            // and the loop moves on.
                            item.RequestDate = item.RequestDate.Value.Date;


                            // An existing serial is skipped, not updated, so later changes to a
                            // copied request are not carried over by this method.
                            var trackOvertimeRequestId = db.Query<int>(
                                 "SELECT  Serial from dbo.OverTimeRequests where Serial=@serial"
                                    , new { serial = item.Serial }).Count();
                            CreateErrorFileAndWritErro(" RequestSymphonyOverTimePostList on Start:  " + overTimeSymphonyRequestList.Count());
                            if (trackOvertimeRequestId == 0)
                            {
                                CreateErrorFileAndWritErro(" RequestSymphonyOverTimePostList on Not Found:  " + overTimeSymphonyRequestList.Count());
                                var insertCommand =
  "INSERT INTO dbo.OverTimeRequests           (Serial,EmployeeCode,RequestDate,RequestDateHijri,RequestReason,MinutesCount,RequesStatus,StepNumber,TrackCode,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,AddDateHijri,Approved1,Approved1UserFullName,Approved1Date,Approved1DateHijri,Approved1Comment,Approved2,Approved2UserFullName,Approved2Date,Approved2DateHijri,Approved2Comment,TimeFrom,TimeTo,OvertimeTypeCode,MinutesCountAfterFactor,Cost,HoursCountAfterFactor,SectionCode,SectionCodeRequest) VALUES(@Serial,@EmployeeCode,@RequestDate,@RequestDateHijri,@RequestReason,@MinutesCount,@RequesStatus,@StepNumber,@TrackCode,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,@AddDateHijri,@Approved1,@Approved1UserFullName,@Approved1Date,@Approved1DateHijri,@Approved1Comment,@Approved2,@Approved2UserFullName,@Approved2Date,@Approved2DateHijri,@Approved2Comment,@TimeFrom,@TimeTo,@OvertimeTypeCode,@MinutesCountAfterFactor,@Cost,@HoursCountAfterFactor,@SectionCode,@SectionCodeRequest)";
                                var senInsert = db.Execute(insertCommand, item);
                            }
                        }
                        catch (Exception e)
                        {
                            CreateErrorFileAndWritErro(e, " In RequestOverTimeFromSymphonyPostList on Time:  ");
                        }
                    }
                }

            }
            catch (Exception e)
            {

                CreateErrorFileAndWritErro(e, " In RequestOverTimeFromSymphonyPost on Time:  ");
            }
        }


        /// <summary>
        /// Copies every overtime type from the destination database into the source database,
        /// updating name, Arabic name and factor where the code exists and inserting it where it
        /// does not.
        /// </summary>
        private void OverTimeTypeTransfer()
        {
            try
            {
                List<OverTimeType> oldData;
                List<OverTimeType> dataForTransfer;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // No filter is applied, so all types are copied on each run.
                    oldData = db.Query<OverTimeType>(
                      "SELECT OvertimeTypeCode,Name,Arabic_Name,Factor  FROM dbo.WF_OvertimeType  "
                    ).ToList();

                }
                // The projection builds new objects with the same four fields that were read.
                dataForTransfer= oldData.Select(s => new OverTimeType
                {
                    OvertimeTypeCode=s.OvertimeTypeCode,   
                    Name=s.Name,
                    Arabic_Name=s.Arabic_Name,
                    Factor=s.Factor
                }).ToList();


                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in dataForTransfer)
                    {
                        // There is no per-item try here, so one failed statement skips all
                        // remaining types and goes to the outer catch.
                        var trackOvertimeRequestId = db.Query<int>(
                                "SELECT  OvertimeTypeCode from dbo.WF_OvertimeType where OvertimeTypeCode=@OvertimeTypeCode"
                                   , new { OvertimeTypeCode = item.OvertimeTypeCode }).Count();
                        // A matching code means the row exists and its other three columns are
                        // replaced by the destination's values.
                        if (trackOvertimeRequestId>0)
                        {
                            //Update
                            var updated =
                            "Update dbo.WF_OvertimeType  set Name=@Name,Arabic_Name=@Arabic_Name,Factor=@Factor  where OvertimeTypeCode=@OvertimeTypeCode ";
                            var senUpdate = db.Execute(updated, item);
                        }
                        else
                        {
                            var insertCommand =
"INSERT INTO dbo.WF_OvertimeType    (OvertimeTypeCode,Name,Arabic_Name,Factor) VALUES(@OvertimeTypeCode,@Name,@Arabic_Name,@Factor)";
                            var senInsert = db.Execute(insertCommand, item);
                        }
                    }
                }

            }
            catch (Exception e)
            {

                CreateErrorFileAndWritErro(e, " In OverTimeTypeTransfer on Time:  ");
            }
        }

    }
}
