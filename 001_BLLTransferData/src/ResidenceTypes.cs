/*
 * Pairs an int ResidenceCode with two name strings, as auto-properties with no logic.
 */
namespace BLL.TransferData
{
    public class ResidenceTypes
    {
        public int ResidenceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
