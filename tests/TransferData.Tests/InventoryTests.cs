/*
 * Checks that InventoryTransfer copies a store database into the portal, gives stores and items
 * new portal keys and translates the codes they refer to. The test fills the store side with
 * stores, categories, types, units, three items, two balances, a cost-centre tree and two
 * accounts. It runs the transfer, renames every row and raises the balances, then runs it again.
 * One portal row per source row, carrying the second pass's values, shows that the second pass
 * updates rather than inserts.
 */
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "inventory": with HaveStore=true the ProcessTransferInventory loop's
    /// InventoryTransfer(store connection) copies the store database's stores, item categories,
    /// types, units, items, store items, cost-centre chart and chart of accounts into the portal,
    /// updating what exists.
    /// </summary>
    [Collection("databases")]
    public class InventoryTests
    {
        private readonly DatabaseFixture _fixture;

        public InventoryTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void StoreDataIsInsertedUnderPortalKeysThenUpdated()
        {
            var databases = _fixture.NewDatabases();
            using (var store = databases.OpenStore())
            {
                // Item I3 names gauge '9', which no ScnItemGauges row has.
                store.Execute(@"INSERT INTO ScnStores (StoreCode, Name, Closed) VALUES ('S01', 'Main', 0), ('S02', 'Branch', 0);
                    INSERT INTO ScnItemCategories (CategoryCode, Name, Closed) VALUES ('C1', 'Tools', 0), ('C2', 'Parts', 0);
                    INSERT INTO ScnItemTypes (ItemTypeCode, Name) VALUES (7, 'Stock'), (8, 'Service');
                    INSERT INTO ScnItemGauges (GaugeCode, Name) VALUES ('5', 'Piece'), ('6', 'Box');
                    INSERT INTO ScnItems (ItemCode, Name, ItemTypeCode, CategoryCode, GaugeCode) VALUES ('I1', 'Hammer', 7, 'C1', '5'), ('I2', 'Bolt', 8, 'C2', '6'), ('I3', 'Nut', 8, 'C2', '9');
                    INSERT INTO ScnStoreItemsData (StoreCode, ItemCode, ActualBalance) VALUES ('S01', 'I1', 5), ('S02', 'I2', 10);
                    INSERT INTO ChartOfCostCenters (CostCenterId, Name, MyFather, CostCenterLevel, Closed) VALUES (100, 'Admin', NULL, 1, 0), (110, 'HR', '100', 2, 0);
                    INSERT INTO ChartOfAccounts (AccountCode, Name, Account_Type, CostCenterType, Closed) VALUES ('1101', 'Cash', 1, 0, 0), ('1102', 'Bank', 1, 0, 0)");
            }
            // The repository gets only the payroll and portal connections; the store connection is
            // passed to each InventoryTransfer call.
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.InventoryTransfer(databases.Store);
                // Appends '+' to every name with the || operator and raises both balances by one,
                // so every copied row changes between passes.
                using (var store = databases.OpenStore())
                    store.Execute(@"UPDATE ScnStores SET Name = Name || '+'; UPDATE ScnItems SET Name = Name || '+';
                        UPDATE ScnStoreItemsData SET ActualBalance = ActualBalance + 1;
                        UPDATE ChartOfCostCenters SET Name = Name || '+'; UPDATE ChartOfAccounts SET Name = Name || '+'");
                repository.InventoryTransfer(databases.Store);
            });

            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                // Portal store codes run 1 and 2 in source order, and the source code is kept as
                // StoreNumber.
                Assert.Equal(new[] { (1, "S01", "Main+"), (2, "S02", "Branch+") },
                    destination.Query<(int, string, string)>("SELECT StoreCode, StoreNumber, Name FROM INV_Stores ORDER BY StoreCode"));
                // Items carry the portal's keys of their type, category and unit; the nut's unit
                // code names no unit, so it goes in with unit 0.
                Assert.Equal(new[] { (1, "I1", "Hammer+", 1, "1", 1), (2, "I2", "Bolt+", 2, "2", 2), (3, "I3", "Nut+", 2, "2", 0) },
                    destination.Query<(int, string, string, int, string, int)>("SELECT ItemCode, ItemNumber, Name, ItemTypeCode, CategoryCode, UnitCode FROM INV_Items ORDER BY ItemCode"));
                // Balances 5 and 10 are each raised by one, and store and item refer to portal
                // keys rather than 'S01' or 'I1'.
                Assert.Equal(new[] { (1, 1, 6.0), (2, 2, 11.0) },
                    destination.Query<(int, int, double)>("SELECT StoreCode, ItemCode, ActualBalance FROM INV_StoreItemsData ORDER BY StoreItemCode"));
                // Cost centres and accounts keep their source numbers as keys.
                Assert.Equal(new[] { (100, "Admin+"), (110, "HR+") },
                    destination.Query<(int, string)>("SELECT CostCenterId, Name FROM ChartOfCostCenters ORDER BY CostCenterId"));
                Assert.Equal(new[] { (1101, "Cash+"), (1102, "Bank+") },
                    destination.Query<(int, string)>("SELECT AccountCode, Name FROM ChartOfAccounts ORDER BY AccountCode"));
            }
        }
    }
}
