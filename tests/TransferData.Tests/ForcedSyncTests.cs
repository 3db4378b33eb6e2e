/*
 * Runs the service inside a ServiceDomain over fresh databases and checks that a forced sync is
 * served well before the regular loops repeat. The test seeds one employee with a salary row and a
 * vacation row, starts the service and waits for the four transfer loops' first passes. It then
 * edits the payroll once per transfer and sets SyncForceNow. Finally it polls the portal until the
 * flag reads false and every edit has arrived, with a deadline taken from the time the first
 * passes were seen.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "forced sync": while the service runs, setting the portal's SyncForceNow to true makes its
    /// ProcessAllThread loop clear the flag and run basic data, employees, salary details and vacation
    /// due at once, well before the one-minute loops come round again.
    /// </summary>
    [Collection("databases")]
    public class ForcedSyncTests
    {
        private readonly DatabaseFixture _fixture;

        public ForcedSyncTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void TheRunningServiceClearsTheFlagAndRunsTheFourTransfersAtOnce()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                var now = DateTime.Now;
                source.Execute("INSERT INTO HRStatus (HRStatusCode, HRActive, MDT) VALUES (1, 1, @now)", new { now });
                source.Execute("INSERT INTO Sections (SectionCode, Name, MDT) VALUES ('S1', 'Sales', @now)", new { now });
                source.Execute("INSERT INTO Employees (EmployeeCode, Name, SectionCode, HiringDate, HRStatusCode, MDT) VALUES (101, 'Ann One', 'S1', @hired, 1, @now)", new { hired = new DateTime(1999, 1, 1), now });
                source.Execute("INSERT INTO Salary_Details (EmployeeCode, BandCode, Amount, MDT) VALUES (101, 1, 1000, @now)", new { now });
                source.Execute("INSERT INTO VacationDue (EmployeeCode, PYear, AnnualBalance01, MDT) VALUES (101, 2026, 2.5, @now)", new { now });
            }
            // The second argument is the payroll catalog name, read from the source connection
            // string.
            using (var service = new ServiceDomain(databases, new SqlConnectionStringBuilder(databases.Source).InitialCatalog))
            {
                // OnStart takes a string array, passed here empty.
                service.Call("OnStart", new object[] { new string[0] });
                // The four loops wait a minute after their first pass: a change seen before the first of them comes
                // round again came from the forced run.
                service.WaitForFirstPasses(60, out DateTime firstSeen, "ProcessTransferBasicData", "ProcessTransferEmployee", "ProcessTransferSalarDetails", "ProcessTransferVacationDue");
                // 55 seconds after the first passes were seen stays short of the one-minute wait,
                // which leaves a margin before any loop's second pass.
                DateTime secondPasses = firstSeen.AddSeconds(55);
                using (var source = databases.OpenSource())
                {
                    var now = DateTime.Now;
                    // One edit per transfer: a new inactive HR status, a renamed employee, a
                    // raised salary amount and a new annual balance, each stamped with the current
                    // MDT.
                    source.Execute("INSERT INTO HRStatus (HRStatusCode, HRActive, MDT) VALUES (2, 0, @now)", new { now });
                    source.Execute("UPDATE Employees SET Name = 'Ann Two', MDT = @now WHERE EmployeeCode = 101", new { now });
                    source.Execute("UPDATE Salary_Details SET Amount = 1500, MDT = @now WHERE EmployeeCode = 101", new { now });
                    source.Execute("UPDATE VacationDue SET AnnualBalance01 = 4, MDT = @now WHERE EmployeeCode = 101", new { now });
                }
                using (var destination = databases.OpenDestination())
                {
                    destination.Execute("UPDATE ConfigParameter SET ConfigValue = 'true' WHERE ConfigKey = 'SyncForceNow'");
                    // The flag must read false, which shows the loop cleared it, and all four
                    // edits must be present. SingleOrDefault keeps a row that has not arrived yet
                    // from throwing.
                    Func<bool> arrived = () =>
                        destination.Query<string>("SELECT ConfigValue FROM ConfigParameter WHERE ConfigKey = 'SyncForceNow'").Single() == "false"
                        && destination.Query<int>("SELECT COUNT(*) FROM HRStatus WHERE HRStatusCode = 2").Single() == 1
                        && destination.Query<string>("SELECT Name FROM Employees WHERE EmployeeCode = 101").SingleOrDefault() == "Ann Two"
                        && destination.Query<decimal>("SELECT Amount FROM Salary_Details WHERE EmployeeCode = 101").SingleOrDefault() == 1500m
                        && destination.Query<double>("SELECT AnnualBalance01 FROM VacationDue WHERE EmployeeCode = 101").SingleOrDefault() == 4;
                    while (!arrived() && DateTime.Now < secondPasses) Thread.Sleep(500);

                    // The polling above stops when everything has arrived or when the deadline
                    // passes; these two asserts tell those endings apart.
                    Assert.True(arrived(), "the forced run's changes did not arrive before the loops' second pass");
                    Assert.True(DateTime.Now < secondPasses);
                }
                service.Call("OnStop", new object[0]);
                // The forced run must also have logged this line.
                Assert.Contains("Service start by force", service.Played());
            }
        }
    }
}
