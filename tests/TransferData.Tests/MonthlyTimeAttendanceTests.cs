/*
 * Checks TimeAttendanceTransfer, which copies one month's TimeAttend table from the payroll into
 * the portal. SeedTimeAttend creates the month's table on the payroll side and fills it. Each test
 * then calls the transfer with a year, a month and the moment to treat as now. One test shows that
 * rows dated after now are left out and that a later pass updates rows already copied; the other
 * shows that month 13 is read as January of the next year.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "monthly attendance": ProcessTimeAttendanceDaily (at SyncTimeAttendHour, for the month
    /// after the closing month) and ProcessTimeAttendanceForce (SyncTimeAttendNow, for
    /// SyncAttendanceYear/Month) call TimeAttendanceTransfer(year, month, now): every row of that
    /// month's TimeAttend table dated up to now is copied.
    /// </summary>
    [Collection("databases")]
    public class MonthlyTimeAttendanceTests
    {
        private readonly DatabaseFixture _fixture;

        public MonthlyTimeAttendanceTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The table name carries year and month, as in TimeAttend202606, and
        /// PayrollPeriodTables.TimeAttend gives the SQL that creates it.
        /// </summary>
        private static void SeedTimeAttend(Databases databases, string table, params (double MySerial, int EmployeeCode, DateTime Date, string AcTimeIn)[] rows)
        {
            using (var source = databases.OpenSource())
            {
                source.Execute(PayrollPeriodTables.TimeAttend(table));
                // Dapper inserts one row per element of the projected sequence.
                source.Execute("INSERT INTO " + table + " (MySerial, EmployeeCode, [Date], AcTimeIn) VALUES (@MySerial, @EmployeeCode, @Date, @AcTimeIn)", rows.Select(r => new { r.MySerial, r.EmployeeCode, r.Date, r.AcTimeIn }));
            }
        }

        [Fact]
        public void TheMonthsRowsUpToTodayAreCopiedAndUpdatedOnTheNextPass()
        {
            var databases = _fixture.NewDatabases();
            SeedTimeAttend(databases, "TimeAttend202606",
                (1, 1, new DateTime(2026, 6, 1), "08:00"), (2, 2, new DateTime(2026, 6, 1), "08:05"),
                (3, 1, new DateTime(2026, 6, 2), "07:55"), (4, 1, new DateTime(2026, 6, 3), "08:10"));
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // Closing month 5, so the daily loop asks for month 5 + 1 on 2 June.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                // Now is 08:30 on the second day, so row 4, dated the third, is left out; the two
                // rows of the first day and row 3 are copied.
                repository.TimeAttendanceTransfer(2026, 6, new DateTime(2026, 6, 2, 8, 30, 0));
                // Changing row 3 in the payroll checks that the next pass updates a row that is
                // already in the portal.
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE TimeAttend202606 SET AcTimeIn = '07:50' WHERE MySerial = 3");
                // An hour later on the same day, row 4 is still after now and stays out.
                repository.TimeAttendanceTransfer(2026, 6, new DateTime(2026, 6, 2, 9, 30, 0));
            });

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { (1.0, "08:00"), (2.0, "08:05"), (3.0, "07:50") },
                    destination.Query<(double, string)>("SELECT MySerial, AcTimeIn FROM TimeAttend202606 ORDER BY MySerial").ToList());
        }

        [Fact]
        public void MonthThirteenAfterADecemberClosingIsJanuaryOfTheNextYear()
        {
            var databases = _fixture.NewDatabases();
            SeedTimeAttend(databases, "TimeAttend202701", (1, 1, new DateTime(2026, 12, 28), "08:00"));
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // Month 12 + 1, as the daily loop builds it after a December closing, must read table
            // TimeAttend202701 and copy its one row, dated the day before now.
            repository.TimeAttendanceTransfer(2026, 12 + 1, new DateTime(2026, 12, 29, 8, 30, 0));

            using (var destination = databases.OpenDestination())
                Assert.Equal(1, destination.ExecuteScalar<int>("SELECT COUNT(*) FROM TimeAttend202701"));
        }
    }
}
