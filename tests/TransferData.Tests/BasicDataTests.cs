using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "basic data": the ProcessTransferBasicData loop's BasiData() copies the payroll's
    /// reference tables into the portal, updating what exists.
    /// </summary>
    [Collection("databases")]
    public class BasicDataTests
    {
        private readonly DatabaseFixture _fixture;

        public BasicDataTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void BasiDataInsertsNewRowsAndUpdatesExistingOnes()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                source.Execute("INSERT INTO Closing (PYear, Period, CloseDate, MDT) VALUES (@PYear, @Period, @CloseDate, @MDT)",
                    new[]
                    {
                        new { PYear = 2026, Period = 10, CloseDate = new DateTime(2026, 10, 31), MDT = DateTime.Now },
                        new { PYear = 2026, Period = 11, CloseDate = new DateTime(2026, 11, 30), MDT = DateTime.Now }
                    });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.BasiData();
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE Closing SET CloseDate = @CloseDate WHERE Period = 11", new { CloseDate = new DateTime(2026, 12, 1) });
                repository.BasiData();
            });

            Assert.DoesNotContain("ClosingTransfer", errors);

            using (var destination = databases.OpenDestination())
            {
                var rows = destination.Query<(int PYear, byte Period, DateTime CloseDate)>("SELECT PYear, period, CloseDate FROM Closing ORDER BY period").ToList();
                Assert.Equal(new[] { (2026, (byte)10, new DateTime(2026, 10, 31)), (2026, (byte)11, new DateTime(2026, 12, 1)) }, rows);
            }
        }
    }
}
