/*
 * Holds one employee's required-document entry: its serial, document type, state, and who added or
 * changed it and when.
 */
namespace BLL.TransferData
{
    public class RequiredDocumentsModel
	{
		/// <summary>
		/// Serial is the only nullable number here, so a new entry can exist before it has one.
		/// </summary>
		public System.Int32? Serial { get; set; }

		public System.Int32 EmployeeCode { get; set; }

		public System.Int32 RequiredDocumentTypeCode { get; set; }

		public System.Int32 DocumentState { get; set; }

		public System.String RecordAddBy { get; set; }

		public System.DateTime? RecordAddDate { get; set; }

		public System.String RecordLastChangeBy { get; set; }

		public System.DateTime? RecordChangeDate { get; set; }

	}
}
