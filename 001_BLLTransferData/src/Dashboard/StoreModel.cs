/*
 * Holds one store: its string code, English and Arabic names, a general-ledger account code and an
 * optional closed flag.
 */
namespace BLL.TransferData.Dashboard
{
    public class StoreModel
    {
        public string StoreCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string GLAccount { get; set; }
        public bool? Closed { get; set; }
    }
}
