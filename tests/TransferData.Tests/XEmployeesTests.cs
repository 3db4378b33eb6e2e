/*
 * Seeds five X_Employees rows and runs X_EmployeeTransfer for November 2026 twice, changing two
 * sections in between. Only the three employees whose service overlaps November must reach the
 * destination, the changed sections must show the new value, and no employee may appear twice. The
 * day and date arguments come from the clock, so the expected rows are the same on any day the
 * test runs.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "X employees": the ProcessX_Employees loop's X_EmployeeTransfer(year, month, day, date)
    /// copies the payroll's X_Employees rows of the employees in service during the period into
    /// the portal, updating what exists.
    /// </summary>
    [Collection("databases")]
    public class XEmployeesTests
    {
        /// <summary>
        /// One column list serves all five seed rows; Dapper runs it once per object.
        /// </summary>
        private const string Insert = "INSERT INTO X_Employees (EmployeeCode, Name, SectionCode, Active, HiringDate, ResignationDate) VALUES (@EmployeeCode, @Name, @SectionCode, @Active, @HiringDate, @ResignationDate)";
        private readonly DatabaseFixture _fixture;

        public XEmployeesTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void EmployeesInServiceAreInsertedThenUpdatedAndOnesOutOfServiceAreLeftOut()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Nullable casts let Dapper send NULL for missing dates. Employee 11 has no hiring
                // date and resigns on 15 November, and employee 12 is hired on 30 November, the
                // month's last day. Both still count as in service.
                source.Execute(Insert, new object[]
                {
                    new { EmployeeCode = 10, Name = "Amal", SectionCode = "S1", Active = 1, HiringDate = (DateTime?)new DateTime(2020, 5, 1), ResignationDate = (DateTime?)null },
                    new { EmployeeCode = 11, Name = "Badr", SectionCode = "S2", Active = 1, HiringDate = (DateTime?)null, ResignationDate = (DateTime?)new DateTime(2026, 11, 15) },
                    new { EmployeeCode = 12, Name = "Dana", SectionCode = "S1", Active = 1, HiringDate = (DateTime?)new DateTime(2026, 11, 30), ResignationDate = (DateTime?)null },
                    // Resigned before the period, and hired after it: neither is in service.
                    new { EmployeeCode = 13, Name = "Fahd", SectionCode = "S2", Active = 0, HiringDate = (DateTime?)new DateTime(2019, 1, 1), ResignationDate = (DateTime?)new DateTime(2026, 10, 31) },
                    new { EmployeeCode = 14, Name = "Hala", SectionCode = "S2", Active = 1, HiringDate = (DateTime?)new DateTime(2026, 12, 1), ResignationDate = (DateTime?)null }
                });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                // The first pass inserts the in-service employees.
                repository.X_EmployeeTransfer(2026, 11, DateTime.Now.Day, DateTime.Now);
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE X_Employees SET SectionCode = 'S3' WHERE EmployeeCode IN (10, 12)");
                repository.X_EmployeeTransfer(2026, 11, DateTime.Now.Day, DateTime.Now);
            });

            // Only logged errors that mention this method fail the test, not every logged error.
            Assert.DoesNotContain("X_EmployeeTransfer", errors);
            using (var destination = databases.OpenDestination())
            {
                var rows = destination.Query<(int EmployeeCode, string Name, string SectionCode)>(
                    "SELECT EmployeeCode, Name, SectionCode FROM X_Employees ORDER BY EmployeeCode").ToList();
                // Employees 13 and 14 are absent, and 10 and 12 carry S3 without duplicates.
                Assert.Equal(new[] { (10, "Amal", "S3"), (11, "Badr", "S2"), (12, "Dana", "S3") }, rows);
            }
        }
    }
}
