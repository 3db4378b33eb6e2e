/*
 * Describes one item category with its names and six general-ledger account codes for sales,
 * inventory, cost of goods, returned sales, returned purchases and purchases.
 */
namespace BLL.TransferData.Dashboard
{
    public class ItemCategoriesModel
    {
        public string CategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string GLSalesAccount { get; set; }
        public string GLInventoryAccount { get; set; }
        public string GLCostOfGoodsAccount { get; set; }
        public string GLReturnedSalesAccount { get; set; }
        public string GLReturnedPurchasesAccount { get; set; }
        public string GLPurchasesAccount { get; set; }
        /// <summary>
        /// Closed is a nullable int here, unlike the bool? closed flags of the other models.
        /// </summary>
        public int? Closed { get; set; }
    }
}
