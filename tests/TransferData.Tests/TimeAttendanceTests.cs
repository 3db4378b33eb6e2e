/*
 * Tests TimeAttendance(year, month, day, date) against a seeded payroll. NewPayroll writes the
 * closing, the period start day and leave type 1; SeedTimeSheets, SeedLeave and inline inserts add
 * the source rows, and TimeSheetDays reads day columns back from the destination. The leave tests
 * call TimeAttendance twice with the same date, a minute apart, so leave marks can land in time
 * sheets that are already in the destination. The start day decides which monthly TimeAttend table
 * holds a date: with day 1, 10 June is in TimeAttend202607, and with day 21, 20 June is in
 * TimeAttend202606.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "attendance": every minute ProcessTimeAttendance calls TimeAttendance with today's
    /// year, month and day: time permissions, leave days (into the time sheet), time sheets and
    /// punches are copied, then the day's rows of the period's TimeAttend table.
    /// </summary>
    [Collection("databases")]
    public class TimeAttendanceTests
    {
        private readonly DatabaseFixture _fixture;

        public TimeAttendanceTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>Payroll closed up to May 2026, periods starting on startDay, leave type 1 "AL".</summary>
        private static Databases NewPayroll(DatabaseFixture fixture, int startDay)
        {
            // Each call gives its test new, empty databases.
            var databases = fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Marks 2026 period 5 as closed on 31 May.
                source.Execute("INSERT INTO Closing (PYear, Period, CloseDate, MDT) VALUES (2026, 5, @d, @d)", new { d = new DateTime(2026, 5, 31) });
                // The parameter value is the day a period starts on; the tests pass 1 or 21.
                source.Execute("INSERT INTO MainParameters (ParameterName, ParameterValue) VALUES ('Start Period Transaction', @startDay)", new { startDay });
                // Leave code 1 maps to "AL", the text the asserts expect in time sheet day
                // columns.
                source.Execute("INSERT INTO VacationType (VacationCode, Abbreviation, MDT) VALUES (1, 'AL', @now)", new { now = DateTime.Now });
            }
            return databases;
        }

        /// <summary>
        /// Each tuple becomes one 2026 TimeSheet row with day column [10] set to "P". Other day
        /// columns are left unset, so an unmarked day reads back as null.
        /// </summary>
        private static void SeedTimeSheets(Databases databases, params (int EmployeeCode, int Period)[] rows)
        {
            using (var source = databases.OpenSource())
                source.Execute("INSERT INTO TimeSheet (EmployeeCode, PYear, Period, [10], MDT) VALUES (@EmployeeCode, 2026, @Period, 'P', @MDT)",
                    rows.Select(r => new { r.EmployeeCode, r.Period, MDT = DateTime.Now }));
        }

        /// <summary>
        /// ToDate is inclusive: from + days - 1, so 29 June with 3 days ends on 1 July. DaysCount
        /// is stored as given.
        /// </summary>
        private static void SeedLeave(Databases databases, double serial, int employeeCode, int vacationCode, DateTime from, int days)
        {
            using (var source = databases.OpenSource())
                source.Execute("INSERT INTO LeaveTransaction (Serial, EmployeeCode, VacationCode, FromDate, ToDate, DaysCount, MDT) VALUES (@serial, @employeeCode, @vacationCode, @from, @to, @days, @now)",
                    new { serial, employeeCode, vacationCode, from, to = from.AddDays(days - 1), days, now = DateTime.Now });
        }

        /// <summary>
        /// Each entry names a day column such as "05", which is bracketed into the SQL. It runs one
        /// scalar query per day and keeps the input order, so a null column reads back as null.
        /// </summary>
        private static string[] TimeSheetDays(Databases databases, int employeeCode, int period, params string[] days)
        {
            using (var destination = databases.OpenDestination())
                return days.Select(d => destination.ExecuteScalar<string>("SELECT [" + d + "] FROM TimeSheet WHERE EmployeeCode = @employeeCode AND PYear = 2026 AND Period = @period",
                    new { employeeCode, period })).ToArray();
        }

        [Fact]
        public void TimeAttendanceCopiesPermissionsTimeSheetsPunchesAndTheDaysAttendance()
        {
            var databases = NewPayroll(_fixture, 1);
            // Both time sheets are for period 6, with day 10 set to "P".
            SeedTimeSheets(databases, (1, 6), (2, 6));
            using (var source = databases.OpenSource())
            {
                // Two 90-minute permissions dated 9 June, with serials 7 and 8.
                source.Execute("INSERT INTO TimePermissions (MySerial, EmployeeCode, PermissionsDate, TimeFrom, TimeTo, TotalMinutes, PYear, Period, MDT) VALUES (@MySerial, @EmployeeCode, @d, '08:00', '09:30', 90, 2026, 6, @now)",
                    new[] { new { MySerial = 7, EmployeeCode = 1, d = new DateTime(2026, 6, 9), now = DateTime.Now }, new { MySerial = 8, EmployeeCode = 2, d = new DateTime(2026, 6, 9), now = DateTime.Now } });
                // An in punch and an out punch for employee 1 on 10 June.
                source.Execute("INSERT INTO TimeCheckInOutPureData (SerialAuto, EmployeeCode, MyDate, MyTime, InOut, MDT) VALUES (@SerialAuto, @EmployeeCode, @d, @MyTime, @InOut, @now)",
                    new[] { new { SerialAuto = 31, EmployeeCode = 1, d = new DateTime(2026, 6, 10), MyTime = "07:58", InOut = "I", now = DateTime.Now }, new { SerialAuto = 32, EmployeeCode = 1, d = new DateTime(2026, 6, 10), MyTime = "16:02", InOut = "O", now = DateTime.Now } });
                // Periods start on day 1, so day 10 of June is kept in the next month's table.
                source.Execute(PayrollPeriodTables.TimeAttend("TimeAttend202607"));
                // Two rows are dated 10 June, the day passed to TimeAttendance, and serial 103 is
                // dated 9 June. Row 102 carries leave code 3, which must arrive unchanged.
                source.Execute("INSERT INTO TimeAttend202607 (MySerial, EmployeeCode, [Date], AcTimeIn, AcTimeOut, DVacationCode) VALUES (@MySerial, @EmployeeCode, @Date, '07:58', '16:02', @DVacationCode)",
                    new[]
                    {
                        new { MySerial = 101.0, EmployeeCode = 1, Date = new DateTime(2026, 6, 10), DVacationCode = (int?)null },
                        new { MySerial = 102.0, EmployeeCode = 2, Date = new DateTime(2026, 6, 10), DVacationCode = (int?)3 },
                        new { MySerial = 103.0, EmployeeCode = 1, Date = new DateTime(2026, 6, 9), DVacationCode = (int?)null }
                    });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // 10 June 2026 in Gregorian mode, as the loop cuts it from DateTime.Now.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() => repository.TimeAttendance(2026, 6, 10, new DateTime(2026, 6, 10, 9, 30, 0)));

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                // Both permissions arrive even though they are dated 9 June, not the run day.
                Assert.Equal(new[] { (7, 90), (8, 90) }, destination.Query<(int, int)>("SELECT MySerial, TotalMinutes FROM TimePermissions ORDER BY MySerial").ToList());
                Assert.Equal(new[] { (1, "P"), (2, "P") }, destination.Query<(int, string)>("SELECT EmployeeCode, [10] FROM TimeSheet WHERE PYear = 2026 AND Period = 6 ORDER BY EmployeeCode").ToList());
                Assert.Equal(new[] { (31, "07:58"), (32, "16:02") }, destination.Query<(int, string)>("SELECT SerialAuto, MyTime FROM TimeCheckInOutPureData ORDER BY SerialAuto").ToList());
                // Only 101 and 102 are expected: row 103, dated 9 June, is not part of the day's
                // copy.
                Assert.Equal(new[] { (101.0, 1, (int?)null), (102.0, 2, (int?)3) },
                    destination.Query<(double, int, int?)>("SELECT MySerial, EmployeeCode, DVacationCode FROM TimeAttend202607 ORDER BY MySerial").ToList());
            }
        }

        [Fact]
        public void LeaveDaysAreMarkedInTheTimeSheetsOfTheirPeriodsAndKeptWhenTheTimeSheetIsCopiedAgain()
        {
            var databases = NewPayroll(_fixture, 1);
            // Employee 1 has time sheets for periods 6 and 7, and employee 2 for period 6 only.
            SeedTimeSheets(databases, (1, 6), (1, 7), (2, 6));
            // 29 June to 1 July: June has 30 days, so the third day is day 01 of period 7.
            SeedLeave(databases, 1, 1, 1, new DateTime(2026, 6, 29), 3);
            // A leave of a type the payroll doesn't know is left out.
            SeedLeave(databases, 2, 2, 9, new DateTime(2026, 6, 5), 1);
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // The first pass brings the time sheets, the second marks the leave days in them.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.TimeAttendance(2026, 6, 10, new DateTime(2026, 6, 10, 9, 30, 0));
                repository.TimeAttendance(2026, 6, 10, new DateTime(2026, 6, 10, 9, 31, 0));
            });

            Assert.Equal("", errors);
            // Day 10 still holds "P" next to the two June leave days, so marking leave does not
            // clear the other day columns.
            Assert.Equal(new[] { "P", "AL", "AL" }, TimeSheetDays(databases, 1, 6, "10", "29", "30"));
            // Day 02 stays null because the leave stops at its ToDate.
            Assert.Equal(new[] { "AL", null }, TimeSheetDays(databases, 1, 7, "01", "02"));
            // Employee 2's day 05 stays null because leave type 9 has no VacationType row.
            Assert.Equal(new[] { "P", null }, TimeSheetDays(databases, 2, 6, "10", "05"));
        }

        [Fact]
        public void PeriodsStartingOnDay21RunFromThe21stOfThePreviousMonth()
        {
            // Start day 21, so a period runs from the 21st of the previous month.
            var databases = NewPayroll(_fixture, 21);
            SeedTimeSheets(databases, (1, 6));
            // Period 6 runs from 21 May to 20 June: 25 May is its day 05.
            SeedLeave(databases, 1, 1, 1, new DateTime(2026, 5, 25), 1);
            using (var source = databases.OpenSource())
            {
                source.Execute(PayrollPeriodTables.TimeAttend("TimeAttend202606"));
                // One attendance row on 20 June, the day passed to TimeAttendance below.
                source.Execute("INSERT INTO TimeAttend202606 (MySerial, EmployeeCode, [Date]) VALUES (1, 1, @d)", new { d = new DateTime(2026, 6, 20) });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // 20 June is before the start day, so it stays in period 6.
            repository.TimeAttendance(2026, 6, 20, new DateTime(2026, 6, 20, 9, 30, 0));
            repository.TimeAttendance(2026, 6, 20, new DateTime(2026, 6, 20, 9, 31, 0));

            // Worked example: period 6 starts on 21 May, so 25 May is position 25 - 21 + 1 = 5,
            // which is column "05".
            Assert.Equal(new[] { "AL" }, TimeSheetDays(databases, 1, 6, "05"));
            using (var destination = databases.OpenDestination())
                Assert.Equal(1, destination.ExecuteScalar<int>("SELECT COUNT(*) FROM TimeAttend202606"));
        }
    }
}
