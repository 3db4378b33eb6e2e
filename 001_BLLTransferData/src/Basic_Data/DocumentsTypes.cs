/*
 * Carries one document type: a string code with English and Arabic names.
 */
namespace BLL.TransferData.Basic_Data
{
    public class DocumentsTypes
    {
        public string DocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
