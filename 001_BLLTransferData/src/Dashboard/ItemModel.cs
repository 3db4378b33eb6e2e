/*
 * Carries one inventory item: its codes and names, links to a type, a category and a gauge by
 * their codes, six free group fields, optional dimensions and weight, commercial settings such as
 * customs duty, tax code and commission, and several numeric flags.
 */
namespace BLL.TransferData.Dashboard
{
    public class ItemModel
    {
        public string ItemCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? ItemTypeCode { get; set; }
        public string Alternative_Code { get; set; }
        /// <summary>
        /// CategoryCode and GaugeCode are strings, matching the code types of ItemCategoriesModel
        /// and ItemUnitsModel, while ItemTypeCode above is a nullable int matching the int code of
        /// ItemTypesModel.
        /// </summary>
        public string CategoryCode { get; set; }
        public string GaugeCode { get; set; }
        public string DescriptionEnglish { get; set; }
        public string DescriptionArabic { get; set; }
        public string Group1 { get; set; }
        public string Group2 { get; set; }
        public string Group3 { get; set; }
        public string Group4 { get; set; }
        public string Group5 { get; set; }
        public string Group6 { get; set; }
        public double? Length { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }
        public double? Weight { get; set; }
        public double? CustomsDuty { get; set; }
        public string Vendor { get; set; }
        public int? CostingMethod { get; set; }
        public int? InactiveFlag { get; set; }
        public string TaxCode { get; set; }
        public double? SalesComission { get; set; }
        public int? IsCopied { get; set; }
        public double? UserParam1 { get; set; }
        public double? UserParam2 { get; set; }
        public int? AdjPrice { get; set; }
        public double? ForSale { get; set; }
        public double? ForPuy { get; set; }
        public double? ExpireRequired { get; set; }
        /// <summary>
        /// UnitCode is the only value-type property here that is not nullable, so it reads 0 when
        /// never set.
        /// </summary>
        public int UnitCode { get; set; }
    }
}
