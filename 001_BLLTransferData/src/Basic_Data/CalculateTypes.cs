/*
 * Carries one calculation type: an integer code with English and Arabic names.
 */
namespace BLL.TransferData.Basic_Data
{
    public class CalculateTypes
    {
        public int CalculateType { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
