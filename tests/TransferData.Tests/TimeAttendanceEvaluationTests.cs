/*
 * Checks that the two evaluation transfers copy seeded payroll rows into the destination database.
 * Each test gets its own databases from the shared fixture and seeds the same three rows through
 * SeedEvaluations. It runs the transfer inside DatabaseFixture.ErrorsLoggedDuring, requires an
 * empty error log, then reads the destination back ordered by employee and period. The monthly
 * test calls the transfer twice around a source update, so the second pass must overwrite the
 * existing destination row rather than add another.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "attendance evaluation": the ProcessTimeAttendanceEvaluationMonthly loop calls
    /// TimeAttendanceEvaluationMonthlyTransfer(); TimeAttendanceEvaluationYearlyTransfer() is
    /// called by others. Both copy the changed evaluation rows, one row per employee, year and
    /// period.
    /// </summary>
    [Collection("databases")]
    public class TimeAttendanceEvaluationTests
    {
        /// <summary>
        /// Shared fixture that xUnit hands in for the "databases" collection; the tests use it only
        /// to get new databases.
        /// </summary>
        private readonly DatabaseFixture _fixture;

        public TimeAttendanceEvaluationTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The table name is concatenated so one seed serves both evaluation tables, which share
        /// these columns. Dapper runs the INSERT once per array element, giving three 2026 rows
        /// with distinct (employee, period) keys: (1, 5), (1, 6) and (2, 5).
        /// </summary>
        private static void SeedEvaluations(Databases databases, string table)
        {
            using (var source = databases.OpenSource())
                source.Execute("INSERT INTO " + table + " (EmployeeCode, PYear, Period, Points, ReasonCode, NotesText, Exemption, MDT) VALUES (@EmployeeCode, 2026, @Period, @Points, 1, @NotesText, 0, @MDT)",
                    new[]
                    {
                        new { EmployeeCode = 1, Period = 5, Points = 2.5, NotesText = "late", MDT = DateTime.Now },
                        new { EmployeeCode = 1, Period = 6, Points = 1.0, NotesText = "absent", MDT = DateTime.Now },
                        new { EmployeeCode = 2, Period = 5, Points = 0.5, NotesText = "late", MDT = DateTime.Now }
                    });
        }

        [Fact]
        public void TheMonthlyEvaluationsAreCopiedAndUpdatedOnTheNextPass()
        {
            // A fresh source and destination pair, so rows from other tests cannot show up in the
            // exact-list assert below.
            var databases = _fixture.NewDatabases();
            SeedEvaluations(databases, "TimeAttendanceEvaluationMonthly");
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                // The first pass copies all three rows. The UPDATE then raises (1, 5) from 2.5 to
                // 3 and leaves MDT as seeded, and the second pass runs on that changed source.
                repository.TimeAttendanceEvaluationMonthlyTransfer();
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE TimeAttendanceEvaluationMonthly SET Points = 3 WHERE EmployeeCode = 1 AND Period = 5");
                repository.TimeAttendanceEvaluationMonthlyTransfer();
            });

            // An empty string means nothing was logged during either pass.
            Assert.Equal("", errors);
            // Still three rows with (1, 5) now 3.0, so the second pass replaced the row instead of
            // inserting a duplicate key.
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { (1, 5, 3.0), (1, 6, 1.0), (2, 5, 0.5) },
                    destination.Query<(int, int, double)>("SELECT EmployeeCode, Period, Points FROM TimeAttendanceEvaluationMonthly ORDER BY EmployeeCode, Period").ToList());
        }

        [Fact]
        public void TheYearlyEvaluationsAreCopied()
        {
            var databases = _fixture.NewDatabases();
            SeedEvaluations(databases, "TimeAttendanceEvaluationYealy");
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // A single pass; this test reads NotesText rather than Points.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() => repository.TimeAttendanceEvaluationYearlyTransfer());

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { (1, 5, "late"), (1, 6, "absent"), (2, 5, "late") },
                    destination.Query<(int, int, string)>("SELECT EmployeeCode, Period, NotesText FROM TimeAttendanceEvaluationYealy ORDER BY EmployeeCode, Period").ToList());
        }
    }
}
