/*
 * Moves approved workflow requests from the destination database into payroll tables of the source
 * database. Penalty requests become Penalties rows with linked Transactions rows, or
 * PenaltiesRequests rows. Finally approved day-of-rest compensation requests become special
 * vacation balance rows plus money, balance or overtime entries. Each post method reads its
 * pending rows through DestinationConnection, then writes through SourceConnection, with a try
 * around each item so a failing request is logged by CreateErrorFileAndWritErro and the loop
 * continues. RequestCompensationPost first runs UpdateTimeSheet, and payroll periods come from
 * GetStratDay: dates on or after that day count toward the next month.
 */
using BLL.TransferData.WorkFlow;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Posts each department-approved, open, uncancelled penalty request as a payroll penalty
        /// with its payroll transaction, giving each request its own transaction scope.
        /// </summary>
        private void PenaltyRequestPost()
        {
            try
            {
                // The whole list is read and the destination connection disposed before any source
                // write begins.
                List<PenaltyRequest> PenaltyRequests = null;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    string qry = "SELECT * FROM dbo.WF_PenaltyRequest  where  DepartmentApproval=1   and  (Closed is null or Closed=0) and CancelRequestNumber is null ";
                    PenaltyRequests = db.Query<PenaltyRequest>(qry).ToList();
                }

                // This connection is not opened explicitly; Dapper opens a closed connection for
                // each call and closes it afterwards, so each query runs while the current item's
                // TransactionScope is ambient.
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in PenaltyRequests)
                    {
                        try
                        {
                            // This stamp is bound through @MDT when the item itself is passed as
                            // parameters to the Penalties insert.
                            item.MDT = DateTime.Now;
                            // If any step throws before Complete, disposing the scope rolls back
                            // that item's deletes or inserts, so a request is never half-posted.
                            using (var txn = new TransactionScope(TransactionScopeOption.Required))
                            {
                                // Reversal branch: it removes a posted penalty for this employee
                                // and date, together with the payroll transactions linked to it.
                                if (item.Closed == true)
                                {
                                    string SerialQr = "SELECT  Serial from dbo.Penalties where  Date=@PenaltyDate and EmployeeCode=@EmployeeCode ";

                                    var parametersSerial = new
                                    {
                                        PenaltyDate = item.PenaltyDate,
                                        EmployeeCode = item.EmployeeCode
                                    };

                                    // The serial must be read before the delete below, because it
                                    // is the only link to the Transactions rows. When no penalty
                                    // matches, FirstOrDefault yields 0.
                                    int PenaltiesSerial = db.Query<int>(SerialQr, parametersSerial).FirstOrDefault();

                                    string PenaltyDeleteQry = "delete from  dbo.Penalties where    Date=@PenaltyDate and EmployeeCode=@EmployeeCode ";

                                    var parametersPenaltyDelete = new
                                    {
                                        PenaltyDate = item.PenaltyDate,
                                        EmployeeCode = item.EmployeeCode
                                    };

                                    int PenaltyDeleteQryVal = db.Execute(PenaltyDeleteQry, parametersPenaltyDelete);

                                    // The posting branch below creates these rows with LinkSerial
                                    // set to the penalty serial, so matching on that serial and
                                    // the employee finds them.
                                    string TransactionDeleteQry = "delete from  dbo.Transactions where    LinkSerial=@Serial  and EmployeeCode=@EmployeeCode ";

                                    var parametersTransaction = new
                                    {
                                        Serial = PenaltiesSerial,
                                        EmployeeCode = item.EmployeeCode
                                    };

                                    int TransactionDeleteQryVal = db.Execute(TransactionDeleteQry, parametersTransaction);

                                }
                                else
                                {
                                    // Duplicate guard: if a penalty already exists for this
                                    // employee and date, nothing is inserted, but the scope below
                                    // still completes.
                                    string NumofPenaltyrec = "SELECT  EmployeeCode from dbo.Penalties where EmployeeCode=@code and Date=@PenaltyDate";
                                    var parameters = new { code = item.EmployeeCode, PenaltyDate = item.PenaltyDate };
                                    int NumofPenaltyrecVal = db.Query<int>(NumofPenaltyrec, parameters).Count();

                                    if (NumofPenaltyrecVal == 0)
                                    {
                                        // The new penalty serial is the current maximum plus one.
                                        string maxQr = "SELECT  max(Serial) from dbo.Penalties";

                                        int maxSerial = db.Query<int>(maxQr).FirstOrDefault();

                                        item.PenaltyRequestCode = maxSerial + 1;

                                        // The days-based discount wins when present; otherwise the
                                        // value-based discount becomes the amount.
                                        item.Amount = item.DiscountByDay ?? item.DiscountByValue;

                                        // GetStratDay gives the day on which a payroll month
                                        // starts. It decides whether the penalty falls into the
                                        // calendar month or the next one.
                                        var FirstWorkingDayNumberDate = GetStratDay();
                                        int Period = item.PenaltyDate.Month;
                                        int Year = item.PenaltyDate.Year;
                                        // Example: with start day 21, a penalty dated 25 Dec 2023
                                        // gets Month 1 and Year 2024, while one dated 20 Dec stays
                                        // in 12/2023. A start day of 1 keeps every date in its own
                                        // month.
                                        if (item.PenaltyDate.Day >= FirstWorkingDayNumberDate && FirstWorkingDayNumberDate > 1)
                                        {
                                            item.Month = Period == 12 ? 1 : Period + 1;
                                            item.Year = Period == 12 ? Year + 1 : Year;


                                            // The locals are moved along too, so the Transactions
                                            // rows below use the payroll period and not the
                                            // calendar month.
                                            Period = item.Month.Value;
                                            Year = item.Year.Value;
                                        }
                                        else
                                        {
                                            item.Month = Period;
                                            item.Year = Year;
                                        }

                                        // For a penalty split over two months, the next-month days
                                        // are added to Amount and the comment is marked. Both the
                                        // penalty row and every transaction row carry this
                                        // combined Amount.
                                        if (item.MovePenaltyToNextMonth == true)
                                        {
                                            item.Comment = item.Comment + "  Split into two month";
                                            item.Amount = item.Amount + item.DiscountByDayNextMonth;
                                        }
                                        // Serial comes from PenaltyRequestCode, Once from
                                        // PenaltyRepeat, and Period/PYear from Month/Year. The row
                                        // is stored as closed.
                                        string PenaltyQry = "INSERT INTO dbo.Penalties           (Serial,EmployeeCode,PenaltyCode,Date,DateHijri,Amount,EventDescription,Closed,Once,Period,PYear,MDT) VALUES(@PenaltyRequestCode,@EmployeeCode,@PenaltyCode,@PenaltyDate,@PenaltyDateHijri,@Amount,@Comment,1,@PenaltyRepeat,@Month,@Year,@MDT) ";

                                        int PenaltyQryVal = db.Execute(PenaltyQry, item);

                                        // isnull makes an empty Transactions table start at serial
                                        // 1.
                                        string Transaction = "SELECT  isnull(max(Serial),0) from dbo.Transactions ";

                                        int TransactionVal = db.Query<int>(Transaction).FirstOrDefault();
                                        TransactionVal++;

                                        // The band code comes from the Penalties column of
                                        // BasisFixed. With no row, FirstOrDefault gives 0.
                                        string Fixed = "SELECT  Penalties from dbo.BasisFixed ";

                                        int FixedVal = db.Query<int>(Fixed).FirstOrDefault();

                                        // The calculation type tells value-based penalties (10)
                                        // apart from day-based ones (11).
                                        byte CalculateType = 10;
                                        if (item.DiscountByDay != null)
                                        {
                                            CalculateType = 11;
                                        }

                                        string TransactionQry = "INSERT INTO dbo.Transactions           (Serial,EmployeeCode,BandCode,Period,PYear,Amount,LinkSerial,LinkType,CalculateType,Comment,MDT) VALUES(@Ser,@EmpCode,@BandCode,@Period,@PYear,@Amount,@LinkSerial,@LinkType,@CalculateType,@Comment,@MDT) ";

                                        // LinkSerial and LinkType 13 tie this payroll transaction
                                        // to the penalty; the reversal branch above deletes by
                                        // that link.
                                        int TransactionQryVal = db.Execute(TransactionQry, new
                                        {
                                            Ser = TransactionVal,
                                            EmpCode = item.EmployeeCode,
                                            BandCode = FixedVal,
                                            Period = Period,
                                            PYear = Year,
                                            Amount = item.Amount,
                                            LinkSerial = item.PenaltyRequestCode,
                                            LinkType = 13,
                                            CalculateType = CalculateType,
                                            Comment = item.Comment,
                                            MDT = DateTime.Now
                                        });

                                        // A split penalty gets a second transaction row for the
                                        // following period, with the same Serial and Amount.
                                        // Example: Period 12, Year 2023 gives Period 1, Year 2024.
                                        if (item.MovePenaltyToNextMonth == true)
                                        {
                                            int TransactionQryNextYearVal = db.Execute(TransactionQry, new
                                            {
                                                Ser = TransactionVal,
                                                EmpCode = item.EmployeeCode,
                                                BandCode = FixedVal,
                                                Period = Period == 12 ? 1 : Period + 1,
                                                PYear = Period == 12 ? Year + 1 : Year,
                                                Amount = item.Amount,
                                                LinkSerial = item.PenaltyRequestCode,
                                                LinkType = 13,
                                                CalculateType = CalculateType,
                                                Comment = item.Comment,
                                                MDT = DateTime.Now
                                            });
                                        }


                                    }
                                }

                                // Commits this item's work, including the case where the duplicate
                                // guard skipped every insert.
                                txn.Complete();
                            }


                        }
                        catch (Exception e)
                        {
                            // The uncompleted scope has already been disposed and rolled back; the
                            // loop moves on to the next request.
                            CreateErrorFileAndWritErro(e, " In PenaltyRequestPost List on Time:  ");
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Reached when reading the list or opening a connection fails; then no request is
                // processed.
                CreateErrorFileAndWritErro(e, " In PenaltyRequestPost on Time:  ");
            }
        }

        /// <summary>
        /// Copies the same set of approved penalty requests into PenaltiesRequests as request
        /// records rather than posted penalties, one scope per request.
        /// </summary>
        private void PenaltyRequestPostToPenaltyRequest()
        {
            try
            {
                List<PenaltyRequest> PenaltyRequests = null;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    PenaltyRequests = db.Query<PenaltyRequest>("SELECT * FROM dbo.WF_PenaltyRequest  where  DepartmentApproval=1   and  (Closed is null or Closed=0) and CancelRequestNumber is null ").ToList();
                }

                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in PenaltyRequests)
                    {
                        try
                        {
                            item.MDT = DateTime.Now;
                            using (var txn = new TransactionScope(TransactionScopeOption.Required))
                            {

                                // Duplicate guard on employee and EventDate; an existing row means
                                // nothing is inserted.
                                int NumofPenaltyrecVal = db.Query<int>("SELECT  EmployeeCode from dbo.PenaltiesRequests where EmployeeCode=@code and EventDate=@PenaltyDate", new { code = item.EmployeeCode, PenaltyDate = item.PenaltyDate }).Count();

                                if (NumofPenaltyrecVal == 0)
                                {
                                    // isnull makes an empty table start at serial 1.
                                    int maxSerial = db.Query<int>("SELECT  isnull(max(Serial),0) from dbo.PenaltiesRequests").FirstOrDefault();

                                    item.PenaltyRequestCode = maxSerial + 1;

                                    // Mapping: DiscountByDay goes into DeductionDays,
                                    // DiscountByValue into DeductionAmount and DepartmentApproval
                                    // into Approved1, with RequestStatusCode fixed at 2.
                                    string PenaltyQry = "INSERT INTO dbo.PenaltiesRequests           (Serial,EmployeeCode,PenaltyCode,EventDate,EventDescription,RepeatNumber,DeductionDays,DeductionAmount,TrackCode,Approved1,MDT, RequestStatusCode ) VALUES(@PenaltyRequestCode,@EmployeeCode,@PenaltyCode,@PenaltyDate,@Comment,@PenaltyRepeat,@DiscountByDay,@DiscountByValue,@TrackCode,@DepartmentApproval,@MDT,2) ";

                                    int PenaltyQryVal = db.Execute(PenaltyQry, item);

                                }

                                // Completes even when the duplicate guard skipped the insert.
                                txn.Complete();
                            }


                        }
                        catch (Exception e)
                        {
                            CreateErrorFileAndWritErro(e, " In PenaltyRequestPostToPenaltyRequest List on Time:  ");
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CreateErrorFileAndWritErro(e, " In PenaltyRequestPost on Time:  ");
            }
        }


        /// <summary>
        /// Posts finally approved compensation requests. It adds special balance rows, then hands
        /// the request to the money, balance or overtime handlers according to its allowance type.
        /// </summary>
        private void RequestCompensationPost()
        {
            // Runs before anything else and catches its own errors, so a timesheet failure does
            // not stop the posting below.
            UpdateTimeSheet();
            CommonRepositry repo = new CommonRepositry(SourceConnection, DestinationConnection);
            try
            {
                // A config value that Convert.ToBoolean cannot read throws here, before any
                // request is loaded; the outer catch logs it.
                bool Wf_CheckCompensationExpiredDate = Convert.ToBoolean(repo.GetConfigValue("VacCompensationDateRequired"));
                bool WFCompensationReducedBalance = Convert.ToBoolean(repo.GetConfigValue("Wf_CompensationBalanceDeduction"));
                List<WF_CompensationRequestForADayOfRest> WF_CompensationRequestForADayOfRests = null;
                using (IDbConnection db_ = new SqlConnection(DestinationConnection))
                {
                    // Besides final approval, open state and no cancellation, a request needs zero
                    // signature rows with Approved other than 1. A request with no signature rows
                    // at all also passes.
                    WF_CompensationRequestForADayOfRests = db_.Query<WF_CompensationRequestForADayOfRest>(@"SELECT CompensationRequestForADayOfRestId,EmployeeCode,DepartmentApproval    ,HRApproval,HRApprovalUserId,HRApprovalDate,HRApprovalComment,RequesStatus,CancelRequestNumber,AddDateHijri,HRApprovalDateHijri,TrackCode,RequestDate,RequestDateHijri,RequestReason,AllowanceType,Factor,FactorTypeCode,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,Closed,MainType,ItemNumber,CompensationAllowanceTypeCode,FinalApproval,FinalApprovalTrackCode,FinalCompensationDayAfterFactor,FinalApprovalDate,FinalApprovalDateHijri,Period,PYear,CostCenter FROM dbo.WF_CompensationRequestForADayOfRest  where  FinalApproval=1 and  (Closed is null or Closed=0) and CancelRequestNumber is null and (select count(CompensationRequestForADayOfRestId) from WF_CompensationRequestFinalDayRestSignature where CompensationRequestForADayOfRestId=WF_CompensationRequestForADayOfRest.CompensationRequestForADayOfRestId and Approved!=1)=0  ").ToList();
                }

                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in WF_CompensationRequestForADayOfRests)
                    {
                        try
                        {
                            // These values are looked up per request from its allowance type; a
                            // missing type gives 0 for each int lookup.
                            int VacationType;
                            int ShiftCode;
                            int NoDaysAllowedUseBalance = 0;
                            double WorkingHours;
                            bool IsAlreadyDayOff = false;
                            using (IDbConnection dbdest = new SqlConnection(DestinationConnection))
                            {
                                VacationType = dbdest.Query<int>("SELECT  VacationType from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode", new { CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode }).FirstOrDefault();
                                ShiftCode = dbdest.Query<int>("SELECT isnull( ShiftCode,0) from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode", new { CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode }).FirstOrDefault();
                                if (Wf_CheckCompensationExpiredDate)
                                {
                                    NoDaysAllowedUseBalance = dbdest.Query<int>("SELECT isnull( NoDaysAllowedUseBalance,0) from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode", new { CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode }).FirstOrDefault();

                                    // True when any vacation request of this employee already uses
                                    // this date as its compensation date. Such a request is never
                                    // treated as expired below.
                                    IsAlreadyDayOff = dbdest.Query<bool>("SELECT EmployeeId from dbo.WF_VacationRequest where EmployeeId=@EmployeeCode and CompensationDate=@RequestDate", new { EmployeeCode = item.EmployeeCode, RequestDate = item.RequestDate }).Any();
                                }
                                // WorkingHours is later used to turn balance hours into days. An
                                // unknown shift, or ShiftCode 0, yields 0.
                                WorkingHours = dbdest.Query<double>("SELECT  WorkingHours from dbo.ShiftsTypes where ShiftCode=@ShiftCode", new { ShiftCode = ShiftCode }).FirstOrDefault();

                            }

                            
                            // Expiry example: RequestDate 1 March with NoDaysAllowedUseBalance 30
                            // gives a deadline of 31 March. From 1 April on, a "Compensation
                            // Expired" row is added with Balance set to
                            // FinalCompensationDayAfterFactor. This needs the date cut-off, both
                            // config flags and no existing day off.
                            if (item.RequestDate >= StartDeductCompensetionDate)
                            {
                                if (WFCompensationReducedBalance)
                                {
                                    if (Wf_CheckCompensationExpiredDate && !IsAlreadyDayOff)
                                    {
                                        DateTime RequestDateModified = item.RequestDate.AddDays(NoDaysAllowedUseBalance);
                                        if (DateTime.Now.Date > RequestDateModified)
                                        {
                                            ReducedBalance(db, item, VacationType, "Compensation Expired", true);
                                        }
                                    }
                                }
                            }

                            // This is a different config key from the one read above, and it is
                            // read again for every request. When true, a one-day credit row is
                            // added; the duplicate check in ReducedBalance keeps later runs from
                            // adding it again.
                            bool WFCompensationReducedBalance1 = Convert.ToBoolean(repo.GetConfigValue("WFCompensationReducedBalance"));
                            if (WFCompensationReducedBalance1)
                            {
                                ReducedBalance(db, item, VacationType);
                            }

                            // Allowance types other than 0, 1 and 2 get only the balance rows
                            // above.
                            if (item.AllowanceType == 0)// Money Only
                            {
                                HandleMoneyMode(db, item);
                            }
                            else if (item.AllowanceType == 1) //Balance  Only
                            {
                                HandleBalanceMode(db, item);

                            }
                            else if (item.AllowanceType == 2)
                            {
                                // Mixed mode takes its three amounts from the signature with the
                                // highest StepNumber, that is, the last approval step. With no
                                // signature row, FirstOrDefault returns null and reading its
                                // fields throws, which the per-item catch logs.
                                WF_CompensationRequestForADayOfRest WF_CompensationRequestFinalDayRests = new WF_CompensationRequestForADayOfRest();

                                using (IDbConnection dbdest = new SqlConnection(DestinationConnection))
                                {
                                    WF_CompensationRequestFinalDayRests = dbdest.Query<WF_CompensationRequestForADayOfRest>("SELECT top 1 CompensationBalanceAfterFactor,CompensationMoneyAfterFactor,CompensationOverTimeAfterFactor,StepNumber from dbo.WF_CompensationRequestFinalDayRestSignature where CompensationRequestForADayOfRestId=@CompensationRequestForADayOfRestId order by StepNumber desc ", new { CompensationRequestForADayOfRestId = item.CompensationRequestForADayOfRestId }).FirstOrDefault();
                                }

                                // The handlers are given their share through
                                // FinalCompensationDayAfterFactor. The field is overwritten before
                                // each of the three calls, so this order must stay.
                                item.FinalCompensationDayAfterFactor = WF_CompensationRequestFinalDayRests.CompensationMoneyAfterFactor;

                                HandleMoneyMode(db, item);

                                double FinalCompensationDayAfterFactor = 0;
                                if (WF_CompensationRequestFinalDayRests.CompensationBalanceAfterFactor != null)
                                {
                                    // Converts balance hours into days. Example: 12 hours on an
                                    // 8-hour shift gives 1.5, rounded to two decimals. A null
                                    // balance leaves 0.
                                    FinalCompensationDayAfterFactor = (WF_CompensationRequestFinalDayRests.CompensationBalanceAfterFactor.Value / WorkingHours);
                                }

                                item.FinalCompensationDayAfterFactor = Math.Round(FinalCompensationDayAfterFactor, 2);
                                HandleBalanceMode(db, item);

                                item.FinalCompensationDayAfterFactor = WF_CompensationRequestFinalDayRests.CompensationOverTimeAfterFactor;

                                // The overtime handler runs only for a positive overtime amount.
                                if (item.FinalCompensationDayAfterFactor > 0)
                                {
                                    HandleOverTime(db, item);
                                }
                            }


                        }
                        catch (Exception e)
                        {
                            // No transaction scope wraps this loop, so rows already written for
                            // this request stay when a later step fails.
                            CreateErrorFileAndWritErro(e, " In RequestCompensationPost List on Time:  ");
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CreateErrorFileAndWritErro(e, " In RequestCompensationPost on Time:  ");
            }
        }

        /// <summary>
        /// Stamps the compensation shift into the employee's TimeSheet day column for requests that
        /// have department approval but not yet final approval.
        /// </summary>
        private void UpdateTimeSheet()
        {
            try
            {
                List<DAL.DestinationTransfer.WF_CompensationRequestForADayOfRest> WF_CompensationRequestForADayOfRests = null;
                int shiftCode = 0;
                using (IDbConnection db_ = new SqlConnection(DestinationConnection))
                {
                    WF_CompensationRequestForADayOfRests = db_.Query<DAL.DestinationTransfer.WF_CompensationRequestForADayOfRest>(@"SELECT EmployeeCode,RequestDate,Period,PYear,CompensationAllowanceTypeCode FROM dbo.WF_CompensationRequestForADayOfRest  where  DepartmentApproval=1 and FinalApproval=0 and  (Closed is null or Closed=0) and CancelRequestNumber is null ").ToList();
                }
                foreach (var item in WF_CompensationRequestForADayOfRests)
                {
                    using (IDbConnection dbd = new SqlConnection(DestinationConnection))
                    {
                        // Requests whose allowance type has no shift get 0 here and are skipped by
                        // the update below.
                        shiftCode = dbd.Query<int>("SELECT  isnull( ShiftCode,0) from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode", new { CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode }).FirstOrDefault();

                    }

                    // The payroll month begins on this day. The code below maps the calendar date
                    // to a payroll period and to a day column within it.
                    var FirstWorkingDayNumberDate = GetStratDay();
                    DateTime Dateoffday = item.RequestDate;
                    int periodoff = item.RequestDate.Month;
                    int yearpff = item.RequestDate.Year;
                    int dayOfDayOff = item.RequestDate.Day;
                    int[] shortMonth = { 4, 6, 9, 11 };
                    int[] longMonth = { 1, 3, 5, 7, 8, 10, 12 };
                    // On or after the start day, the date opens the next payroll period. Example:
                    // start 21 and a request on 25 March give column 05 in period April; 25
                    // December gives January of the next year.
                    if (item.RequestDate.Day >= FirstWorkingDayNumberDate && FirstWorkingDayNumberDate > 1)
                    {
                        dayOfDayOff = dayOfDayOff - FirstWorkingDayNumberDate + 1;
                        periodoff = item.RequestDate.Month != 12 ? item.RequestDate.Month + 1 : 1;
                        yearpff = item.RequestDate.Month != 12 ? item.RequestDate.Year : item.RequestDate.Year + 1;
                    }
                    else if (item.RequestDate.Day < FirstWorkingDayNumberDate && FirstWorkingDayNumberDate > 1)
                    {
                        // Before the start day, the date belongs to the current month's period,
                        // counted from the start day of the previous month. February's previous
                        // month is January, so 31 days are used.
                        if (periodoff == 2)
                        {
                            dayOfDayOff = dayOfDayOff + (31 - FirstWorkingDayNumberDate) + 1;
                        }
                        else if (shortMonth.Contains(periodoff))
                        {
                            // Example: start 21 and a request on 10 April. The previous month,
                            // March, has 31 days, so the column is 10 + (31 - 21) + 1 = 21.
                            int Deductfrom = item.RequestDate.AddMonths(-1).Month;
                            if (longMonth.Contains(Deductfrom))
                            {
                                dayOfDayOff = dayOfDayOff + (31 - FirstWorkingDayNumberDate) + 1;
                            }
                            else if (Deductfrom == 2 && yearpff % 4 != 0)
                            {
                                // A year divisible by 4 is taken as a leap year; the year used is
                                // the request's year.
                                dayOfDayOff = dayOfDayOff + (28 - FirstWorkingDayNumberDate) + 1;
                            }
                            else if (Deductfrom == 2 && yearpff % 4 == 0)
                            {
                                dayOfDayOff = dayOfDayOff + (29 - FirstWorkingDayNumberDate) + 1;
                            }
                        }
                        else if (longMonth.Contains(periodoff))
                        {
                            // For long months, the previous month can be long (January after
                            // December, August after July), short, or February (for March).
                            int Deductfrom = item.RequestDate.AddMonths(-1).Month;
                            if (longMonth.Contains(Deductfrom))
                            {
                                dayOfDayOff = dayOfDayOff + (31 - FirstWorkingDayNumberDate) + 1;
                            }
                            if (shortMonth.Contains(Deductfrom))
                            {
                                dayOfDayOff = dayOfDayOff + (30 - FirstWorkingDayNumberDate) + 1;
                            }
                            else if (Deductfrom == 2 && yearpff % 4 != 0)
                            {
                                dayOfDayOff = dayOfDayOff + (28 - FirstWorkingDayNumberDate) + 1;
                            }
                            else if (Deductfrom == 2 && yearpff % 4 == 0)
                            {
                                dayOfDayOff = dayOfDayOff + (29 - FirstWorkingDayNumberDate) + 1;
                            }

                        }

                    }

                    // The column name is the day number padded to two digits; for example, day 5
                    // becomes [05].
                    if (shiftCode != 0)
                    {
                        using (IDbConnection db = new SqlConnection(SourceConnection))
                        {
                            string UpdateTimeSheetQry = $"Update dbo.TimeSheet  set   [{dayOfDayOff.ToString("00")}]=@ShiftCode " + " where EmployeeCode=@EmployeeCode and Period=@Period and PYear=@PYear";
                            // Period and PYear pick the employee's timesheet row. When no row
                            // matches, the update touches nothing.
                            int UpdateTimeSheetQryInt = db.Execute(UpdateTimeSheetQry, new { ShiftCode = shiftCode.ToString(), EmployeeCode = item.EmployeeCode, Period = periodoff, PYear = yearpff });
                        }
                    }
                    

                }

            }
            catch (Exception e)
            {
                // A single try wraps the whole loop, so one failing request ends the run for every
                // request after it.
                CreateErrorFileAndWritErro(e, " In RequestCompensationFirstPost on Time:  ");
            }

        }

        /// <summary>
        /// Adds one VacationSpecialBalance row for a compensation request, unless a row already
        /// exists for the same request, collect code and effect code.
        /// </summary>
        private void ReducedBalance(IDbConnection db, WF_CompensationRequestForADayOfRest item, int VacationType, string discrimination = "Web Request", bool reduceNotUsed = false)
        {
            // isnull makes an empty table start at serial 1.
            int serial = db.Query<int>("SELECT  isnull(Max(Serial),0) from dbo.VacationSpecialBalance ").FirstOrDefault();
            VacationSpecialBalance VacationSpecialBalance = new VacationSpecialBalance();
            VacationSpecialBalance.Serial = serial + 1;
            VacationSpecialBalance.EmployeeCode = item.EmployeeCode;
            VacationSpecialBalance.VacationEffectCode = 1;
            // A normal credit is one day; the expired case instead records the request's
            // FinalCompensationDayAfterFactor.
            VacationSpecialBalance.Balance = reduceNotUsed ? item.FinalCompensationDayAfterFactor : 1;
            VacationSpecialBalance.PYear = item.PYear;
            VacationSpecialBalance.Period = item.Period;
            VacationSpecialBalance.SpecialDate = item.RequestDate;
            VacationSpecialBalance.WebRequestId = item.CompensationRequestForADayOfRestId;
            VacationSpecialBalance.AddBy = discrimination;
            VacationSpecialBalance.MDT = DateTime.Now;
            VacationSpecialBalance.WebRequestType = 162;

            // Any description other than the default "Web Request" gets collect code 4; the only
            // caller that passes one uses "Compensation Expired".
            if (discrimination != "Web Request")
            {
                VacationSpecialBalance.VacationCollectCode = 4;
                VacationSpecialBalance.Reason = "This Day Is Fourth :" + item.RequestDate.ToString();
            }
            else
            {
                // An allowance type with VacationType 0 counts as a holiday (code 3); any other
                // value counts as a day off (code 2).
                if (VacationType == 0)// Holiday Balance 
                {
                    VacationSpecialBalance.VacationCollectCode = 3;
                    VacationSpecialBalance.Reason = "This Day Is Holiday :" + item.RequestDate.ToString();
                }
                else
                {
                    VacationSpecialBalance.VacationCollectCode = 2;
                    VacationSpecialBalance.Reason = "This Day Is DayOff :" + item.RequestDate.ToString();
                }
            }

            // The duplicate key includes the collect code. An expired row (4) and a credit row (2
            // or 3) can therefore coexist for one request, while repeated calls of the same kind
            // insert nothing.
            int Exists = db.Query<int>("SELECT  Serial from dbo.VacationSpecialBalance where WebRequestId=@requestId and VacationCollectCode=@vactionCollectcode and VacationEffectCode=@VacationEffectCode ", new { requestId = VacationSpecialBalance.WebRequestId, vactionCollectcode = VacationSpecialBalance.VacationCollectCode, VacationEffectCode = VacationSpecialBalance.VacationEffectCode }).Count();
            if (Exists == 0)
            {
                string VacationSpecialBalanceQry = "INSERT INTO dbo.VacationSpecialBalance           (Serial,EmployeeCode,PYear,Period,Balance,VacationCollectCode,VacationEffectCode,SpecialDate,WebRequestId,Reason,AddBy,MDT,TType,WebRequestType) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Balance,@VacationCollectCode,@VacationEffectCode,@SpecialDate,@WebRequestId,@Reason,@AddBy,@MDT,24,@WebRequestType)";
                int VacationSpecialBalanceQryValue = db.Execute(VacationSpecialBalanceQry, VacationSpecialBalance);
            }
        }

    }
}
