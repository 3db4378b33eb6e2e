/*
 * Copies workflow requests from the database behind DestinationConnection into the tables behind
 * SourceConnection. Time permissions go to TimePermissions, and overtime requests go to
 * OverTimeRequests, one row per requested day. Finally approved overtime becomes Transactions or
 * WebTransactions rows and VacationSpecialBalance rows. Each method first reads its whole
 * candidate list on one connection, then writes row by row on a second connection. Serials are
 * taken as the current maximum plus one just before each insert. Failures are logged through
 * CreateErrorFileAndWritErro, per row inside the loops and once per method in the outer catch.
 */
using BLL.TransferData.WorkFlow;
using Dapper;
using DAL.DestinationTransfer;
using Models.Admin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Moves department-approved, open and uncancelled permission requests from the last two
        /// months into TimePermissions, inserting only those whose request id is not yet present as
        /// a WebLinkSerial.
        /// </summary>
        private void RequestPermissionPost()
        {
            // The outer catch covers the read phase and connection failures. An exception here
            // ends the whole run, and nothing after it is written.
            try
            {
                // Raw workflow rows as read from WF_PermissionRequest.
                List<WF_PermissionRequest> lstPermissionRequest;
                // The same rows reshaped into the TimePermissions model that the insert statement
                // binds its parameters from.
                List<TimePermissions> lstPermissionRequestFinal;
                // Reading is finished inside this block, before the source connection is opened,
                // so the two connections are never held at once.
                using (IDbConnection cn = new SqlConnection( DestinationConnection))
                {  if(!PermissionNeedApprove) {
                            // Without the approval setting, HR approval is ignored, so HR-approved
                            // requests are read as well. Reason is wrapped in isnull so that the
                            // Replace call below never sees null from this column. The two-month
                            // window uses the database server's clock through getdate().
                            lstPermissionRequest = cn.Query<WF_PermissionRequest>(@"SELECT  PermissionRequestId ,EmployeeId ,AddBy ,AddDate ,DepartmentApproval ,HRApproval ,HRApprovalUserId ,HRApprovalDate ,HRApprovalComment ,MainType ,Status ,CancelRequestNumber ,AddDateHijri ,HRApprovalDateHijri ,TrackCode ,isnull(Reason,'') Reason ,PermissionsDate ,TimeFrom ,TimeTo ,TotalMinutes ,TotalMinutesActual ,LastChangeBy ,ChangeDate ,ComeLateOrOutEarly ,TimePermissionCode ,Closed ,EquivalentDate ,CurrentBalance ,NewBalance ,PermissionsDateHijri ,PYear ,Period,InsteadTimeSignCode,PartShiftNo FROM dbo.WF_PermissionRequest  where DepartmentApproval=1  and  (Closed is null or Closed=0) and (CancelRequestNumber is null or CancelRequestNumber=0) and PermissionsDate >DATEADD(month,-2,getdate())").ToList();
                        }
                        else
                        {
                            // With approval required, only requests still waiting for HR are read,
                            // meaning HRApproval is 0 or null. Other filters match the branch
                            // above.
                            lstPermissionRequest = cn.Query<WF_PermissionRequest>(@"SELECT  PermissionRequestId ,EmployeeId ,AddBy ,AddDate ,DepartmentApproval ,HRApproval ,HRApprovalUserId ,HRApprovalDate ,HRApprovalComment ,MainType ,Status ,CancelRequestNumber ,AddDateHijri ,HRApprovalDateHijri ,TrackCode ,isnull(Reason,'') Reason ,PermissionsDate ,TimeFrom ,TimeTo ,TotalMinutes ,TotalMinutesActual ,LastChangeBy ,ChangeDate ,ComeLateOrOutEarly ,TimePermissionCode ,Closed ,EquivalentDate ,CurrentBalance ,NewBalance ,PermissionsDateHijri ,PYear ,Period,InsteadTimeSignCode,PartShiftNo FROM dbo.WF_PermissionRequest  where DepartmentApproval=1 and (HRApproval=0 or HRApproval is null) and  (Closed is null or Closed=0) and (CancelRequestNumber is null or CancelRequestNumber=0) and PermissionsDate >DATEADD(month,-2,getdate()) ").ToList();
                        }
                        // TimeFrom and TimeTo keep only their first five characters, so a value
                        // printing as 08:30:00 becomes 08:30. Single quotes in Reason become
                        // backticks. WebLinkSerial carries the workflow request id, which the
                        // existence checks below use to find rows already transferred.
                        lstPermissionRequestFinal = lstPermissionRequest.Select(s => new TimePermissions
                        {
                            WebLinkSerial = (int)s.PermissionRequestId,
                            EmployeeCode = s.EmployeeId,
                            PermissionsDate = s.PermissionsDate,
                            TimeFrom = s.TimeFrom.ToString().Substring(0, 5),
                            TimeTo = s.TimeTo.ToString().Substring(0, 5),
                            TotalMinutes = s.TotalMinutes,
                            MainType = s.MainType,
                            Status = s.Status,
                            TotalMinutesActual = s.TotalMinutesActual,
                            CurrentBalance = s.CurrentBalance,
                            NewBalance=s.NewBalance,
                            PermissionsDateHijri =s.PermissionsDateHijri,
                            Approved1=s.DepartmentApproval,
                            Approved2=s.HRApproval,
                            Approved2Comment=s.HRApprovalComment,
                            Approved2Date=s.HRApprovalDate,
                            Closed=s.Closed,
                            ComeLateOrOutEarly=s.ComeLateOrOutEarly,
                            TimePermissionCode=s.TimePermissionCode,
                            Period=s.Period,
                            PYear=s.PYear,
                            ChangeDate=s.ChangeDate,
                            AddDate=s.AddDate,
                            Reason=s.Reason.Replace("'","`"),
                            InsteadOfTimeSignCode=(byte?)s.InsteadTimeSignCode,
                            PartCode=s.PartShiftNo
                        }).ToList();
                }

                // Each row is checked and inserted on its own. One bad row is logged and skipped
                // without stopping the rest.
                using (IDbConnection cn = new SqlConnection(SourceConnection))
                {
                    // Each item gets its MySerial, MDT and, when approval is off, its Approved2
                    // fields set here, just before its own insert.
                    foreach (var item in lstPermissionRequestFinal)
                    {
                        // This per-row catch lets the loop go on to the next request after a
                        // failed query or insert.
                        try
                        {
                            // This counts existing rows for the request whose Approved2 is not 2.
                            // In SQL a null Approved2 also fails this test, so such rows are
                            // counted only by the second query below.
                            int IsFoundWebLink = cn.Query<int>($"SELECT  MySerial from dbo.TimePermissions where WebLinkSerial=@WebLinkSerial  and Approved2!=2", new { item.WebLinkSerial }).Count();
                            if (IsFoundWebLink > 0)
                            {
                                // The request already has a transferred row, so it is left
                                // untouched.
                                continue;
                            }
                            else {
                                // This second count includes every row with the WebLinkSerial. The
                                // insert below therefore runs only when no row at all exists for
                                // the request, for example when only Approved2=2 rows exist it is
                                // still skipped.
                                int IsRecordFound = cn.Query<int>($"SELECT  MySerial from dbo.TimePermissions where WebLinkSerial=@WebLinkSerial ", new { item.WebLinkSerial }).Count();
                                if(IsRecordFound==0) {

                                    // With approval switched off, the request is stamped as HR
                                    // approved with today's UTC date and a fixed comment, so the
                                    // source side sees it as final.
                                    if(!PermissionNeedApprove)
                                    {
                                        item.Approved2=1;
                                        item.Approved2Comment="Permission dont need to approve";
                                        item.Approved2Date=DateTime.UtcNow.Date;
                                    }
                                    // The next serial is the table maximum plus one, and an empty
                                    // table yields 0, so the first row gets 1. For example, a
                                    // maximum of 41 gives 42. The value is read again for every
                                    // insert, so rows inserted earlier in this loop are counted.
                                    int LastSerial = cn.Query<int>($"SELECT  isnull(Max(MySerial),0) from dbo.TimePermissions ").FirstOrDefault();                                  
                                    item.MySerial = LastSerial + 1;
                                    // MDT records local server time, while Approved2Date above
                                    // uses the UTC date.
                                    item.MDT = DateTime.Now;

                                    // Dapper binds each @name to the property of the same name on
                                    // item, so a renamed model property has to be renamed here
                                    // too.
                                    string InsertSQL = $@"INSERT INTO dbo.TimePermissions           (MySerial ,EmployeeCode ,Reason ,PermissionsDate ,TimeFrom ,TimeTo ,TotalMinutes ,TotalMinutesActual ,AddDate  ,ChangeDate ,MainType ,ComeLateOrOutEarly ,TimePermissionCode ,Closed ,EquivalentDate ,Approved1 ,Approved1Date ,Approved1Comment ,Approved2 ,Approved2Date ,Approved2Comment ,Status ,CurrentBalance ,NewBalance ,PermissionsDateHijri ,PYear ,Period,InsteadOfTimeSignCode,PartCode,MDT,WebLinkSerial) VALUES(@MySerial, @EmployeeCode, @Reason, @PermissionsDate, @TimeFrom, @TimeTo, @TotalMinutes, @TotalMinutesActual,  @AddDate,  @ChangeDate, @MainType, @ComeLateOrOutEarly, @TimePermissionCode, @Closed, @EquivalentDate, @Approved1,  @Approved1Date, @Approved1Comment, @Approved2,  @Approved2Date, @Approved2Comment, @Status, @CurrentBalance, @NewBalance, @PermissionsDateHijri, @PYear, @Period,@InsteadOfTimeSignCode,@PartCode,@MDT,@WebLinkSerial )";

                                    int Result = cn.Execute(InsertSQL, item);
                                }
                            }
                          
                        }
                        catch (Exception ex)
                        {
                            // Logs the failing row's exception and goes on to the next item.
                            CreateErrorFileAndWritErro(ex, " In RequestPermissionPost List on Time:  ");
                        }
                    }
                }

            }
            catch (Exception ex)
            { 
                // Reached for failures outside the per-row loop, such as the destination read or
                // opening either connection.
                CreateErrorFileAndWritErro(ex, " In RequestPermissionPost on Time:  ");
            }
        }

        /// <summary>
        /// Expands department-approved, open and uncancelled overtime requests into one
        /// OverTimeRequests row per calendar day. The WFOverTimeFinalRequired setting chooses
        /// whether the final minutes and cost columns or the plain ones are copied.
        /// </summary>
        private void RequestOverTimePost()
        {
            try
            {
                // CommonRepositry is built with both connection strings, and GetConfigValue
                // supplies the setting as a value for Convert.ToBoolean.
                CommonRepositry cr = new CommonRepositry(SourceConnection, DestinationConnection);
                bool WFOverTimeFinalRequired = Convert.ToBoolean(cr.GetConfigValue("WFOverTimeFinalRequired"));
                List<WF_OverTimeRequest> lstOverTimeRequest;
                // Both branches below append to this list, and the shared insert loop at the end
                // consumes it.
                List<OverTimeRequest> lstOverTimeRequestFinal=new List<OverTimeRequest>();

                // When the final figures are required, FinalMinutes, FinalMinutesAfterFactor and
                // FinalCost feed MinutesCount, MinutesCountAfterFactor and Cost.
                if (WFOverTimeFinalRequired)
                {
                    using (IDbConnection cn = new SqlConnection(DestinationConnection))
                    {

                        // Unlike the permission query, this one has no date window. Every open
                        // request with department approval and a null CancelRequestNumber is read
                        // on each run.
                        lstOverTimeRequest = cn.Query<WF_OverTimeRequest>(@"SELECT OverTimeRequestId,EmployeeId,RecordAddBy,RecordAddDate,DepartmentApproval,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestReason,RequestDate,FinalMinutes,RecordLastChangeBy,RecordChangeDate,Closed,RequestDateHijri,PYear,Period,MainType,TimeFrom,TimeTo,OvertimeTypeCode,FinalMinutesAfterFactor,FinalCost ,RequestDateTo FROM dbo.WF_OverTimeRequest  where  DepartmentApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null").ToList();
                    }
                    // This branch has no per-request catch, so an exception while expanding one
                    // request ends the whole method through the outer catch.
                    foreach (var item in lstOverTimeRequest)
                    {
                        // A single-day request with no RequestDateTo produces exactly one row.
                        double requestDuration = 1;
                        if (item.RequestDateTo.HasValue)
                        {
                            // The span counts both ends. For example, a request from day 1 to day
                            // 3 gives 2 + 1 = 3 rows, for days 1, 2 and 3. If RequestDateTo falls
                            // before RequestDate, the result is 0 or less and no row is produced.
                            requestDuration = (item.RequestDateTo.Value - item.RequestDate).TotalDays + 1;
                        }
                        // The comparison is against a double, so a span with a time-of-day part,
                        // such as 2.5 + 1 = 3.5, runs i from 0 to 3 and yields four rows.
                        for (int i = 0; i < requestDuration; i++)
                        {
                            // Approved2 always starts at 0 for the inserted row. Serial here is
                            // only provisional, because the insert loop replaces it with the table
                            // maximum plus one.
                            var item1 = new OverTimeRequest
                            {
                                Serial =(int)item.OverTimeRequestId + i,
                                EmployeeCode = item.EmployeeId,
                                RequestDate = item.RequestDate.AddDays(i),
                                RequestDateHijri = item.RequestDateHijri,
                                RequestReason = !string.IsNullOrEmpty(item.RequestReason) ? item.RequestReason.Replace("'", "`") : String.Empty,
                                MinutesCount = item.FinalMinutes,
                                RequesStatus=item.RequesStatus==null?null:(int?)item.RequesStatus,
                                Approved1 = item.DepartmentApproval,
                                Approved2 = 0,
                                Approved2Comment=item.HRApprovalComment,
                                Approved2Date=item.HRApprovalDate,
                                RecordChangeDate=item.RecordChangeDate,
                                RecordAddDate =item.RecordAddDate==null? null:(DateTime?)item.RecordAddDate,
                                TimeFrom=item.TimeFrom.HasValue ? item.TimeFrom.ToString().Substring(0,5) : String.Empty,
                                TimeTo= item.TimeTo.HasValue ? item.TimeTo.ToString().Substring(0,5) : String.Empty,
                                OvertimeTypeCode=item.OvertimeTypeCode,
                                MinutesCountAfterFactor=item.FinalMinutesAfterFactor,
                                Cost=item.FinalCost,
                                MDT=DateTime.Now                             
                               
                            };
                            // Rows for all days of one request are added before the next request
                            // is handled.
                            lstOverTimeRequestFinal.Add(item1);
                        }
                    }
                }
                else
                {
                    // Without the final requirement, the plain MinutesCount,
                    // MinutesCountAfterFactor and Cost columns are read instead of the Final ones.
                    using (IDbConnection cn = new SqlConnection(DestinationConnection))
                    {

                        lstOverTimeRequest = cn.Query<WF_OverTimeRequest>(@"SELECT OverTimeRequestId,RequestDateTo,EmployeeId,RecordAddBy,RecordAddDate,DepartmentApproval,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestReason,RequestDate,MinutesCount,RecordLastChangeBy,RecordChangeDate,Closed,RequestDateHijri,PYear,Period,MainType,TimeFrom,TimeTo,OvertimeTypeCode,MinutesCountAfterFactor,Cost  FROM dbo.WF_OverTimeRequest  where  DepartmentApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null").ToList();
                    }
                    foreach (var item in lstOverTimeRequest)
                    {
                        // Here a failure while expanding one request is logged and the loop moves
                        // on to the next request.
                        try
                        {
                            double requestDuration = 1;
                            if (item.RequestDateTo.HasValue)
                            {
                                // The same inclusive day count is used as in the branch above, so
                                // a one-day request with RequestDateTo equal to RequestDate also
                                // gives one row.
                                requestDuration = (item.RequestDateTo.Value - item.RequestDate).TotalDays + 1;
                            }
                            for (int i = 0; i < requestDuration; i++)
                            {
                                // This mapping matches the one above apart from the three minute
                                // and cost sources.
                                var item1 = new OverTimeRequest
                                {
                                    Serial =(int)item.OverTimeRequestId+i,
                                    EmployeeCode = item.EmployeeId,
                                    RequestDate = item.RequestDate.AddDays(i),
                                    RequestDateHijri = item.RequestDateHijri,
                                    RequestReason = !string.IsNullOrEmpty(item.RequestReason) ? item.RequestReason.Replace("'", "`") : String.Empty,
                                    MinutesCount = item.MinutesCount,
                                    RequesStatus= item.RequesStatus == null ? null : (int?)item.RequesStatus,
                                    Approved1 = item.DepartmentApproval,
                                    Approved2 =0,
                                    Approved2Comment = item.HRApprovalComment,
                                    Approved2Date=item.HRApprovalDate,
                                    RecordChangeDate=item.RecordChangeDate,
                                    RecordAddDate= item.RecordAddDate == null ? null : (DateTime?)item.RecordAddDate,
                                    TimeFrom = item.TimeFrom.HasValue ? item.TimeFrom.ToString().Substring(0, 5) : String.Empty,
                                    TimeTo = item.TimeTo.HasValue ? item.TimeTo.ToString().Substring(0, 5) : String.Empty,
                                    OvertimeTypeCode = item.OvertimeTypeCode,
                                    MinutesCountAfterFactor = item.MinutesCountAfterFactor,
                                    Cost = item.Cost,
                                    MDT = DateTime.Now
                                    

                                };
                                // The day's row is queued for the shared insert loop below.
                                lstOverTimeRequestFinal.Add(item1);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In AddRequestOverTimePostList on Time:  ");
                        }
                    }
                }
                // This runs for both branches and writes the expanded rows one at a time.
                using (IDbConnection CN = new SqlConnection(SourceConnection))
                {
                    foreach (var item in lstOverTimeRequestFinal)
                    {
                        try
                        {

                            // The maximum is read before the duplicate check, so Serial is
                            // overwritten even for rows that end up skipped.
                            int LastSerial = CN.Query<int>($"SELECT  isnull(Max(Serial),0) from dbo.OverTimeRequests ").FirstOrDefault();

                            // For example, a maximum of 0 on an empty table gives Serial 1.
                            item.Serial = LastSerial+1;
                            // Duplicates are found by employee and request date, not by request
                            // id. A second request for the same employee and day is therefore not
                            // inserted.
                            int IsRecordFound = CN.Query<int>($"SELECT  Serial from dbo.OverTimeRequests where RequestDate=@RequestDate and EmployeeCode=@EmployeeCode", new { item.RequestDate, item.EmployeeCode }).Count();
                            if (IsRecordFound == 0)
                            {
                                // Parameters without a matching property on item, such as the step
                                // or approver names, are bound by Dapper from the model's values
                                // when present. The statement relies on every @name existing on
                                // OverTimeRequest.
                                string InsertSQL = $@"INSERT INTO dbo.OverTimeRequests           (Serial,EmployeeCode,RequestDate,RequestDateHijri,RequestReason,MinutesCount,RequesStatus,StepNumber,TrackCode,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,AddDateHijri,Approved1,Approved1UserFullName,Approved1Date,Approved1DateHijri,Approved1Comment,Approved2,Approved2UserFullName,Approved2Date,Approved2DateHijri,Approved2Comment,TimeFrom,TimeTo,OvertimeTypeCode,MinutesCountAfterFactor,Cost,MDT) VALUES(@Serial,@EmployeeCode,@RequestDate,@RequestDateHijri,@RequestReason,@MinutesCount,@RequesStatus,@StepNumber,@TrackCode,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,@AddDateHijri,@Approved1,@Approved1UserFullName,@Approved1Date,@Approved1DateHijri,@Approved1Comment,@Approved2,@Approved2UserFullName,@Approved2Date,@Approved2DateHijri,@Approved2Comment,@TimeFrom,@TimeTo,@OvertimeTypeCode,@MinutesCountAfterFactor,@Cost,@MDT)";

                                // Only rows whose employee and day are not yet present reach this
                                // insert.
                                int Result = CN.Execute(InsertSQL, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failing day's row and continues with the next one.
                            CreateErrorFileAndWritErro(ex, " In RequestOverTimePostList on Time:  ");
                        }
                    }
                }
                  
            }
            catch (Exception ex)
            {
                // Catches failures in reading the setting, querying the destination, or opening
                // the source connection.
                CreateErrorFileAndWritErro(ex, " In RequestOverTimePost on Time:  ");
            }
        }

        /// <summary>
        /// Turns finally approved overtime from the last two months into source-side transactions,
        /// vacation special balance rows, or both. The split depends on the overtime type and
        /// effect codes, and a vacation step follows when the related setting is on.
        /// </summary>
        private void RequestOverTimeFinalTransactionPost()
        {
            try
            {
                List<WF_OvertimeRequestFinal> lstOverTimeRequest;
                List<WF_OvertimeRequestFinal> lstOverTimeRequestFinal=new List<WF_OvertimeRequestFinal>();
                CommonRepositry cr = new CommonRepositry(SourceConnection, DestinationConnection);
                // This is the number of shift hours subtracted, as minutes, from effect-code-2
                // overtime before any transaction is written. For example, 8 gives 480 minutes.
                double WFOverTimeNumberShiftHours = Convert.ToDouble(cr.GetConfigValue("WFOverTimeNumberShiftHours"));
                bool WFOvertimeRelatedIsToVacation = Convert.ToBoolean(cr.GetConfigValue("WFOvertimeRelatedIsToVacation"));
                // This code is read here but not used in this method.
                int WFOvertimeRelatedToVacationCode = Convert.ToInt32(cr.GetConfigValue("WFOvertimeRelatedToVacationCode"));
                using (IDbConnection cn = new SqlConnection(DestinationConnection))
                {
                   
                    // The join keeps only the newest WF_OverTimeRequestFinalSignature row per
                    // request, picked as top 1 by descending id. Requests with no signature row
                    // are dropped by the inner join. Missing actual-minute values become 0, and
                    // the two-month cutoff uses the application's clock, passed as @CurrentDate.
                    lstOverTimeRequest=cn.Query<WF_OvertimeRequestFinal>(@"SELECT WF_OverTimeRequest.OverTimeRequestId,EmployeeId,RecordAddBy,RecordAddDate,DepartmentApproval,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestReason,RequestDate,FinalMinutes,RecordLastChangeBy,RecordChangeDate,Closed,RequestDateHijri,PYear,Period,MainType,TimeFrom,TimeTo,OvertimeTypeCode,FinalMinutesAfterFactor,FinalCost ,RequestDateTo,isnull( WF_OverTimeRequestFinalSignature.ActualMinutes,0) ActualMinutes,isnull(WF_OverTimeRequestFinalSignature.ActualMinutesEvening,0)ActualMinutesEvening ,isnull(WF_OverTimeRequestFinalSignature.ActualMinutesMorning,0)ActualMinutesMorning,CostCenter,OvertimeEffectCode,VacationDate,VacationCode,SecondVacationDate FROM dbo.WF_OverTimeRequest  inner join WF_OverTimeRequestFinalSignature on WF_OverTimeRequest.OverTimeRequestId=WF_OverTimeRequestFinalSignature.OverTimeRequestId and WF_OverTimeRequestFinalSignature.OverTimeRequestFinalSignatureId  in(select top 1 OverTimeRequestFinalSignatureId from WF_OverTimeRequestFinalSignature where OverTimeRequestId=  WF_OverTimeRequest.OverTimeRequestId  order by OverTimeRequestFinalSignatureId desc) where  FinalApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null and  RequestDate>=@CurrentDate  ",new {CurrentDate =DateTime.Now.AddMonths(-2)}).ToList();
                  
                }

                // One source connection serves every write for all items, including the helper
                // calls that receive it.
                using (IDbConnection CN = new SqlConnection(SourceConnection))
                {
                   
                    foreach (var item in lstOverTimeRequest)
                    {
                        try
                        {
                            // Two separate transaction objects exist so that the morning and
                            // evening entries of type 11 are filled independently.
                            Transactions objTransactions = new Transactions();
                            Transactions objTransactions1 = new Transactions();
                            VacationSpecialBalance objVacationSpecialBalance = new VacationSpecialBalance();
                            // The maximum serial is read once per item, from WebTransactions or
                            // Transactions according to IsWebTransaction. Both transactions of a
                            // type 11 split receive this same value.
                            int LastTRSerial = 0;
                                if (IsWebTransaction)
                                    LastTRSerial = CN.Query<int>($"SELECT  isnull(Max(Serial),0) from dbo.WebTransactions ").FirstOrDefault();
                                else
                                    LastTRSerial = CN.Query<int>($"SELECT  isnull(Max(Serial),0) from dbo.Transactions ").FirstOrDefault();
                            // Read once per item and passed to FillVacationSpecialBalance.
                            int LastVacationSpecialBalanceSerial = CN.Query<int>($"SELECT  isnull(Max(Serial),0) from dbo.VacationSpecialBalance ").FirstOrDefault();
                   
                            // Type codes 1, 2, 3, 8, 9 and 10 share this branch. Type 11 is
                            // handled below, and any other type only reaches the vacation step at
                            // the end.
                            if ((new int[] { 1,2,3,8,9,10}).Contains((int)item.OvertimeTypeCode))
                            {
                                double BalanceFactor = 0;
                                using (IDbConnection dn = new SqlConnection(DestinationConnection))
                                {
                                   
                                    // BalanceFactor comes from the destination's WF_OvertimeType.
                                    // A missing type row yields 0 through FirstOrDefault, and a
                                    // null factor yields 0 through isnull.
                                    BalanceFactor = dn.Query<double>("SELECT  isnull(BalanceFactor,0) from dbo.WF_OvertimeType where OvertimeTypeCode=@OvertimeTypeCode ", new { OvertimeTypeCode = (int)item.OvertimeTypeCode }).FirstOrDefault();
                                }
                                // Effect code 1 writes only a vacation special balance row. With a
                                // positive factor, the factored minutes replace the measured ones
                                // first.
                                if (item.OvertimeEffectCode==1)
                                {
                                    if (BalanceFactor > 0)
                                    {
                                        item.ActualMinutes = item.FinalMinutesAfterFactor;
                                    }
                                    FillVacationSpecialBalance(objVacationSpecialBalance, item, LastVacationSpecialBalanceSerial);
                                    AddVacationSpecialBalance(CN, objVacationSpecialBalance, item);                                      

                                }
                                else if(item.OvertimeEffectCode==2) {
                                    // Effect code 2 writes the balance row first, before
                                    // ActualMinutes is reduced, and then may add a transaction for
                                    // the remainder.
                                    FillVacationSpecialBalance(objVacationSpecialBalance, item, LastVacationSpecialBalanceSerial);
                                    AddVacationSpecialBalance(CN, objVacationSpecialBalance, item);   
                                    if(item.ActualMinutes==0)
                                    {
                                        item.ActualMinutes=0;
                                    }
                                else
                                    {
                                        // For example, with 8 shift hours, 600 actual minutes
                                        // become 600 - 480 = 120 and a transaction is written. 400
                                        // minutes become -80 and none is written.
                                        item.ActualMinutes=item.ActualMinutes- (WFOverTimeNumberShiftHours * 60);
                                    }
                                    if (item.ActualMinutes > 0)
                                    {
                                       
                                        FillTransactionProp(objTransactions, item, LastTRSerial);
                                        AddTransaction(CN, objTransactions, item);
                                    }
                                }
                                else
                                {
                                    // Any other effect code writes only a transaction with the
                                    // measured minutes.
                                    FillTransactionProp(objTransactions, item, LastTRSerial);
                                    AddTransaction(CN, objTransactions,item);                                   
                                }
                                

                            }
                            else if (new int[] { 11 }.Contains((int)item.OvertimeTypeCode))
                            {
                                // Type 11 with effect code 1 always books the factored minutes as
                                // balance, without consulting BalanceFactor.
                                if(item.OvertimeEffectCode==1)
                                {
                                    item.ActualMinutes = item.FinalMinutesAfterFactor;
                                    FillVacationSpecialBalance(objVacationSpecialBalance, item, LastVacationSpecialBalanceSerial);
                                    AddVacationSpecialBalance(CN, objVacationSpecialBalance, item);
                                }
                                else
                                {
                                    // Otherwise type 11 is split into a morning entry booked as
                                    // type 8 and an evening entry booked as type 9. This changes
                                    // item itself, so after both calls it holds type 9 and the
                                    // evening minutes.
                                    item.OvertimeTypeCode = 8;
                                    item.ActualMinutes = item.ActualMinutesMorning;
                                    FillTransactionProp(objTransactions, item, LastTRSerial);
                                    AddTransaction(CN, objTransactions, item);

                                    item.OvertimeTypeCode = 9;
                                    item.ActualMinutes = item.ActualMinutesEvening;
                                    FillTransactionProp(objTransactions1, item, LastTRSerial);
                                    AddTransaction(CN, objTransactions1, item);
                                }



                            }
                            // The vacation step runs after the branches above, so it sees item
                            // with any changes they made to OvertimeTypeCode and ActualMinutes.
                            if (WFOvertimeRelatedIsToVacation)
                            {
                                HandleVactionFromOverTimerequest(CN, item);

                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure for one request is logged, and the loop continues with the
                            // next request using fresh objects and serials.
                            CreateErrorFileAndWritErro(ex, " In RequestOverTimeFinalTransactionPostList on Time:  ");
                        }
                    }
                    
                }

            }
            catch (Exception ex)
            {
                // Catches failures in reading settings, querying the destination, or opening the
                // source connection, and ends the run.
                CreateErrorFileAndWritErro(ex, " In RequestOverTimeFinalTransactionPost on Time:  ");
            }
        }
         
    }
}
