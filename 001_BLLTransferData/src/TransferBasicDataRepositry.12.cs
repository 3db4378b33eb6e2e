/*
 * Copies vacation requests from the workflow database (DestinationConnection) into the source
 * database (SourceConnection), with their signature history and, for mission-type requests, an
 * allowance transaction. Requests are picked in RequestVacationPost when the department has
 * approved them and HR has not. For each request the closing state of the previous period is
 * checked, and AddMissionAmountToTransaction may then add the allowance. The request then goes to
 * addVacation, which inserts it or treats it as a cancellation. The workflow row is flagged
 * IsSynced when the save reports rows. addVacation replaces the shared _sourceEntities context and
 * disposes it, while RequstPostSecond runs a fixed sequence of other sync routines on fresh
 * contexts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DAL.AdminDB;
using System.Net.Mail;
using static DAL.GeneralFunctions.GeneralFunctions;
using Dapper;
using RestSharp;
namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Runs the request sync routines one after another and then disposes. The penalty step
        /// goes to PenaltyRequestPostToPenaltyRequest when the WFSyncPenaltyRequestToPenaltyRequest
        /// config value converts to true, and to PenaltyRequestPost otherwise.
        /// </summary>
        public void RequstPostSecond()
        {
            // Both contexts are recreated at the start of each run, so no tracked entities carry
            // over from an earlier run.
            _destinationEntities = new DAL.DestinationTransfer.DestinationEntities(DestinationConnection);
            _sourceEntities = new DAL.TransferData.SourceEntities(SourceConnection);
            TransferRequestPost();
            RequestCompensationPost();
            RenewContractPost();
            TimeSheetRequestPost();
            RequestChangeEmployeeDataPost();
            BonusRequestFromAppresailRequestPost();
            ResignationRequestPost();
            RequestNewJobPost();
            BonusRequestRequestPost();
            MonthlyEffectsRequestRequestPost();
            if (Convert.ToBoolean(GetValueConfig("WFSyncPenaltyRequestToPenaltyRequest")))
            {
                PenaltyRequestPostToPenaltyRequest();
            }
            else
            {
                PenaltyRequestPost();
            }
            PromotionRequestPost();
            AirTicketRequestPost();
            RequestFingerPrintPost();
            Dispose();
        }

        private void RequestVacationPost()
        {
            try
            {
                List<VacationRequest> list;
                // Selects requests the department approved but HR has not decided, that are not
                // canceled and were added within the last two months. The inner join to
                // SecurityUser drops any request whose AddBy has no matching user. isnull turns a
                // null Comment into an empty string, so the Replace call in the mapping never
                // receives null.
                string RequestQuery = @"SELECT VacationRequestId, EmployeeId, VacationTypeId, FromDate, ToDate, DaysCount, isnull(Comment,'') Comment , AddBy, AddDate, DepartmentApproval, HRApproval, HRApprovalUserId, HRApprovalDate, HRApprovalComment, MainType, Status, CalcelLink, CancelRequestNumber, CurrentBalance, NewBalance, FromDateHijri, ToDateHijri, AddDateHijri, HRApprovalDateHijri, ReplacementEmployeeCode, RequesStatus, TrackCode, StepNumber, SalaryAdvanceRequired, AirTicketRequired, Canceled,UnitNumber,ShowVacationTime,MissionPlaceCode,PYear,Period,EffectDaysCount,SecurityUser.UserName as AddByUserName FROM dbo.WF_VacationRequest inner join SecurityUser on SecurityUser.SecurityUserCode=WF_VacationRequest.AddBy  where  DepartmentApproval=1 and (HRApproval=0 or HRApproval is null)  and(Canceled=0 or Canceled is null) and AddDate >DATEADD(month,-2,getdate())   ";
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    list = db.Query<VacationRequest>(RequestQuery, buffered: true).ToList();
                }
                // Serial starts as the workflow VacationRequestId and is replaced later by
                // addVacation. DaysCount takes EffectDaysCount, AddBy becomes the user name and
                // AddDate keeps only its date part. Cancel requests (MainType 1) get a fixed
                // comment, while other comments have apostrophes swapped for backticks.
                var newList = list.Select(s => new DAL.TransferData.VacationRequest
                {
                    Serial = s.VacationRequestId,
                    EmployeeCode = s.EmployeeId,
                    VacationCode = s.VacationTypeId,
                    FromDate = s.FromDate,
                    ToDate = s.ToDate,
                    DaysCount = s.EffectDaysCount,
                    MainType = s.MainType,
                    Status = s.Status,
                    CalcelLink = s.CalcelLink,
                    CancelRequestNumber = s.CancelRequestNumber == null ? (double?)null : (double)s.CancelRequestNumber,
                    CurrentBalance = s.CurrentBalance,
                    NewBalance = s.NewBalance,
                    FromDateHijri = s.FromDateHijri,
                    ToDateHijri = s.ToDateHijri,
                    Approved1 = s.DepartmentApproval,
                    Approved2 = s.HRApproval,
                    Approved2Comment = s.HRApprovalComment,
                    Approved2Date = s.HRApprovalDate,
                    Approved2DateHijri = s.HRApprovalDateHijri,
                    ReplacementEmployeeCode = s.ReplacementEmployeeCode,
                    RequesStatus = s.RequesStatus,
                    TrackCode = s.TrackCode,
                    StepNumber = s.StepNumber,
                    SalaryAdvanceRequired = ConvertBoolToInt(s.SalaryAdvanceRequired),
                    AirTicketRequired = ConvertBoolToInt(s.AirTicketRequired),
                    Canceled = s.Canceled,
                    UnitNumber = s.UnitNumber,
                    Comment = s.MainType == 1 ? "Cancel Request" : s.Comment.Replace("'", "`"),
                    ShowVacationTime = s.ShowVacationTime,
                    MissionPlaceCode = s.MissionPlaceCode,
                    Period = (byte?)s.Period,
                    PYear = s.PYear,
                    AddDate = s.AddDate.Date,
                    AddBy = s.AddByUserName,
                    WebLinkSerial = (double)s.VacationRequestId
                }).ToList();
                // Both are declared outside the loop and passed by ref, so the last unit number
                // whose signatures were copied and the last save count carry from one request to
                // the next.
                double UnitNo = 0;
                int RowEffect = 0;
                foreach (DAL.TransferData.VacationRequest item in newList)
                {
                    // An error in one request is logged here and the loop moves on to the next
                    // request.
                    try
                    {

                        int serialFound = 0;

                        using (IDbConnection db = new SqlConnection(SourceConnection))
                        {
                            // Saved before addVacation runs, because addVacation overwrites
                            // item.Serial with a new source serial, and the IsSynced update below
                            // needs the original workflow id.
                            var serial = item.Serial;
                            // A null ShowVacationTime makes this cast throw, and the per-request
                            // catch logs it.
                            if ((bool)item.ShowVacationTime)
                            {
                                int? year;
                                byte? period;

                                // Finds the period before the request's own. Period 1 of year Y
                                // gives year Y-1, period 12. Period 5 of year Y gives year Y,
                                // period 4.
                                if (item.Period == 1)
                                {
                                    year = item.PYear - 1;
                                    period = 12;
                                }
                                else
                                {
                                    year = item.PYear;
                                    period = (byte?)(item.Period - 1);
                                }
                                // Only whether any Closing row comes back matters here, not its
                                // contents. The allowance transaction is added only when that
                                // previous period has a Closing row.
                                var IsItClosing = db.Query<bool>("select * from  Closing  where PYear = @year and Period=@Period", new { year = year, Period=period }, buffered: true).Any();
                                if (IsItClosing)
                                {
                                    AddMissionAmountToTransaction(item, db);
                                }
                            }
                            // Counts source rows with the same dates, employee and unit. A count
                            // of 0 makes addVacation insert a new request, and any other count
                            // sends it down the cancellation path.
                            serialFound = db.Query<int>("SELECT  Serial from dbo.VacationRequest where FromDate=@FromDate and ToDate=@ToDate and EmployeeCode=@EmployeeCode and   UnitNumber=@UnitNumber ",
                                new { FromDate = item.FromDate, ToDate = item.ToDate, EmployeeCode = item.EmployeeCode, UnitNumber = item.UnitNumber }, buffered: true).Count();

                            addVacation(ref UnitNo, ref RowEffect, item, serialFound, db);
                            // The workflow request is flagged only when RowEffect is positive, and
                            // the flag uses the original workflow id.
                            if (RowEffect > 0)
                            {
                                using (IDbConnection db1 = new SqlConnection(DestinationConnection))
                                {
                                    string UpdateQuery = @"update  WF_VacationRequest set  IsSynced =1 where   VacationRequestId=@VacationRequestId";
                                    db1.Execute(UpdateQuery, new { VacationRequestId = serial });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CreateErrorFileAndWritErro(ex, " In RequestVacationPostList on Time:  ");
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequestVacationPost on Time:  ");
            }
        }

        /// <summary>
        /// New requests get the next source serial plus approval details and signatures from the
        /// workflow. Requests that already exist are handled only as cancellations.
        /// </summary>
        private void addVacation(ref double unitNo, ref int rowEffect, DAL.TransferData.VacationRequest item, int serialFound, IDbConnection db)
        {
            _sourceEntities = new DAL.TransferData.SourceEntities(SourceConnection);
            item.MDT = DateTime.Now;
            if (serialFound == 0)
            {
                using (IDbConnection db1 = new SqlConnection(DestinationConnection))
                {
                    // Reads the signatures of every workflow request with this UnitNumber, ordered
                    // by step, and keeps the last one (the highest step) as the first-approval
                    // user, comment and date. With no signatures lastSignature is null, and the
                    // next line throws into the caller's catch.
                    DAL.TransferData.VacationsRequestsSignatures lastSignature = db1.Query<DAL.TransferData.VacationsRequestsSignatures>("SELECT VacationRequestId as LinkSerial,StepNumber as SignerNumber,SecurityUser.UserName as UserName,SecurityUser.Name as UserFullName,SecurityUser.Arabic_Name as UserArabic_Name,Approved,SignatureDate as SignDate,SignatureTime as SignTime,SignatureComment as SignComment,Turn,SignatureDateHijri as SignDatehijri FROM dbo.WF_VacationRequestSignature left join SecurityUser on SecurityUser.SecurityUserCode=WF_VacationRequestSignature.UserId "
                        + " where  VacationRequestId in (select VacationRequestId from WF_VacationRequest where UnitNumber=@UnitNumber ) order by StepNumber "
                        , new { UnitNumber = item.UnitNumber }, buffered: true).LastOrDefault();
                    item.Approved1UserFullName = lastSignature.UserFullName;
                    item.Approved1Comment = lastSignature.SignComment;
                    item.Approved1Date = lastSignature.SignDate;
                }
                // The next serial is the current maximum plus one. For example, a maximum of 250
                // gives 251, and an empty table gives 1 through isnull.
                double serial = db.Query<double>("SELECT  isnull(Max(Serial),0) from dbo.VacationRequest ",
                            buffered: true).FirstOrDefault();
                serial = serial + 1;
                item.Serial = serial;
                _sourceEntities.VacationRequest.Add(item);
                // rowEffect now holds the number of rows saved for the request itself.
                rowEffect = _sourceEntities.SaveChanges();
                // Errors while copying signatures are swallowed by the empty catch below, and the
                // request row saved above stays.
                try
                {
                    // Signatures are copied once per unit number, so when consecutive requests
                    // share a unit, only the first of them gets the copies.
                    if (item.UnitNumber != unitNo)
                    {
                        unitNo = item.UnitNumber.Value;
                        using (IDbConnection db1 = new SqlConnection(DestinationConnection))
                        {
                            List<DAL.TransferData.VacationsRequestsSignatures> list1 = db1.Query<DAL.TransferData.VacationsRequestsSignatures>("SELECT VacationRequestId as LinkSerial,StepNumber as SignerNumber,SecurityUser.UserName as UserName,SecurityUser.Name as UserFullName,SecurityUser.Arabic_Name as UserArabic_Name,Approved,SignatureDate as SignDate,SignatureTime as SignTime,SignatureComment as SignComment,Turn,SignatureDateHijri as SignDatehijri FROM dbo.WF_VacationRequestSignature left join SecurityUser on SecurityUser.SecurityUserCode=WF_VacationRequestSignature.UserId "
                       + " where  VacationRequestId in (select VacationRequestId from WF_VacationRequest where UnitNumber=@UnitNumber ) "
                       , new { UnitNumber = item.UnitNumber }, buffered: true).ToList();
                            foreach (var itemSginer in list1)
                            {
                                // Each signature is re-pointed at the new source serial, cast to
                                // int.
                                itemSginer.LinkSerial = (int)item.Serial;
                                // A signature is added only if no saved signature already links to
                                // that serial. Rows added earlier in this loop are not saved yet,
                                // so all of them pass this check.
                                int serialFoundSigner = db.Query<int>("SELECT  SerialAuto from dbo.VacationsRequestsSignatures where LinkSerial=@LinkSerial ",
                               new { LinkSerial = itemSginer.LinkSerial }, buffered: true).Count();
                                if (serialFoundSigner == 0)
                                {
                                    _sourceEntities.VacationsRequestsSignatures.Add(itemSginer);
                                }
                            }
                        }
                    }
                    // This second save overwrites rowEffect with the count of signature rows
                    // alone. It is 0 when the unit was the last one copied or has no signatures.
                    rowEffect = _sourceEntities.SaveChanges();

                }
                catch (Exception)
                {
                }
            }
            else
            {

                // When a matching row already exists, the item is processed only if it carries a
                // positive CancelRequestNumber. Otherwise nothing is written, and rowEffect keeps
                // its earlier value.
                if (item.CancelRequestNumber > 0)
                {
                    // Keeps the workflow cancel number before CancelRequestNumber is replaced
                    // below. The transaction delete matches this value against WebLinkSerial.
                    double? unitNumber = item.CancelRequestNumber;
                    int CancelFound = db.Query<int>("SELECT  Serial from dbo.VacationRequest where FromDate=@FromDate and ToDate=@ToDate and EmployeeCode=@EmployeeCode  and   UnitNumber=@UnitNumber ",
                                new { FromDate = item.FromDate, ToDate = item.ToDate, EmployeeCode = item.EmployeeCode, UnitNumber = item.UnitNumber }, buffered: true)
                                .Count();
                    if (CancelFound == 0)
                    {
                        double serial = db.Query<double>("SELECT  isnull(Max(Serial),0) from dbo.VacationRequest ",
                              buffered: true).FirstOrDefault();
                        serial = serial + 1;
                        item.Serial = serial;
                        // Finds the source request being cancelled by dates and employee alone,
                        // ignoring the unit. FirstOrDefault gives 0 when no such request exists,
                        // and the check below then stops the cancellation.
                        int bounusSerial = db.Query<int>("SELECT  Serial from dbo.VacationRequest where FromDate=@FromDate and ToDate=@ToDate and EmployeeCode=@EmployeeCode  "
                            , new { FromDate = item.FromDate, ToDate = item.ToDate, EmployeeCode = item.EmployeeCode }, buffered: true).FirstOrDefault();
                        item.CancelRequestNumber = bounusSerial;
                        if (item.CancelRequestNumber > 0)
                        {
                            if ((bool)item.ShowVacationTime)
                            {
                                int bandCode;
                                using (IDbConnection db1 = new SqlConnection(DestinationConnection))
                                {
                                    // Band 0 is used when the mission place is missing or has no
                                    // BandCode.
                                    bandCode = db1.Query<int>("SELECT  isnull(BandCode,0) from dbo.WF_MissionPlace where [MissionPlaceCode]=@MissionPlaceCode"
                                    , new { MissionPlaceCode = item.MissionPlaceCode }, buffered: true).FirstOrDefault();
                                }
                                // Deletes the rows AddMissionAmountToTransaction writes to
                                // dbo.Transactions, matched by its AddBy marker, the band and
                                // WebLinkSerial. WebTransactions rows are not touched here.
                                string RequestQuery = @"Delete from dbo.Transactions where EmployeeCode=@EmployeeCode and WebLinkSerial=@WebLinkSerial and AddBy='Web VacationRequest'  and  BandCode=@BandCode ";
                                var excuteRow = db.Query<int>(RequestQuery, new { EmployeeCode = item.EmployeeCode, WebLinkSerial = unitNumber, BandCode = bandCode }, buffered: true);
                            }

                            // The cancellation is stored as a new request row under the new
                            // serial.
                            item.Comment = "Cancelation";
                            _sourceEntities.VacationRequest.Add(item);
                            // Points the cancelled request at its cancellation. For example,
                            // cancelling source request 40 with new serial 251 sets CalcelLink to
                            // 251 on row 40.
                            string RequestQuery1 = @"update dbo.VacationRequest  set CalcelLink=@CalcelLink where EmployeeCode=@EmployeeCode and Serial=@Serial ";
                            var excuteRow1 = db.Query<int>(RequestQuery1, new { CalcelLink = serial, EmployeeCode = item.EmployeeCode, Serial = item.CancelRequestNumber }, buffered: true);
                            if (item.UnitNumber != unitNo)
                            {
                                unitNo = item.UnitNumber.Value;
                                using (IDbConnection db1 = new SqlConnection(DestinationConnection))
                                {
                                    List<DAL.TransferData.VacationsRequestsSignatures> list1 = db1.Query<DAL.TransferData.VacationsRequestsSignatures>("SELECT VacationRequestId as LinkSerial,StepNumber as SignerNumber,SecurityUser.UserName as UserName,SecurityUser.Name as UserFullName,SecurityUser.Arabic_Name as UserArabic_Name,Approved,SignatureDate as SignDate,SignatureTime as SignTime,SignatureComment as SignComment,Turn,SignatureDateHijri as SignDatehijri FROM dbo.WF_VacationRequestSignature left join SecurityUser on SecurityUser.SecurityUserCode=WF_VacationRequestSignature.UserId "
                               + " where  VacationRequestId in (select VacationRequestId from WF_VacationRequest where UnitNumber=@UnitNumber ) "
                               , new { UnitNumber = item.UnitNumber }, buffered: true).ToList();
                                    foreach (var itemSginer in list1)
                                    {
                                        itemSginer.LinkSerial = (int)item.Serial;
                                        int serialFoundSigner = db.Query<int>("SELECT  SerialAuto from dbo.VacationsRequestsSignatures where LinkSerial=@LinkSerial ",
                                       new { LinkSerial = itemSginer.LinkSerial }, buffered: true).Count();
                                        if (serialFoundSigner == 0)
                                        {
                                            _sourceEntities.VacationsRequestsSignatures.Add(itemSginer);
                                        }
                                    }
                                }
                            }
                            // One save writes the cancellation row and any new signatures, so
                            // rowEffect counts both.
                            rowEffect = _sourceEntities.SaveChanges();
                        }
                    }
                }
            }
            // Disposal is reached only when nothing above threw.
            _sourceEntities.Dispose();
        }
    
        /// <summary>
        /// This method include calultion bonus in transactions per month by amount table and level from organzatinal
        /// </summary>
        /// <param name="item"></param>
        /// <param name="db"></param>
        private void AddMissionAmountToTransaction(DAL.TransferData.VacationRequest  item, IDbConnection db)
        {
            // Builds one allowance transaction from workflow lookups and inserts it into source
            // WebTransactions or Transactions, unless a matching row already exists.
            Transactions transactions = new Transactions();
            using (IDbConnection db1 = new SqlConnection(DestinationConnection))
            {
                // The band, the employee's level and the amount all come from the workflow
                // database. A missing mission place, employee or place-level pair gives 0 through
                // FirstOrDefault, and a missing level then looks up level 0.
                transactions.BandCode = db1.Query<int>("SELECT  isnull(BandCode,0) from dbo.WF_MissionPlace where [MissionPlaceCode]=@MissionPlaceCode"
                  , new { MissionPlaceCode = item.MissionPlaceCode }, buffered: true).FirstOrDefault();
                int level = db1.Query<int>("SELECT  [LevelCode] from dbo.Employees where [EmployeeCode]=@EmployeeCode"
                 , new { item.EmployeeCode }, buffered: true).FirstOrDefault();
                transactions.Amount = db1.Query<int>("SELECT  [Amount] from dbo.WF_MissionPlaceLevel where [MissionPlaceCode]=@MissionPlaceCode and [LevelCode]=@LevelCode"
                , new { item.MissionPlaceCode, LevelCode = level }, buffered: true).FirstOrDefault();

            }

            var serial = 0;
            // IsWebTransaction chooses the target table for both the serial and the insert. The
            // serial is that table's maximum plus one, so a maximum of 900 gives 901.
            if (IsWebTransaction)
            {
               serial = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.WebTransactions ",
                  buffered: true).FirstOrDefault();
            }
            else
            {
                serial = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.Transactions ",
                  buffered: true).FirstOrDefault();
            }
            transactions.Serial = serial + 1;
 
            transactions.PYear = item.PYear;
            transactions.Period = item.Period;
            // AddDate.Value is read without a null check. RequestVacationPost fills AddDate with a
            // date during mapping.
            transactions.TransactionDate = item.AddDate.Value.Date;
            transactions.EmployeeCode = (int)item.EmployeeCode;
            // CalculateType and PayWay are fixed at 10, and LinkSerial is fixed at 0, for every
            // mission transaction.
            transactions.CalculateType = 10;
            transactions.PayWay = 10;
            transactions.LinkSerial = 0;
            // When called from RequestVacationPost, item.Serial still holds the workflow
            // VacationRequestId, because addVacation has not yet replaced it. The cancellation
            // delete in addVacation compares WebLinkSerial with this value.
            transactions.WebLinkSerial = item.Serial;
            transactions.Comment = "This Amount For :"+item.AddDate.ToString();
            // The cancellation path in addVacation matches this marker when it deletes these rows.
            transactions.AddBy = "Web VacationRequest";
            transactions.MDT = DateTime.Now;

            if (IsWebTransaction)
            {
                // A row with the same WebLinkSerial, date, employee and band means the transaction
                // was written on an earlier run. Nothing is inserted then, so repeated runs do not
                // add the amount twice.
                var IsFound = db.Query<int>("SELECT  Serial from dbo.WebTransactions  where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode",
              new { requestId = transactions.WebLinkSerial, TransactionDate = transactions.TransactionDate, EmployeeCode = item.EmployeeCode, BandCode = transactions.BandCode }, buffered: true).Count();
                if (IsFound == 0)
                {
                    // Also writes SpecialCostCenter and CalculateNumber from the object, which
                    // this method does not set, plus a fixed LinkType of 165.
                    string RequestQuery1 = @"INSERT INTO dbo.WebTransactions
            (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,165)";
                    db.Execute(RequestQuery1, transactions);
                }
            }
            else
            {
                // Same duplicate check as the web branch, run against dbo.Transactions.
                var IsFound = db.Query<int>("SELECT  Serial from dbo.Transactions where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode",
              new { requestId = transactions.WebLinkSerial, TransactionDate = item.AddDate.Value.Date, EmployeeCode = item.EmployeeCode, BandCode = transactions.BandCode }, buffered: true).Count();
                if (IsFound == 0)
                {
                    // The plain Transactions insert has no SpecialCostCenter, CalculateNumber or
                    // LinkType columns.
                    string RequestQuery1 = @"INSERT INTO dbo.Transactions
           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial)";
                    db.Execute(RequestQuery1, transactions);
                }
            }
            
        }
    
    }
}
