/*
 * Checks PaySlip, which copies a closing month's payroll results into the portal. SeedMay2026
 * creates the yearly ResultNet2026 table and the month table Results202605 in the payroll. It
 * fills them with month 5 net pay, one month 4 net row and month 5 result lines, and adds
 * ResultNetExtension rows. The tests run PaySlip for a day of month 5 and check the copied rows, a
 * second pass after payroll edits, and a month with no payroll tables at all.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "payslip": ProcessPaySlip (daily) and ProcessForcePaySlip (SyncForceNowForPayslip)
    /// call PaySlip with a day of the closing month: the month's net pay goes into the portal's
    /// yearly ResultNet table, its lines into the monthly Results table, and the changed
    /// ResultNetExtension rows are copied.
    /// </summary>
    [Collection("databases")]
    public class PaySlipTests
    {
        private readonly DatabaseFixture _fixture;

        public PaySlipTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Employee 1 has net pay for both month 4 and month 5, so the asserts can show that only
        /// the closing month's row is taken from the yearly table.
        /// </summary>
        private static void SeedMay2026(Databases databases)
        {
            using (var source = databases.OpenSource())
            {
                source.Execute(PayrollPeriodTables.ResultNet("ResultNet2026"));
                source.Execute(PayrollPeriodTables.Results("Results202605"));
                source.Execute("INSERT INTO ResultNet2026 (EmployeeCode, Period, PYear, Name, Net) VALUES (@EmployeeCode, @Period, 2026, @Name, @Net)",
                    new[]
                    {
                        new { EmployeeCode = 1, Period = 5, Name = "Ann", Net = 1000.5 },
                        new { EmployeeCode = 2, Period = 5, Name = "Bob", Net = 2000.0 },
                        new { EmployeeCode = 1, Period = 4, Name = "Ann", Net = 900.0 }
                    });
                // Serial orders the lines in the asserts and identifies the line that the second
                // test deletes.
                source.Execute("INSERT INTO Results202605 (Serial, EmployeeCode, Period, PYear, BandCode, LineValue) VALUES (@Serial, @EmployeeCode, 5, 2026, @BandCode, @LineValue)",
                    new[]
                    {
                        new { Serial = 1.0, EmployeeCode = 1, BandCode = 1, LineValue = 1200.5 },
                        new { Serial = 2.0, EmployeeCode = 1, BandCode = 50, LineValue = -200.0 },
                        new { Serial = 3.0, EmployeeCode = 2, BandCode = 1, LineValue = 2000.0 }
                    });
                // Both extension rows carry the current time as MDT.
                source.Execute("INSERT INTO ResultNetExtension (EmployeeCode, Period, PYear, Net1, MDT) VALUES (@EmployeeCode, 5, 2026, @Net1, @MDT)",
                    new[]
                    {
                        new { EmployeeCode = 1, Net1 = 10.0, MDT = DateTime.Now },
                        new { EmployeeCode = 2, Net1 = 20.0, MDT = DateTime.Now }
                    });
            }
        }

        [Fact]
        public void PaySlipCopiesTheClosingMonthsNetPayLinesAndExtensions()
        {
            var databases = _fixture.NewDatabases();
            SeedMay2026(databases);
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // Closing month 5 of 2026 with SyncPaySlipTransferDay 1, as ProcessPaySlip builds it.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() => repository.PaySlip(new DateTime(2026, 5, 1)));

            // A clean pass logs no error at all.
            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                // Only month 5 net pay arrives, 1000.5 and 2000, and not employee 1's month 4
                // value of 900.
                Assert.Equal(new[] { (1, 1000.5), (2, 2000.0) },
                    destination.Query<(int, double)>("SELECT EmployeeCode, Net FROM ResultNet2026 ORDER BY EmployeeCode").ToList());
                Assert.Equal(new[] { (1, 1, 1200.5), (1, 50, -200.0), (2, 1, 2000.0) },
                    destination.Query<(int, int, double)>("SELECT EmployeeCode, BandCode, LineValue FROM Results202605 ORDER BY Serial").ToList());
                Assert.Equal(new[] { (1, 10.0), (2, 20.0) },
                    destination.Query<(int, double)>("SELECT EmployeeCode, Net1 FROM ResultNetExtension ORDER BY EmployeeCode").ToList());
            }
        }

        [Fact]
        public void ASecondPassUpdatesNetPayAndReplacesTheMonthsLinesAndClearsTheNextMonths()
        {
            var databases = _fixture.NewDatabases();
            SeedMay2026(databases);
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);
            repository.PaySlip(new DateTime(2026, 5, 1));
            using (var source = databases.OpenSource())
            {
                source.Execute("UPDATE ResultNet2026 SET Net = 1100.5 WHERE EmployeeCode = 1 AND Period = 5");
                source.Execute("DELETE FROM Results202605 WHERE Serial = 2");
                source.Execute("UPDATE ResultNetExtension SET Net1 = 11 WHERE EmployeeCode = 1");
            }
            using (var destination = databases.OpenDestination())
            {
                destination.Execute(PayrollPeriodTables.Results("Results202606"));
                destination.Execute("INSERT INTO Results202606 (Serial, EmployeeCode, Period, PYear, BandCode) VALUES (9, 1, 6, 2026, 1)");
            }

            // The same day of month 5 as the first pass, so the same tables are involved.
            repository.PaySlip(new DateTime(2026, 5, 1));

            using (var destination = databases.OpenDestination())
            {
                Assert.Equal(new[] { (1, 1100.5), (2, 2000.0) },
                    destination.Query<(int, double)>("SELECT EmployeeCode, Net FROM ResultNet2026 ORDER BY EmployeeCode").ToList());
                // Serial 2 is gone from the portal too, so the month's lines are replaced rather
                // than merged.
                Assert.Equal(new[] { 1.0, 3.0 }, destination.Query<double>("SELECT Serial FROM Results202605 ORDER BY Serial").ToList());
                // The month 5 pass has emptied the following month's table.
                Assert.Equal(0, destination.ExecuteScalar<int>("SELECT COUNT(*) FROM Results202606"));
                // Net1 of 11 shows that the updated extension row was copied again.
                Assert.Equal(new[] { (1, 11.0), (2, 20.0) },
                    destination.Query<(int, double)>("SELECT EmployeeCode, Net1 FROM ResultNetExtension ORDER BY EmployeeCode").ToList());
            }
        }

        /// <summary>
        /// No payroll tables exist for month 7, yet the pass must log nothing and leave
        /// ResultNet2026 and Results202607 present but empty in the portal.
        /// </summary>
        [Fact]
        public void AMonthThePayrollHasNotMadeYetLeavesEmptyTablesAndLogsNothing()
        {
            var databases = _fixture.NewDatabases();
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() => repository.PaySlip(new DateTime(2026, 7, 1)));

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                Assert.Equal(0, destination.ExecuteScalar<int>("SELECT COUNT(*) FROM ResultNet2026"));
                Assert.Equal(0, destination.ExecuteScalar<int>("SELECT COUNT(*) FROM Results202607"));
            }
        }
    }
}
