/*
 * Seeds four X_Salary_Details lines and runs X_SalaryTransfer for November 2026 twice, raising
 * every amount by 100 in between. The three lines whose dates overlap November must reach the
 * destination with the raised amounts, and no line may be doubled. The line that ended in October
 * must stay out on both passes.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "X salary": the ProcessX_Salary loop's X_SalaryTransfer(year, month, day, date) copies
    /// the payroll's X_Salary_Details lines in force during the period (with DefaultDate "g", the
    /// last closed period) into the portal, updating what exists.
    /// </summary>
    [Collection("databases")]
    public class XSalaryTests
    {
        /// <summary>
        /// One column list serves all four seed lines; Dapper runs it once per object.
        /// </summary>
        private const string Insert = "INSERT INTO X_Salary_Details (SerialAuto, EmployeeCode, BandCode, Amount, StartDate, EndDate) VALUES (@SerialAuto, @EmployeeCode, @BandCode, @Amount, @StartDate, @EndDate)";
        private readonly DatabaseFixture _fixture;

        public XSalaryTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void LinesInForceAreInsertedThenUpdatedAndAnEndedLineIsLeftOut()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                source.Execute(Insert, new object[]
                {
                    new { SerialAuto = 1, EmployeeCode = 10, BandCode = 1, Amount = 5000.0, StartDate = (DateTime?)new DateTime(2025, 1, 1), EndDate = (DateTime?)null },
                    new { SerialAuto = 2, EmployeeCode = 10, BandCode = 2, Amount = 800.0, StartDate = (DateTime?)null, EndDate = (DateTime?)new DateTime(2026, 11, 1) },
                    new { SerialAuto = 3, EmployeeCode = 11, BandCode = 1, Amount = 6000.0, StartDate = (DateTime?)new DateTime(2026, 11, 30), EndDate = (DateTime?)null },
                    // Ended before the period: not in force, so it stays in the payroll.
                    new { SerialAuto = 4, EmployeeCode = 11, BandCode = 2, Amount = 900.0, StartDate = (DateTime?)new DateTime(2025, 1, 1), EndDate = (DateTime?)new DateTime(2026, 10, 31) }
                });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.X_SalaryTransfer(2026, 11, DateTime.Now.Day, DateTime.Now);
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE X_Salary_Details SET Amount = Amount + 100");
                repository.X_SalaryTransfer(2026, 11, DateTime.Now.Day, DateTime.Now);
            });

            // Only logged errors that mention this method fail the test.
            Assert.DoesNotContain("X_SalaryTransfer", errors);
            using (var destination = databases.OpenDestination())
            {
                var rows = destination.Query<(int SerialAuto, int EmployeeCode, int BandCode, double Amount)>(
                    "SELECT SerialAuto, EmployeeCode, BandCode, Amount FROM X_Salary_Details ORDER BY SerialAuto").ToList();
                // Each amount is 100 above its seed (5000 to 5100, 800 to 900, 6000 to 6100), so
                // the second pass updated the existing rows. Serial 4 is absent.
                Assert.Equal(new[] { (1, 10, 1, 5100.0), (2, 10, 2, 900.0), (3, 11, 1, 6100.0) }, rows);
            }
        }
    }
}
