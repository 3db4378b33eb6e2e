/*
 * Carries one item type: an integer code with English and Arabic names.
 */
namespace BLL.TransferData.Dashboard
{
    public class ItemTypesModel
    {
        public int ItemTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
