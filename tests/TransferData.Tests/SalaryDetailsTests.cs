/*
 * Runs the salary-details loop twice against the same repository. The first run should copy only
 * employee 101's bands, since 102's HR status is inactive. The source then changes band 1 to 1100
 * and deletes band 2. After the second run the destination should hold just (101, 1, 1100), which
 * shows both the update and the removal of a dropped band.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "salary details": the ProcessTransferSalarDetails loop copies the salary bands of active
    /// employees (SalaryDetailsTransfer), then drops the portal's bands the payroll no longer has
    /// (DeleteSalaryDetailsBandCodeTransfer).
    /// </summary>
    [Collection("databases")]
    public class SalaryDetailsTests
    {
        private readonly DatabaseFixture _fixture;

        public SalaryDetailsTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void SalaryDetailsOfActiveEmployeesAreCopiedAndRemovedBandsDropped()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                var now = DateTime.Now;
                source.Execute("INSERT INTO HRStatus (HRStatusCode, HRActive) VALUES (1, 1), (2, 0)");
                source.Execute("INSERT INTO Employees (EmployeeCode, HRStatusCode) VALUES (101, 1), (102, 2)"); // Country SA: HRActive decides
                source.Execute("INSERT INTO Salary_Details (EmployeeCode, BandCode, Amount, MDT) VALUES (101, 1, 1000, @now), (101, 2, 200, @now), (102, 1, 900, @now)", new { now });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);
            // Both runs use the same order: copy the bands first, then drop the bands that are
            // gone.
            Action loop = () =>
            {
                repository.SalaryDetailsTransfer();
                repository.DeleteSalaryDetailsBandCodeTransfer();
            };

            string errors = DatabaseFixture.ErrorsLoggedDuring(loop);

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { (101, 1, 1000m), (101, 2, 200m) }, destination.Query<(int, int, decimal)>("SELECT EmployeeCode, BandCode, Amount FROM Salary_Details ORDER BY EmployeeCode, BandCode"));

            using (var source = databases.OpenSource())
            {
                // MDT is left unchanged here, yet the second run is expected to carry the new
                // amount of 1100.
                source.Execute("UPDATE Salary_Details SET Amount = 1100 WHERE EmployeeCode = 101 AND BandCode = 1");
                // Band 2 is now gone from the source, so the delete step is expected to remove it
                // from the destination.
                source.Execute("DELETE FROM Salary_Details WHERE BandCode = 2");
            }
            errors = DatabaseFixture.ErrorsLoggedDuring(loop);

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { (101, 1, 1100m) }, destination.Query<(int, int, decimal)>("SELECT EmployeeCode, BandCode, Amount FROM Salary_Details"));
        }
    }
}
