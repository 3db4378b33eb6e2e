/*
 * These tests run DashBoard against a new payroll and portal database pair from DatabaseFixture.
 * They seed the payroll side with Dapper and read the portal side afterwards. Each test also
 * searches the error log text that ErrorsLoggedDuring collects for the table's name, so a failure
 * that is only logged, not thrown, still fails the test. The first test runs two passes with a
 * payroll edit between them. The second checks which section codes are kept out of the portal.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "dashboard": the ProcessTransferDashboard loop's DashBoard() copies the documents,
    /// installments, housing, health card, certificate, licence and course tables into the portal.
    /// </summary>
    [Collection("databases")]
    public class DashboardTests
    {
        /// <summary>
        /// Shared through the "databases" collection; each test calls NewDatabases for its own
        /// numbered catalogs, so no test sees another's rows.
        /// </summary>
        private readonly DatabaseFixture _fixture;

        public DashboardTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void DashBoardInsertsNewRowsAndUpdatesExistingOnes()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Both housing types go in before the transactions that refer to them by
                // HousingTypeCode 1 and 2.
                source.Execute("INSERT INTO HousingTypes (HousingTypeCode, Name, MDT) VALUES (1, 'Flat', @MDT), (2, 'Villa', @MDT)", new { MDT = DateTime.Now });
                source.Execute("INSERT INTO HousingTransaction (Serial, Name, HousingTypeCode, EmployeeCode, RoomNumber, MDT) VALUES (31, 'Tower A', 1, 0, '101', @MDT), (32, 'Tower B', 2, 0, '102', @MDT)", new { MDT = DateTime.Now });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.DashBoard();
                // The edit runs inside the logged action, between the two passes, so errors from
                // either pass are collected.
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE HousingTypes SET Name = 'Large flat' WHERE HousingTypeCode = 1; UPDATE HousingTransaction SET Name = 'Tower C' WHERE Serial = 32");
                repository.DashBoard();
            });

            // "Housing" matches messages for both HousingTypes and HousingTransaction.
            Assert.DoesNotContain("Housing", errors);
            using (var destination = databases.OpenDestination())
            {
                Assert.Equal(new[] { (1, "Large flat"), (2, "Villa") }, destination.Query<(int, string)>("SELECT HousingTypeCode, Name FROM HousingTypes ORDER BY HousingTypeCode"));
                // The portal keeps the payroll Serial in PayrollSerial. Serial 32 shows the second
                // pass's rename, and there are still exactly two rows, so the existing row was
                // updated, not inserted again.
                Assert.Equal(new[] { (31, "Tower A"), (32, "Tower C") }, destination.Query<(int, string)>("SELECT PayrollSerial, Name FROM HousingTransaction ORDER BY PayrollSerial"));
            }
        }

        [Fact]
        public void SectionsCloseLeavesOutAllAndCaretCodes()
        {
            var databases = _fixture.NewDatabases();
            // The three rows differ only in SectionCode: a plain code, "All" and a code containing
            // '^'.
            using (var source = databases.OpenSource())
                source.Execute("INSERT INTO SectionsClose (SectionCode, PYear, Period, [Close], MDT) VALUES (@SectionCode, 2026, 3, 1, @MDT)",
                    new[] { "10", "All", "10^2" }.Select(code => new { SectionCode = code, MDT = DateTime.Now }));

            string errors = DatabaseFixture.ErrorsLoggedDuring(() => new TransferBasicDataRepositry(databases.Source, databases.Destination).DashBoard());

            Assert.DoesNotContain("SectionsClose", errors);
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { "10" }, destination.Query<string>("SELECT SectionCode FROM SectionsClose"));
        }
    }
}
