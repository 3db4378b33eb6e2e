/*
 * Runs as a Windows service that first applies an optional SQL script file and then starts a set
 * of endless background loops. Each loop calls TransferBasicDataRepositry, which is built with a
 * source and a destination connection string. Every loop holds the shared _lockObject around its
 * repository calls, so no two loops run repository work at once. After each pass a loop logs its
 * next planned run to a daily Info file and waits. Timing values and force-now switches are read
 * again on every pass through CommonRepositry, and exceptions are written to a daily Error file so
 * the loop keeps running.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.ServiceProcess;
using System.Threading.Tasks;
using BLL.TransferData;
using Dapper;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace TransferData
{
    /// <summary>
    ///     TransferDataService
    /// </summary>
    public class TransferDataService : ServiceBase
    {
        #region Fields

        /// <summary>
        /// Built once when the type is initialised, from the ServerNameSource and
        /// DatabaseNameSource app settings. UpdateDataBaseWithFile also runs its script against
        /// this source string.
        /// </summary>
        private static readonly string SourceConn = "data source=" + ConfigurationManager.AppSettings["ServerNameSource"] +
                                                    ";initial catalog=" +
                                                    ConfigurationManager.AppSettings["DatabaseNameSource"] +
                                                    ";persist security info=True;user id=<db-user>;password=<db-password>; MultipleActiveResultSets=True;App=EntityFramework;";

        /// <summary>
        /// Destination counterpart of SourceConn, built from the ServerName and DatabaseName
        /// settings. Both strings go to the two repositories below, so every transfer in this class
        /// uses this same pair.
        /// </summary>
        private static readonly string DestinationConn = "data source=" +
                                                         ConfigurationManager.AppSettings["ServerName"] +
                                                         ";initial catalog=" + ConfigurationManager.AppSettings["DatabaseName"] +
                                                         ";persist security info=True;user id=<db-user>;password=<db-password>; MultipleActiveResultSets=True;App=EntityFramework;";


        /// <summary>
        /// Created in OnStart with the default scheduler, so each loop method begins on a
        /// thread-pool thread.
        /// </summary>
        private TaskFactory _taskFactory;

        /// <summary>
        /// Handles for the started loops, kept so OnStop can pass them to DisposeTask. A handle
        /// stays null when its loop is never started.
        /// </summary>
        private Task _processTransferBasicData;
        private Task _processTransferVacationDue;
        private Task _processTransferSalaryDetails;
        private Task _processTransferEmployees;
        private Task _processTransferRequestPost;
        private Task _processTransferRequestApproval;
        private Task _startEnforceService;
        private Task _startPaySlip;
        private Task _startForcePaySlip;
        private Task _processTransferTimeAttendance;
        private Task _processTimeAttendanceDaily;
        private Task _processTimeAttendanceForce;
        private Task _ProcessTransferRequestPostSecond;
        private Task _ProcessTransferDashboard;
        private Task _ProcessTransferInventory;

        /// <summary>
        /// One repository instance shared by every loop; each loop makes its calls to it only while
        /// holding _lockObject.
        /// </summary>
        private readonly TransferBasicDataRepositry _basicDataRepositry = new TransferBasicDataRepositry(SourceConn,
            DestinationConn);

        /// <summary>
        /// Supplies configuration values and closing periods and clears the force-now flags. The
        /// property getters below call it on every read, so each read is a fresh lookup.
        /// </summary>
        private readonly CommonRepositry _commonRepositry = new CommonRepositry(SourceConn, DestinationConn);

        /// <summary>
        /// A single boxed integer used as the monitor for all loops. The box is created once, so
        /// every loop locks the same object and their repository work runs one call group at a
        /// time.
        /// </summary>
        private readonly object _lockObject = 0;

        /// <summary>
        /// Designer container, created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        #endregion

        public TransferDataService()
        {
            // Only sets up the container and the service name; no transfer work starts until
            // OnStart.
            InitializeComponent();
        }

        /// <summary>
        ///     OnStart
        /// </summary>
        /// <param name="args" />
        protected override void OnStart(string[] args)
        {
            // Runs the script synchronously before any loop starts, so whatever it changes in the
            // database is in place before the first transfer.
            UpdateDataBaseWithFile();
            // Each StartNew below is given an async void method. The returned Task completes once
            // that method yields at its first await, while the loop itself goes on in later
            // continuations.
            _taskFactory = new TaskFactory();
            // These loops wait on the basic-data interval settings; the request loops further down
            // use the request settings, and the rest use fixed waits.
            _processTransferBasicData = _taskFactory.StartNew(ProcessTransferBasicData);
            _processTransferEmployees = _taskFactory.StartNew(ProcessTransferEmployee);
            _ProcessTransferDashboard = _taskFactory.StartNew(ProcessTransferDashboard);
            _processTransferVacationDue = _taskFactory.StartNew(ProcessTransferVacationDue);
            _processTransferSalaryDetails = _taskFactory.StartNew(ProcessTransferSalarDetails);
            _processTransferRequestPost = _taskFactory.StartNew(ProcessTransferRequestPost);
            _ProcessTransferRequestPostSecond = _taskFactory.StartNew(ProcessTransferRequestPostSecond);
            _processTransferRequestApproval = _taskFactory.StartNew(ProcessTransferRequestApproval);
            // Polls the SyncForceNow flag every five seconds to run a full set of basic transfers
            // on demand.
            _startEnforceService = _taskFactory.StartNew(ProcessAllThread);
            // Starts the daily payslip loop, then a one-minute poller for the
            // SyncForceNowForPayslip flag.
            _startPaySlip = _taskFactory.StartNew(ProcessPaySlip);
            _startForcePaySlip = _taskFactory.StartNew(ProcessForcePaySlip);
            // Starts the attendance loops: a transfer for the current day every minute, an hourly
            // check against SyncAttendanceHour, and a one-minute poller for SyncTimeAttendNow.
            _processTransferTimeAttendance = _taskFactory.StartNew(ProcessTimeAttendance);
            _processTimeAttendanceDaily = _taskFactory.StartNew(ProcessTimeAttendanceDaily);
            _processTimeAttendanceForce = _taskFactory.StartNew(ProcessTimeAttendanceForce);
            // Starts the monthly evaluation transfer, which repeats on the basic-data schedule.
            _processTimeAttendanceForce = _taskFactory.StartNew(ProcessTimeAttendanceEvaluationMonthly);
            // Starts the X_Salary and X_Employees loops, each repeating every minute with the
            // current period.
            _startPaySlip = _taskFactory.StartNew(ProcessX_Salary);
            _processTransferEmployees = _taskFactory.StartNew(ProcessX_Employees);
            // HaveStore is read here and again on every pass of the inventory loop. The loop is
            // started only when the flag is true at start-up.
            if (HaveStore)
            {
                _ProcessTransferInventory = _taskFactory.StartNew(ProcessTransferInventory);
            }
        }

        /// <summary>
        ///     OnStop
        /// </summary>
        protected override void OnStop()
        {
            // DisposeTask accepts a null handle. That happens for _ProcessTransferInventory when
            // HaveStore was false at start.
            DisposeTask(ref _processTransferBasicData);
            DisposeTask(ref _processTransferEmployees);
            DisposeTask(ref _ProcessTransferDashboard);
            DisposeTask(ref _processTransferVacationDue);
            DisposeTask(ref _processTransferSalaryDetails);
            DisposeTask(ref _processTransferRequestPost);
            DisposeTask(ref _ProcessTransferRequestPostSecond);
            DisposeTask(ref _processTransferRequestApproval);
            DisposeTask(ref _startEnforceService);
            DisposeTask(ref _startPaySlip);
            DisposeTask(ref _startForcePaySlip);
            DisposeTask(ref _processTransferTimeAttendance);
            DisposeTask(ref _processTimeAttendanceDaily);
            DisposeTask(ref _processTimeAttendanceForce);
            DisposeTask(ref _ProcessTransferInventory);
        }

        /// <summary>
        /// Comes from the app settings file, not the database. A missing or non-boolean value gives
        /// false.
        /// </summary>
        public bool HaveStore
        {
            get
            {
                bool haveStore;
                if (!bool.TryParse(ConfigurationManager.AppSettings["HaveStore"], out haveStore)) haveStore = false;
                return haveStore;
            }
        }

        /// <summary>
        /// Length of the wait between basic-data passes, in the unit chosen by TransferBasicDataBy.
        /// A missing or non-numeric value gives 1. A 0 passes through, and Task.Delay then
        /// completes at once.
        /// </summary>
        public int TransferBasicDataInterval
        {
            get
            {
                int transferInterval;
                if (!int.TryParse(_commonRepositry.GetConfigValue("SyncBasicDataDuration"), out transferInterval))
                    transferInterval = 1;
                return transferInterval;
            }
        }

        /// <summary>
        /// Maps the configured duration type to a unit flag. A type of 11 gives 0, which the loops
        /// treat as hours; every other value, including a failed parse, gives 1 for minutes.
        /// Example: type 11 with duration 2 waits TimeSpan(2,0,0), which is two hours; type 12 with
        /// duration 2 waits two minutes.
        /// </summary>
        public int TransferBasicDataBy
        {
            get
            {
                int transferIntervalType;
                if (!int.TryParse(_commonRepositry.GetConfigValue("SyncBasicDataDurationType"), out transferIntervalType))
                    transferIntervalType = 1;
                return transferIntervalType == 11 ? 0 : 1;
            }
        }

        /// <summary>
        /// Request-loop counterpart of TransferBasicDataInterval, read from SyncRequestsDuration
        /// with the same fallback of 1.
        /// </summary>
        public int TransferRequestInterval
        {
            get
            {
                int transferInterval;
                if (!int.TryParse(_commonRepositry.GetConfigValue("SyncRequestsDuration"), out transferInterval))
                    transferInterval = 1;
                return transferInterval;
            }
        }

        /// <summary>
        /// Same mapping as TransferBasicDataBy but keyed on 13. A SyncRequestsDurationType of 13
        /// selects hours (0); anything else selects minutes (1).
        /// </summary>
        public int TransferRequestBy
        {
            get
            {
                int transferIntervalType;
                if (!int.TryParse(_commonRepositry.GetConfigValue("SyncRequestsDurationType"), out transferIntervalType))
                    transferIntervalType = 1;
                return transferIntervalType == 13 ? 0 : 1;
            }
        }

        /// <summary>
        /// Force-now switch polled by ProcessAllThread. Only text that bool.TryParse reads as true,
        /// in any letter case, turns it on; everything else counts as false.
        /// </summary>
        public bool IsServiceStart
        {
            get
            {
                bool isServiceStart;
                if (!bool.TryParse(_commonRepositry.GetConfigValue("SyncForceNow"), out isServiceStart))
                    isServiceStart = false;
                return isServiceStart;
            }
        }

        /// <summary>
        /// Switch polled every minute by ProcessForcePaySlip, parsed the same way as
        /// IsServiceStart.
        /// </summary>
        public bool IsTransferPayslipStart
        {
            get
            {
                bool isTransferPayslipStart;
                if (!bool.TryParse(_commonRepositry.GetConfigValue("SyncForceNowForPayslip"), out isTransferPayslipStart))
                    isTransferPayslipStart = false;
                return isTransferPayslipStart;
            }
        }

        /// <summary>
        /// Day of the month used to build the payslip date; 0 or an unreadable value becomes 1. A
        /// day past the end of the closing month makes the DateTime constructor in ProcessPaySlip
        /// throw, and that loop catches and logs the exception.
        /// </summary>
        public int TransferSalaryDay
        {
            get
            {
                int transferSalaryDay;
                if (!int.TryParse(_commonRepositry.GetConfigValue("SyncPaySlipTransferDay"), out transferSalaryDay))
                    transferSalaryDay = 1;
                return transferSalaryDay == 0 ? 1 : transferSalaryDay;
            }
        }

        /// <summary>
        /// Hour of day compared with DateTime.Now.Hour in ProcessTimeAttendanceDaily. Both 0 and an
        /// unreadable value become 8, so midnight cannot be chosen through this setting.
        /// </summary>
        public int SyncAttendanceHour
        {
            get
            {
                int syncAttendanceHour;
                if (!int.TryParse(_commonRepositry.GetConfigValue("SyncTimeAttendHour"), out syncAttendanceHour))
                    syncAttendanceHour = 8;
                return syncAttendanceHour == 0 ? 8 : syncAttendanceHour;
            }
        }


        /// <summary>
        /// Switch polled every minute by ProcessTimeAttendanceForce, which clears it after each
        /// check.
        /// </summary>
        public bool IsTransferAttendanceStart
        {
            get
            {
                bool isTransferAttendanceStart;
                if (!bool.TryParse(_commonRepositry.GetConfigValue("SyncTimeAttendNow"), out isTransferAttendanceStart))
                    isTransferAttendanceStart = false;
                return isTransferAttendanceStart;
            }
        }

        /// <summary>
        /// Year of the salary closing period. When the repository returns nothing numeric, or
        /// returns 0, the current year is used.
        /// </summary>
        public int ClosingYearForSalary
        {
            get
            {
                int closingYearForSalary;
                if (!int.TryParse(_commonRepositry.GetClosingYearForSalary(), out closingYearForSalary))
                    closingYearForSalary = DateTime.Now.Year;
                return closingYearForSalary == 0 ? DateTime.Now.Year : closingYearForSalary;
            }
        }

        /// <summary>
        /// Looks up the closing month for the year given by ClosingYearForSalary, so one read makes
        /// two repository lookups. An unreadable value or 0 falls back to the current month.
        /// </summary>
        public int ClosingMonthForSalary
        {
            get
            {
                int closingMonthForSalary;
                if (
                    !int.TryParse(_commonRepositry.GetClosingMonthForSalary(ClosingYearForSalary), out closingMonthForSalary))
                    closingMonthForSalary = DateTime.Now.Month;
                return closingMonthForSalary == 0 ? DateTime.Now.Month : closingMonthForSalary;
            }
        }

        /// <summary>
        /// Attendance counterpart of ClosingYearForSalary, with the same current-year fallback.
        /// </summary>
        public int ClosingYearForAttendance
        {
            get
            {
                int closingYearForAttendance;
                if (!int.TryParse(_commonRepositry.GetClosingYearForAttendance(), out closingYearForAttendance))
                    closingYearForAttendance = DateTime.Now.Year;
                return closingYearForAttendance == 0 ? DateTime.Now.Year : closingYearForAttendance;
            }
        }

        /// <summary>
        /// Closing month for the year from ClosingYearForAttendance; an unreadable value or 0 falls
        /// back to the current month. ProcessTimeAttendanceDaily adds one to this value.
        /// </summary>
        public int ClosingMonthForAttendance
        {
            get
            {
                int closingMonthForAttendance;
                if (
                    !int.TryParse(_commonRepositry.GetClosingMonthForAttendance(ClosingYearForAttendance),
                        out closingMonthForAttendance))
                    closingMonthForAttendance = DateTime.Now.Month;
                return closingMonthForAttendance == 0 ? DateTime.Now.Month : closingMonthForAttendance;
            }
        }

        /// <summary>
        /// Month for a forced attendance transfer, fetched under the SyncAttendanceMonth key; 0 or
        /// an unreadable value means the current month. It takes effect only when DefaultDate is
        /// "g".
        /// </summary>
        public int SyncMonth
        {
            get
            {
                int syncMonth;
                if (
                    !int.TryParse(_commonRepositry.GetSyncMonthOrYearForAttendance("SyncAttendanceMonth"), out syncMonth))
                    syncMonth = DateTime.Now.Month;
                return syncMonth == 0 ? DateTime.Now.Month : syncMonth;
            }
        }

        /// <summary>
        /// Year companion of SyncMonth, read under the SyncAttendanceYear key, with the current
        /// year as fallback.
        /// </summary>
        public int SyncYear
        {
            get
            {
                int syncYear;
                if (!int.TryParse(_commonRepositry.GetSyncMonthOrYearForAttendance("SyncAttendanceYear"), out syncYear))
                    syncYear = DateTime.Now.Year;
                return syncYear == 0 ? DateTime.Now.Year : syncYear;
            }
        }

        /// <summary>
        ///     ProcessTransferDashboard
        /// </summary>
        private async void ProcessTransferDashboard()
        {
            // Runs until the process ends. Each pass makes one guarded DashBoard call, then waits
            // for a unit and length re-read from configuration, so a changed setting applies from
            // the next wait.
            while (true)
            {
                try
                {
                    // Holding _lockObject stops this pass from overlapping any other loop's
                    // repository call. The await below stays outside the lock because C# does not
                    // allow awaiting inside a lock block.
                    lock (_lockObject)
                    {
                        _basicDataRepositry.DashBoard();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, which keeps the loop alive; an
                    // exception escaping an async void method would be raised on the thread pool.
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferDashboard on Time:  ");
                }

                // The getters are called again for the log and for the delay, so a configuration
                // change between these reads can make the logged time differ from the actual wait.
                if (TransferBasicDataBy == 1)
                {
                    // Passes unit flag 1, so the log records now plus the interval in minutes.
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferDashboard on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(0, TransferBasicDataInterval, 0));
                }
                else
                {
                    // Here TransferBasicDataBy is 0, a value CreateInfoFileAndWritePlay has no
                    // case for, so the Info file is opened but no line is written.
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferDashboard on Time:  ", TransferBasicDataInterval);
                    // Hours branch: TimeSpan(hours, 0, 0) with the configured interval, so 3 gives
                    // three hours.
                    await Task.Delay(new TimeSpan(TransferBasicDataInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessTransferBasicData
        /// </summary>
        private async void ProcessTransferBasicData()
        {
            // Same shape as ProcessTransferDashboard, but each pass runs BasiData.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.BasiData();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferBasicData on Time:  ");
                }

                if (TransferBasicDataBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferBasicData on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(0, TransferBasicDataInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferBasicData on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(TransferBasicDataInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessTransferVacationDue
        /// </summary>
        private async void ProcessTransferVacationDue()
        {
            // Repeats VacationDueTransfer on the basic-data schedule.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.VacationDueTransfer();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferVacationDue on Time:  ");
                }

                if (TransferBasicDataBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferVacationDue on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(0, TransferBasicDataInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferVacationDue on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(TransferBasicDataInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessTransferSalarDetails
        /// </summary>
        private async void ProcessTransferSalarDetails()
        {
            // Both repository calls run in one locked pass, so no other loop runs between the
            // salary transfer and the band-code deletion.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        // The transfer runs before the delete. If the transfer throws, the delete
                        // is skipped for this pass, and both calls are tried again after the wait.
                        _basicDataRepositry.SalaryDetailsTransfer();
                        _basicDataRepositry.DeleteSalaryDetailsBandCodeTransfer();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferSalarDetails on Time:  ");
                }

                if (TransferBasicDataBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferSalarDetails on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(0, TransferBasicDataInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferSalarDetails on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(TransferBasicDataInterval, 0, 0));
                }
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     ProcessTransferEmployee
        /// </summary>
        private async void ProcessTransferEmployee()
        {
            // Employee transfer on the basic-data schedule.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.EmployeeTransfer();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferEmployee on Time:  ");
                }

                if (TransferBasicDataBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferEmployee on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(0, TransferBasicDataInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferEmployee on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(TransferBasicDataInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessTransfer Request Post
        /// </summary>
        private async void ProcessTransferRequestPost()
        {
            // The request loops use TransferRequestBy and TransferRequestInterval, so their timing
            // is set apart from the basic-data loops.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.RequstPost();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferRequestPost on Time:  ");
                }

                if (TransferRequestBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferRequestBy,
                        "Next play for ProcessTransferRequestPost on Time:  ", TransferRequestInterval);
                    await Task.Delay(new TimeSpan(0, TransferRequestInterval, 0));
                }
                else
                {
                    // A TransferRequestBy of 0 has no matching case in the logger, so this hours
                    // branch writes no Info line.
                    CreateInfoFileAndWritePlay(TransferRequestBy,
                        "Next play for ProcessTransferRequestPost on Time:  ", TransferRequestInterval);
                    await Task.Delay(new TimeSpan(TransferRequestInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessTransfer Request Post In Second
        /// </summary>
        private async void ProcessTransferRequestPostSecond()
        {
            // Same timing as ProcessTransferRequestPost, calling RequstPostSecond instead.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.RequstPostSecond();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferRequestPostSecond on Time:  ");
                }

                if (TransferRequestBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferRequestBy,
                        "Next play for ProcessTransferRequestPostSecond on Time:  ", TransferRequestInterval);
                    await Task.Delay(new TimeSpan(0, TransferRequestInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferRequestBy,
                        "Next play for ProcessTransferRequestPostSecond on Time:  ", TransferRequestInterval);
                    await Task.Delay(new TimeSpan(TransferRequestInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessTransfer Request Approval
        /// </summary>
        private async void ProcessTransferRequestApproval()
        {
            // Approval transfer on the request schedule.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.RequstApproval();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferRequestApproval on Time:  ");
                }

                if (TransferRequestBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferRequestBy,
                        "Next play for ProcessTransferRequestApproval on Time:  ", TransferRequestInterval);
                    await Task.Delay(new TimeSpan(0, TransferRequestInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferRequestBy,
                        "Next play for ProcessTransferRequestApproval on Time:  ", TransferRequestInterval);
                    await Task.Delay(new TimeSpan(TransferRequestInterval, 0, 0));
                }
            }
        }

        /// <summary>
        ///     ProcessAllThread
        /// </summary>
        private async void ProcessAllThread()
        {
            // Polls every five seconds; on most passes it only reads the flag.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        // The flag is read inside the lock, so a forced run waits for any transfer
                        // already in progress.
                        if (IsServiceStart)
                        {
                            // Logs with a zero interval, so the recorded time is the moment of the
                            // forced start.
                            CreateInfoFileAndWritePlay(1,
                                "Service start by force  on Time:  ", 0);
                            // The flag is cleared before the transfers run, so a failure in any of
                            // them is logged once and not retried on the next poll. The four
                            // transfers run in this fixed order, and an exception skips the ones
                            // after it.
                            _commonRepositry.StopSyncForceNow("SyncForceNow");
                            _basicDataRepositry.BasiData();
                            _basicDataRepositry.EmployeeTransfer();
                            _basicDataRepositry.SalaryDetailsTransfer();
                            _basicDataRepositry.VacationDueTransfer();
                        }
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessAllThread on Time:  ");
                }
                // Fixed five-second poll, independent of the configured intervals.
                await Task.Delay(new TimeSpan(0, 0, 5));
            }
        }

        /// <summary>
        ///     ProcessPaySlip
        /// </summary>
        private async void ProcessPaySlip()
        {
            // Runs one payslip pass a day, counted from start-up rather than at a set clock time.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        // Built from the closing salary year and month plus TransferSalaryDay. For
                        // example, closing month 2 with day 30 throws ArgumentOutOfRangeException,
                        // which is caught below.
                        DateTime transitionPaySlip = new DateTime(ClosingYearForSalary, ClosingMonthForSalary, TransferSalaryDay);
                        _basicDataRepositry.PaySlip(transitionPaySlip);
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessPaySlip on Time:  ");
                }
                // The log uses the request unit and interval, while the wait below is a fixed day.
                CreateInfoFileAndWritePlay(TransferRequestBy, "Next play for ProcessPaySlip on Time:  ", TransferRequestInterval);
                // TimeSpan(1,0,0,0) is one day.
                await Task.Delay(new TimeSpan(1, 0, 0, 0));
            }
        }

        /// <summary>
        ///     ProcessForcePaySlip
        /// </summary>
        private async void ProcessForcePaySlip()
        {
            // Checks the payslip force flag once a minute.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        if (IsTransferPayslipStart)
                        {
                            // Uses today's day of month instead of TransferSalaryDay. If the
                            // closing month is shorter than today's day, this throws before the
                            // flag is cleared, so the same failure repeats every minute while the
                            // flag stays set.
                            DateTime transitionPaySlip = new DateTime(ClosingYearForSalary, ClosingMonthForSalary, DateTime.Now.Day);
                            // Cleared before PaySlip runs, so a PaySlip failure is not retried.
                            _commonRepositry.StopSyncForceNow("SyncForceNowForPayslip");
                            _basicDataRepositry.PaySlip(transitionPaySlip);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessForcePaySlip on Time:  ");
                }

                await Task.Delay(new TimeSpan(0, 1, 0));
            }
        }

        /// <summary>
        ///     ProcessTimeAttendance
        /// </summary>
        private async void ProcessTimeAttendance()
        {
            // Every minute, sends today's date to TimeAttendance as Gregorian or Hijri numbers,
            // depending on the DefaultDate app setting.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        // Any DefaultDate other than "g", in any letter case, selects Hijri
                        // numbers. A missing setting makes ToLower throw; the exception is caught
                        // and logged on each pass.
                        string transferRecord = ConfigurationManager.AppSettings["DefaultDate"];
                        DateTime transitionDateTime = DateTime.Now;
                        int transitionYear = transitionDateTime.Year;
                        int transitionMonth = transitionDateTime.Month;
                        int transitionDay = transitionDateTime.Day;
                        if (transferRecord.ToLower() != "g")
                        {
                            // The "d" format with the dd/MM/yyyy short pattern set by
                            // ConvertDateCalendar puts the day at characters 0–1, the month at 3–4
                            // and the year at 6–9, and these Substring calls read those positions.
                            string convertedDate = ConvertDateCalendar(transitionDateTime, "H", "ar-sa", "d");
                            transitionYear = Convert.ToInt32(convertedDate.Substring(6, 4));
                            transitionMonth = Convert.ToInt32(convertedDate.Substring(3, 2));
                            transitionDay = Convert.ToInt32(convertedDate.Substring(0, 2));
                        }
                        // The Gregorian DateTime is passed as well, whichever calendar the numbers
                        // come from.
                        _basicDataRepositry.TimeAttendance(transitionYear,
                            transitionMonth, transitionDay, transitionDateTime);
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTimeAttendance on Time:  ");
                }
                // Logs now plus one minute, matching the wait below.
                CreateInfoFileAndWritePlay(1, "Next play for ProcessTimeAttendance on Time:  ", 1);
                await Task.Delay(new TimeSpan(0, 1, 0));
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     ProcessTimeAttendanceDaily
        /// </summary>
        private async void ProcessTimeAttendanceDaily()
        {
            // Checks once an hour whether the clock is in the configured sync hour or in the hour
            // after it.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        // True when SyncAttendanceHour equals the current hour or one less than
                        // it; with 8, hours 8 and 9 both match. The loop sleeps an hour measured
                        // from its own start, so a day can see one or two runs.
                        if (SyncAttendanceHour == DateTime.Now.Hour || SyncAttendanceHour == DateTime.Now.Hour - 1)
                        {
                            string transferRecord = ConfigurationManager.AppSettings["DefaultDate"];
                            DateTime transitionDateTime = DateTime.Now;
                            int transitionMonth;
                            // Starts from the closing attendance year; the Hijri branch below
                            // replaces both year and month with the current Hijri ones.
                            int transitionYear = ClosingYearForAttendance;
                            // With i starting at 1 and running while i < 2, the body executes
                            // once, for i = 1.
                            for (int i = 1; i < 2; i++)
                            {
                                // Month after the closing one, so closing month 4 gives 5. No wrap
                                // into the next year is applied here: 12 is passed as 13, and the
                                // year is left as it is.
                                transitionMonth = ClosingMonthForAttendance + i;
                                if (transferRecord.ToLower() != "g")
                                {
                                    string convertedDate = ConvertDateCalendar(transitionDateTime, "H", "ar-sa", "d");
                                    transitionYear = Convert.ToInt32(convertedDate.Substring(6, 4));
                                    // Hijri path: the current Hijri month plus one, with the year
                                    // taken from the same converted string.
                                    transitionMonth = Convert.ToInt32(convertedDate.Substring(3, 2)) + i;
                                }
                                _basicDataRepositry.TimeAttendanceTransfer(transitionYear, transitionMonth, transitionDateTime);
                            }
                            // Logged as now plus one day (unit 3), and only when the transfer ran.
                            CreateInfoFileAndWritePlay(3, "Next play for ProcessTimeAttendanceDaily on Time:  ", 1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTimeAttendanceDaily on Time:  ");
                }
                // One-hour wait, whether or not the hour matched.
                await Task.Delay(new TimeSpan(1, 0, 0)); 
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     ProcessTimeAttendanceForce
        /// </summary>
        private async void ProcessTimeAttendanceForce()
        {
            // Polls the attendance force flag once a minute.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        if (IsTransferAttendanceStart)
                        {
                            string transferRecord = ConfigurationManager.AppSettings["DefaultDate"];
                            DateTime transitionDateTime = DateTime.Now;
                            // SyncYear and SyncMonth are read even on the Hijri path, where the
                            // converted current date then replaces them.
                            int transitionYear = SyncYear;
                            int transitionMonth = SyncMonth;
                            if (transferRecord.ToLower() != "g")
                            {
                                string convertedDate = ConvertDateCalendar(transitionDateTime, "H", "ar-sa", "d");
                                transitionYear = Convert.ToInt32(convertedDate.Substring(6, 4));
                                transitionMonth = Convert.ToInt32(convertedDate.Substring(3, 2));
                            }
                            _basicDataRepositry.TimeAttendanceTransfer(transitionYear,
                                transitionMonth, transitionDateTime);
                        }

                        // Clears the flag on every pass after the check, whether or not it was
                        // set. If the transfer above throws, the clearing is skipped and the
                        // forced run repeats a minute later.
                        _commonRepositry.StopSyncForceNow("SyncTimeAttendNow");
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTimeAttendanceForce on Time:  ");
                }

                await Task.Delay(new TimeSpan(0, 1, 0));
            }
        }

        /// <summary>
        /// ProcessTimeAttendanceEvaluationMonthly
        /// </summary>
        private async void ProcessTimeAttendanceEvaluationMonthly()
        {
            // Evaluation transfer repeated on the basic-data schedule, with the same unit and
            // interval handling as the other basic-data loops.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        _basicDataRepositry.TimeAttendanceEvaluationMonthlyTransfer();
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferTimeAttendanceEvaluationMonthly on Time:  ");
                }

                if (TransferBasicDataBy == 1)
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferTimeAttendanceEvaluationMonthly on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(0, TransferBasicDataInterval, 0));
                }
                else
                {
                    CreateInfoFileAndWritePlay(TransferBasicDataBy,
                        "Next play for ProcessTransferTimeAttendanceEvaluationMonthly on Time:  ", TransferBasicDataInterval);
                    await Task.Delay(new TimeSpan(TransferBasicDataInterval, 0, 0));
                }
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     ProcessX_Salary
        /// </summary>
        private async void ProcessX_Salary()
        {
            // Every minute, passes the attendance closing year and month with today's day to
            // X_SalaryTransfer. When DefaultDate is not "g", it passes the full current Hijri date
            // instead.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        string transferRecord = ConfigurationManager.AppSettings["DefaultDate"];
                        DateTime transitionDateTime = DateTime.Now;
                        // Year and month come from the attendance closing period and the day from
                        // today; the Hijri branch replaces all three with the current Hijri date.
                        int transitionYear = ClosingYearForAttendance;
                        int transitionMonth = ClosingMonthForAttendance;
                        int transitionDay = transitionDateTime.Day;
                        if (transferRecord.ToLower() != "g")
                        {
                            string convertedDate = ConvertDateCalendar(transitionDateTime, "H", "ar-sa", "d");
                            transitionYear = Convert.ToInt32(convertedDate.Substring(6, 4));
                            transitionMonth = Convert.ToInt32(convertedDate.Substring(3, 2));
                            transitionDay = Convert.ToInt32(convertedDate.Substring(0, 2));
                        }

                        _basicDataRepositry.X_SalaryTransfer(transitionYear,
                            transitionMonth, transitionDay, transitionDateTime);
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessX_Salary on Time:  ");
                }
                CreateInfoFileAndWritePlay(1, "Next play for ProcessX_Salary on Time:  ", 1);
                await Task.Delay(new TimeSpan(0, 1, 0));
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     ProcessX_Employees
        /// </summary>
        private async void ProcessX_Employees()
        {
            // Same date logic as ProcessX_Salary, feeding X_EmployeeTransfer every minute.
            while (true)
            {
                try
                {
                    lock (_lockObject)
                    {
                        string transferRecord = ConfigurationManager.AppSettings["DefaultDate"];
                        DateTime transitionDateTime = DateTime.Now;
                        int transitionYear = ClosingYearForAttendance;
                        int transitionMonth = ClosingMonthForAttendance;
                        int transitionDay = transitionDateTime.Day;
                        if (transferRecord.ToLower() != "g")
                        {
                            string convertedDate = ConvertDateCalendar(transitionDateTime, "H", "ar-sa", "d");
                            transitionYear = Convert.ToInt32(convertedDate.Substring(6, 4));
                            transitionMonth = Convert.ToInt32(convertedDate.Substring(3, 2));
                            transitionDay = Convert.ToInt32(convertedDate.Substring(0, 2));
                        }

                        _basicDataRepositry.X_EmployeeTransfer(transitionYear,
                            transitionMonth, transitionDay, transitionDateTime);
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessX_Employees on Time:  ");
                }
                CreateInfoFileAndWritePlay(1, "Next play for ProcessX_Employees on Time:  ", 1);
                await Task.Delay(new TimeSpan(0, 1, 0));
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     ProcessTransferInventory
        /// </summary>
        private async void ProcessTransferInventory()
        {
            // Hourly inventory loop, started only when HaveStore was true in OnStart.
            while (true)
            {
                try
                {
                    // Re-read on each pass; when it is false, the pass only logs and waits.
                    if (HaveStore)
                    {
                        // A third connection string, built on each pass from the
                        // StoreServerNameSource and StoreDatabaseName settings and passed only to
                        // InventoryTransfer. It is built outside the lock because it touches no
                        // shared state.
                        string storeConnectionString = "data source=" + ConfigurationManager.AppSettings["StoreServerNameSource"] +
                            ";initial catalog=" +
                            ConfigurationManager.AppSettings["StoreDatabaseName"] +
                            ";persist security info=True;user id=<db-user>;password=<db-password>; MultipleActiveResultSets=True;App=EntityFramework;";

                        lock (_lockObject)
                        {
                            _basicDataRepositry.InventoryTransfer(storeConnectionString);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CreateErrorFileAndWritErro(ex, " In ProcessTransferInventory on Time:  ");
                }
                // Unit 2 logs now plus one hour, matching the wait.
                CreateInfoFileAndWritePlay(2, "Next play for ProcessTransferInventory n on Time:  ", 1);
                await Task.Delay(new TimeSpan(1, 0, 0));
            }
            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        ///     AddUserToActivDirectory
        /// </summary>
        public void AddUserToActivDirectory()
        {
            // Public pass-through to the repository, called without taking _lockObject.
            _basicDataRepositry.AddUserToActivDirectory();
        }

        /// <summary>
        ///     Convert Date Calendar
        /// </summary>
        public static string ConvertDateCalendar(DateTime dateTime, string calendar, string culture, string format,
            int hijriDateDifference = 0)
        {
            // Lower-casing first lets the "en-" prefix test match any letter case. For the Hijri
            // calendar, an English culture is swapped for ar-sa.
            culture = culture.ToLower();
            if (calendar == "H" && culture.StartsWith("en-"))
            {
                culture = "ar-sa";
            }

            // The false argument makes CultureInfo ignore the machine's user overrides, so the
            // format depends only on the culture's own data.
            DateTimeFormatInfo dateTimeFormatInfo = new CultureInfo(culture, false).DateTimeFormat;
            switch (calendar)
            {
                case "H":
                    // Mono's culture data lists only UmAlQura for ar-sa: a culture that lists the
                    // HijriCalendar stands in where the asked one does not.
                    if (Array.FindIndex(new CultureInfo(culture, false).OptionalCalendars, c => c is HijriCalendar) < 0)
                        dateTimeFormatInfo = new CultureInfo(Array.Find(CultureInfo.GetCultures(CultureTypes.AllCultures), c => Array.FindIndex(c.OptionalCalendars, o => o is HijriCalendar) >= 0).Name, false).DateTimeFormat;
                    // Whichever format info was picked, its calendar is then set to a new
                    // HijriCalendar, so the converted numbers come from that calendar and its
                    // default adjustment.
                    dateTimeFormatInfo.Calendar = new HijriCalendar();
                    break;
                case "G":
                    dateTimeFormatInfo.Calendar = new GregorianCalendar();
                    break;
                // Any calendar code other than "H" or "G", including lower-case ones, returns an
                // empty string at once without formatting.
                default:
                    return "";
            }
            // Fixing the short pattern makes the "d" format used by callers give a two-digit day
            // and month and a four-digit year. The Substring calls in the attendance loops depend
            // on those positions.
            dateTimeFormatInfo.ShortDatePattern = @"dd/MM/yyyy";
            // The time of day is dropped before the shift, so hijriDateDifference moves whole
            // days; a value of 1 gives tomorrow's date in the chosen calendar.
            dateTime = dateTime.Date;
            dateTime = dateTime.AddDays(hijriDateDifference);
            return dateTime.ToString(format, dateTimeFormatInfo);
        }

        /// <summary>
        ///     DisposeTask
        /// </summary>
        /// <param name="task">Task</param>
        private void DisposeTask(ref Task task)
        {
            // Dispose throws for a task that has not reached a final state. The empty catch drops
            // that and any other error, so OnStop goes on to the next handle.
            try
            {
                task?.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Create Error File And Writ Erroe
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="asyncError"></param>
        private static void CreateErrorFileAndWritErro(Exception ex, string asyncError)
        {
            // One error file per calendar day, in an Error folder beside the executable. The
            // folder must already exist, since neither branch creates it.
            string createErrorFile = "\\Error\\Error" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            // A new file gets the first entry; an existing one is opened for appending, so earlier
            // entries stay.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + createErrorFile))
            {
                StreamWriter sw = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + createErrorFile);
                // Each entry is a blank line, the exception's ToString with its stack trace, the
                // caller's label and the current time.
                sw.Write("\r\n" + ex + asyncError + DateTime.Now + "\r\n");
                sw.Close();
            }
            else
            {
                StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + createErrorFile, true);
                sw.Write("\r\n" + ex + asyncError + DateTime.Now + "\r\n");
                sw.Close();
            }
        }

        /// <summary>
        ///     Create Info File And Writ Play
        /// </summary>
        /// <param name="intervalType">IntervalType</param>
        /// <param name="asyncPlay">AsyncPlay</param>
        /// <param name="transferInterval">TransferInterval</param>
        private static void CreateInfoFileAndWritePlay
            (int intervalType, string asyncPlay, int transferInterval)
        {
            // The Info log sits beside the Error log, one file per day in an Info folder.
            string createInfoFilePath = "\\Info\\Info";
            string createInfoFile = createInfoFilePath + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"; ;
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + createInfoFile))
            {
                StreamWriter sw = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + createInfoFile);
                // intervalType picks the unit added to now for the logged next run: 1 for minutes,
                // 2 for hours, 3 for days. Any other value, such as the 0 the loops pass in their
                // hours branch, writes nothing but still creates or opens the file. For example,
                // type 2 with interval 1 logs now plus one hour.
                switch (intervalType)
                {
                    case 1:
                        sw.Write("\r\n" + asyncPlay + DateTime.Now.AddMinutes(transferInterval) + "\r\n");
                        break;

                    case 2:
                        sw.Write("\r\n" + asyncPlay + DateTime.Now.AddHours(transferInterval) + "\r\n");
                        break;

                    case 3:
                        sw.Write("\r\n" + asyncPlay + DateTime.Now.AddDays(transferInterval) + "\r\n");
                        break;
                }

                sw.Close();
            }
            else
            {
                // Append branch, with the same unit switch as the create branch.
                StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + createInfoFile, true);
                switch (intervalType)
                {
                    case 1:
                        sw.Write("\r\n" + asyncPlay + DateTime.Now.AddMinutes(transferInterval) + "\r\n");
                        break;

                    case 2:
                        sw.Write("\r\n" + asyncPlay + DateTime.Now.AddHours(transferInterval) + "\r\n");
                        break;

                    case 3:
                        sw.Write("\r\n" + asyncPlay + DateTime.Now.AddDays(transferInterval) + "\r\n");
                        break;
                }

                sw.Close();
            }
        }

        /// <summary>
        /// Single-argument overload that stamps the entry with the current time instead of a
        /// projected next run.
        /// </summary>
        private static void CreateInfoFileAndWritePlay(string asyncPlay)
        {
            string createInfoFile = "\\Info\\Info" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + createInfoFile))
            {
                StreamWriter sw = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + createInfoFile);
                sw.Write("\r\n" + asyncPlay + DateTime.Now + "\r\n");
                sw.Close();
            }
            else
            {
                StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + createInfoFile, true);
                sw.Write("\r\n" + asyncPlay + DateTime.Now + "\r\n");
                sw.Close();
            }
        }

        /// <summary>
        ///     Update DataBase With File
        /// </summary>
        private void UpdateDataBaseWithFile()
        {
            try
            {
                // The script path is fixed to a DBScript folder beside the executable. A missing
                // file makes ReadAllText throw, and the outer catch ends the method quietly.
                string createDbScriptFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\DBScript\\Script.txt";
                // An empty file skips execution; otherwise the text is read a second time for
                // splitting.
                if (File.ReadAllText(createDbScriptFilePath).Length>0)
                {
                    string text =
                        File.ReadAllText(createDbScriptFilePath);
                    // Splits on lines that hold only GO, in any letter case and with surrounding
                    // whitespace, because GO is a client-side batch separator that SQL Server does
                    // not accept inside a command. Multiline mode lets ^ and $ match at every line
                    // break.
                    string[] splitScript = Regex.Split(text, @"^\s*GO\s*$",
                        RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    // Each batch opens and closes its own connection to the source database, so
                    // batches share no session state such as temporary tables or SET options.
                    foreach (string item in splitScript)
                    {
                        try
                        {
                            // A failing batch is ignored, and the next batch still runs.
                            using (IDbConnection db = new SqlConnection(SourceConn))
                            {
                                db.Execute(item);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (SqlException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: the container is disposed only on an explicit Dispose,
            // and then the base class finishes the work.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container and sets ServiceName to "service1", the name the service control
        /// manager knows this service by.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "service1";
        }

    }
}
