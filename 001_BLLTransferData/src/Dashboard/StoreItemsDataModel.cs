/*
 * Holds the stock record of one item in one store: balances and costs, reorder limits, four sales
 * price levels, flags for stopping, back orders, negative balances, tax exemption and closing, and
 * an optional expiry date.
 */
using System;

namespace BLL.TransferData.Dashboard
{
    public class StoreItemsDataModel
    {
        /// <summary>
        /// StoreCode and ItemCode are string codes, while ERPStoreCode and ERPItemCode at the end
        /// are non-nullable ints that read 0 when left unset.
        /// </summary>
        public string StoreItemCode { get; set; }
        public string StoreCode { get; set; }
        public string ItemCode { get; set; }
        public string ShelfLocation { get; set; }
        public double? ActualBalance { get; set; }
        public double? BeginningBlaance { get; set; }
        public double? BeginningCost { get; set; }
        public double? AverageCost { get; set; }
        public double? Reorder { get; set; }
        public double? Minimum { get; set; }
        public double? Maximum { get; set; }
        public double? SaleCommission { get; set; }
        public double? SalesPrice1 { get; set; }
        public double? SalesPrice2 { get; set; }
        public double? SalesPrice3 { get; set; }
        public double? SalesPrice4 { get; set; }
        public bool? Stopped { get; set; }
        public bool? UseBackOrder { get; set; }
        public bool? NegativeBalances { get; set; }
        public bool? TaxExemption { get; set; }
        public bool? Closed { get; set; }
        public double? LastCost { get; set; }
        public double? Reserved { get; set; }
        public string PriceCode { get; set; }
        public DateTime? Expire_Date { get; set; }
        public int ERPStoreCode { get; set; }
        public int ERPItemCode { get; set; }
    }
}
