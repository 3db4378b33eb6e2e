/*
 * Checks that BasiData copies payroll reference tables from the source catalog into the
 * destination catalog, inserting new rows and updating ones it already copied. Each test takes
 * fresh catalogs from the shared fixture and seeds source rows through Dapper. It then runs
 * BasiData once, or twice with a source change between the passes, and reads the destination back.
 * Where error text is captured, it must not name the table's transfer step.
 */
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
        /// <summary>
        /// Shared by every class in the "databases" collection; it supplies the per-test catalogs
        /// and their connection strings.
        /// </summary>
        private readonly DatabaseFixture _fixture;

        public BasicDataTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void BasiDataInsertsNewRowsAndUpdatesExistingOnes()
        {
            // Catalog names carry a counter incremented per call, so each test starts from empty
            // tables and sees no other test's rows.
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Dapper runs the statement once for each element of the array, so this inserts
                // periods 10 and 11.
                source.Execute("INSERT INTO Closing (PYear, Period, CloseDate, MDT) VALUES (@PYear, @Period, @CloseDate, @MDT)",
                    new[]
                    {
                        new { PYear = 2026, Period = 10, CloseDate = new DateTime(2026, 10, 31), MDT = DateTime.Now },
                        new { PYear = 2026, Period = 11, CloseDate = new DateTime(2026, 11, 30), MDT = DateTime.Now }
                    });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // Only text appended to today's error file while the action runs is returned, so
            // failures logged by earlier tests don't count here.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.BasiData();
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE Closing SET CloseDate = @CloseDate WHERE Period = 11", new { CloseDate = new DateTime(2026, 12, 1) });
                repository.BasiData();
            });

            // The pass must log no failure that mentions ClosingTransfer.
            Assert.DoesNotContain("ClosingTransfer", errors);

            using (var destination = databases.OpenDestination())
            {
                // Period is read as a byte, and rows are ordered by period so they can be compared
                // with the expected array.
                var rows = destination.Query<(int PYear, byte Period, DateTime CloseDate)>("SELECT PYear, period, CloseDate FROM Closing ORDER BY period").ToList();
                // Exactly two rows are expected: period 10 unchanged and period 11 carrying the
                // new date, so the second pass added no duplicate.
                Assert.Equal(new[] { (2026, (byte)10, new DateTime(2026, 10, 31)), (2026, (byte)11, new DateTime(2026, 12, 1)) }, rows);
            }
        }

        [Fact]
        public void TablesWithIdentityCodesKeepTheSourceCodes()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Codes 7 and 9 don't start at 1, so the destination can only show them if the
                // source codes are written as they are.
                source.Execute("INSERT INTO Insurer (InsurerCode, Name, MDT) VALUES (@InsurerCode, @Name, @MDT)",
                    new[] { new { InsurerCode = 7, Name = "Seven", MDT = DateTime.Now }, new { InsurerCode = 9, Name = "Nine", MDT = DateTime.Now } });
                // AnnalLessenDue 1 comes back as bool true, and the fractional 30.5 days must
                // survive as a double.
                source.Execute("INSERT INTO VacationType (VacationCode, Name, discount, AnnalLessenDue, MaximumDaysConsumedPerYear, MDT) VALUES (5, 'Annual', 2, 1, 30.5, @MDT)", new { MDT = DateTime.Now });
            }

            string errors = DatabaseFixture.ErrorsLoggedDuring(() => new TransferBasicDataRepositry(databases.Source, databases.Destination).BasiData());

            Assert.DoesNotContain("InsurersTransfer", errors);
            Assert.DoesNotContain("VacationTypeTransfer", errors);
            using (var destination = databases.OpenDestination())
            {
                Assert.Equal(new[] { (7, "Seven"), (9, "Nine") },
                    destination.Query<(int, string)>("SELECT InsurerCode, Name FROM Insurer ORDER BY InsurerCode"));
                var vacation = destination.QuerySingle<(int Code, string Name, byte Discount, bool AnnalLessenDue, double MaximumDays)>(
                    "SELECT VacationCode, Name, discount, AnnalLessenDue, MaximumDaysConsumedPerYear FROM VacationType");
                Assert.Equal((5, "Annual", (byte)2, true, 30.5), vacation);
            }
        }

        [Fact]
        public void RowsMatchedOnOtherColumnsThanTheirSerialAreUpdatedOnTheNextPass()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Both rows use SerialAuto 1; matching on the other columns must still find them
                // on the second pass.
                source.Execute("INSERT INTO CurrenciesRates (SerialAuto, PYear, Period, CurrencyCode, Rate, MDT) VALUES (1, 2026, 3, 2, 3.75, @MDT)", new { MDT = DateTime.Now });
                source.Execute("INSERT INTO Budget (SerialAuto, PYear, Period, SectionCode, PositionCode, Budget, MDT) VALUES (1, 2026, 3, '10', 4, 12, @MDT)", new { MDT = DateTime.Now });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.BasiData();
                using (var source = databases.OpenSource())
                    source.Execute("UPDATE CurrenciesRates SET Rate = 3.8; UPDATE Budget SET Budget = 15");
                repository.BasiData();
            });

            Assert.DoesNotContain("CurrenciesRatesTransfer", errors);
            Assert.DoesNotContain("BudgetTransfer", errors);
            using (var destination = databases.OpenDestination())
            {
                // A one-element expectation means the second pass updated the single row instead
                // of inserting a second one.
                Assert.Equal(new[] { 3.8 }, destination.Query<double>("SELECT Rate FROM CurrenciesRates"));
                Assert.Equal(new[] { 15 }, destination.Query<int>("SELECT Budget FROM Budget"));
            }
        }

        [Fact]
        public void PenaltyCategoriesAndPenaltiesListArrive()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                // Category 4 is seeded first because the penalty below refers to it.
                source.Execute("INSERT INTO PenaltyCategories (PenaltyCategoryCode, Name, Closed, MDT) VALUES (4, 'Delays', 0, @MDT)", new { MDT = DateTime.Now });
                source.Execute("INSERT INTO PenaltiesList (PenaltyCode, Name, Amount1, PenaltyCategoryCode, MDT) VALUES (12, 'Late', 50.5, 4, @MDT)", new { MDT = DateTime.Now });
            }

            new TransferBasicDataRepositry(databases.Source, databases.Destination).BasiData();

            using (var destination = databases.OpenDestination())
            {
                Assert.Equal((4, "Delays"), destination.QuerySingle<(int, string)>("SELECT PenaltyCategoryCode, Name FROM PenaltyCategories"));
                // Amount1 is read as decimal, so 50.5 is compared as 50.5m.
                Assert.Equal((12, "Late", 50.5m, 4), destination.QuerySingle<(int, string, decimal, int)>("SELECT PenaltyCode, Name, Amount1, PenaltyCategoryCode FROM PenaltiesList"));
            }
        }

        [Fact]
        public void MissingNamesAndZeroReligionCodesAreMendedOnTheWay()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
            {
                source.Execute("INSERT INTO PromotionReasons (PromotionReasonCode, Name, Arabic_Name, MDT) VALUES (@Code, @Name, @Arabic_Name, @MDT)",
                    new[] { new { Code = 1, Name = "Merit", Arabic_Name = "Merit (ar)", MDT = DateTime.Now }, new { Code = 2, Name = "Tenure", Arabic_Name = (string)null, MDT = DateTime.Now } });
                source.Execute("INSERT INTO HolidaysMap (DayDate, Name, OnlyReligionCode) VALUES (@DayDate, @Name, @OnlyReligionCode)",
                    new[] { new { DayDate = new DateTime(DateTime.Now.Year, 6, 1), Name = "Feast", OnlyReligionCode = 2 }, new { DayDate = new DateTime(DateTime.Now.Year, 7, 1), Name = "National", OnlyReligionCode = 0 } });
            }

            new TransferBasicDataRepositry(databases.Source, databases.Destination).BasiData();

            using (var destination = databases.OpenDestination())
            {
                // The missing Arabic_Name is filled from Name, so "Tenure" appears.
                Assert.Equal(new[] { "Merit (ar)", "Tenure" }, destination.Query<string>("SELECT Arabic_Name FROM PromotionReasons ORDER BY PromotionReasonCode"));
                // Ordered by date, the June holiday keeps code 2 and the July holiday's 0 arrives
                // as null.
                Assert.Equal(new int?[] { 2, null }, destination.Query<int?>("SELECT OnlyReligionCode FROM HolidaysMap ORDER BY DayDate"));
            }
        }

        [Fact]
        public void ShiftSectionLinksAreMatchedOnSectionAndShiftTogether()
        {
            var databases = _fixture.NewDatabases();
            using (var source = databases.OpenSource())
                source.Execute("INSERT INTO ShiftSection (SectionCode, ShiftCode, MDT) VALUES ('10', 1, @MDT), ('10', 2, @MDT)", new { MDT = DateTime.Now });
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // Two passes: matching on section alone would treat the two links as one row, so both
            // columns must be matched together.
            repository.BasiData();
            repository.BasiData();

            // Each pair must appear exactly once after the second pass.
            using (var destination = databases.OpenDestination())
                Assert.Equal(new[] { ("10", 1), ("10", 2) }, destination.Query<(string, int)>("SELECT SectionCode, ShiftCode FROM ShiftSection ORDER BY ShiftCode"));
        }
    }
}
