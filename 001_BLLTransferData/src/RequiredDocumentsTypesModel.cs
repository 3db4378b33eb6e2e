/*
 * Holds one required-document type: its int code and English and Arabic names.
 */
namespace BLL.TransferData
{
    public class RequiredDocumentsTypesModel
	{
		public int RequiredDocumentTypeCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
	}
}
