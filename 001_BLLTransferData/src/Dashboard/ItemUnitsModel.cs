/*
 * Describes one unit of measure, with an optional LinkedGaugeCode and a nullable LinkFactor stored
 * beside it.
 */
namespace BLL.TransferData.Dashboard
{
    public class ItemUnitsModel
    {
        public string GaugeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string LinkedGaugeCode { get; set; }
        public double? LinkFactor { get; set; }
        public bool? Closed { get; set; }
    }
}
