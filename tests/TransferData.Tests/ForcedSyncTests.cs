using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "forced sync": when the portal's SyncForceNow is true, the ProcessAllThread loop clears
    /// it and runs basic data, employees, salary details and vacation due at once.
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
        public void ForcedSyncClearsTheFlagAndRunsTheFourTransfers()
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
            using (var destination = databases.OpenDestination())
                destination.Execute("UPDATE ConfigParameter SET ConfigValue = 'true' WHERE ConfigKey = 'SyncForceNow'");
            var common = new CommonRepositry(databases.Source, databases.Destination);
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // The loop's body, as ProcessAllThread runs it while the flag is true.
            Assert.True(bool.Parse(common.GetConfigValue("SyncForceNow")));
            common.StopSyncForceNow("SyncForceNow");
            repository.BasiData();
            repository.EmployeeTransfer();
            repository.SalaryDetailsTransfer();
            repository.VacationDueTransfer();

            Assert.False(bool.Parse(common.GetConfigValue("SyncForceNow")));
            using (var destination = databases.OpenDestination())
            {
                Assert.Equal(1, destination.Query<int>("SELECT COUNT(*) FROM HRStatus WHERE HRStatusCode = 1").Single());
                Assert.Equal(1, destination.Query<int>("SELECT COUNT(*) FROM SecurityUser WHERE EmployeeCode = 101").Single());
                Assert.Equal(1000m, destination.Query<decimal>("SELECT Amount FROM Salary_Details WHERE EmployeeCode = 101").Single());
                Assert.Equal(2.5, destination.Query<double>("SELECT AnnualBalance01 FROM VacationDue WHERE EmployeeCode = 101").Single());
            }
        }
    }
}
