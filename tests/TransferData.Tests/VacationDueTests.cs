/*
 * Runs VacationDueTransfer twice against one seeded payroll. The first pass must copy a promotion,
 * a balance, an air ticket row, a vacation due row and two leave transactions. Between passes the
 * test raises the vacation due balance, deletes leave 2 from the source and records it in
 * LeaveTransactionsDeleted. The second pass must then update the balance, remove leave 2 from the
 * destination and leave LeaveTransactionsDeleted empty in the source.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "vacation due": the ProcessTransferVacationDue loop's VacationDueTransfer() replays the
    /// payroll's deleted leaves, then copies promotions, balances, air tickets, vacation due and
    /// leave transactions into the portal, updating what exists.
    /// </summary>
    [Collection("databases")]
    public class VacationDueTests
    {
        private readonly DatabaseFixture _fixture;

        public VacationDueTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void VacationDueTransferCopiesBalancesAndReplaysDeletedLeaves()
        {
            var databases = _fixture.NewDatabases();
            // Two one-day leaves; february is reused in the deletion record so its dates match the
            // copied leave 2.
            var january = new DateTime(2026, 1, 5);
            var february = new DateTime(2026, 2, 9);
            using (var source = databases.OpenSource())
            {
                // One timestamp serves every MDT value in the seed.
                var now = DateTime.Now;
                source.Execute("INSERT INTO Promotions (Serial, EmployeeCode, PromotionReasonCode, NewSalary, MDT) VALUES (1, 101, 1, 5000, @now)", new { now });
                source.Execute("INSERT INTO VacationsBalances (EmployeeCode, PYear, Period, BAnnual, MDT) VALUES (101, 2026, 1, 21, @now)", new { now });
                source.Execute("INSERT INTO SaveAirTicket (EmployeeCode, PYear, Period, MonthNumber, MDT) VALUES (101, 2026, 1, 3, @now)", new { now });
                // This row is not checked after the first pass; its value after the update checks
                // the update path.
                source.Execute("INSERT INTO VacationDue (EmployeeCode, PYear, AnnualBalance01, MDT) VALUES (101, 2026, 2.5, @now)", new { now });
                // Dapper runs the INSERT once per element, so serials 1 and 2 are both stored.
                source.Execute("INSERT INTO LeaveTransaction (Serial, EmployeeCode, VacationCode, FromDate, ToDate, DaysCount, MDT) VALUES (@Serial, 101, 1, @From, @From, 1, @now)",
                    new[] { new { Serial = 1, From = january, now }, new { Serial = 2, From = february, now } });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // The method group is passed straight in as the action to watch for logged errors.
            string errors = DatabaseFixture.ErrorsLoggedDuring(repository.VacationDueTransfer);

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                Assert.Equal(5000, destination.Query<double>("SELECT NewSalary FROM Promotions WHERE Serial = 1").Single());
                Assert.Equal(21, destination.Query<double>("SELECT BAnnual FROM VacationsBalances WHERE EmployeeCode = 101 AND PYear = 2026 AND Period = 1").Single());
                Assert.Equal(3, destination.Query<int>("SELECT MonthNumber FROM SaveAirTicket WHERE EmployeeCode = 101").Single());
                // Both leaves are present before any deletion is recorded.
                Assert.Equal(new[] { 1, 2 }, destination.Query<int>("SELECT Serial FROM LeaveTransaction ORDER BY Serial"));
            }

            using (var source = databases.OpenSource())
            {
                source.Execute("UPDATE VacationDue SET AnnualBalance01 = 4 WHERE EmployeeCode = 101");
                source.Execute("DELETE FROM LeaveTransaction WHERE Serial = 2");
                // This record mirrors leave 2's serial, employee, type and dates, and it is what
                // the second pass replays against the destination.
                source.Execute("INSERT INTO LeaveTransactionsDeleted (Serial, EmployeeCode, VacationCode, FromDate, ToDate, MDT) VALUES (2, 101, 1, @february, @february, @now)", new { february, now = DateTime.Now });
            }
            errors = DatabaseFixture.ErrorsLoggedDuring(repository.VacationDueTransfer);

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                // A single row holding 4 means 2.5 was updated in place, not duplicated.
                Assert.Equal(4, destination.Query<double>("SELECT AnnualBalance01 FROM VacationDue WHERE EmployeeCode = 101 AND PYear = 2026").Single());
                // Only serial 1 remains, so the replayed deletion removed leave 2 from the
                // destination.
                Assert.Equal(new[] { 1 }, destination.Query<int>("SELECT Serial FROM LeaveTransaction"));
            }
            using (var source = databases.OpenSource())
                Assert.Equal(0, source.Query<int>("SELECT COUNT(*) FROM LeaveTransactionsDeleted").Single());
        }
    }
}
