namespace BLL.TransferData
{
    /// <summary>
    /// Health card of an employee, with its training end date and invoice.
    /// </summary>
    public class HealthCardModel
	{
		public int EmployeeCode { get; set; }
		public string CardNumber { get; set; }
		public System.DateTime? IssueDate { get; set; }
		public System.DateTime? ExpireDate { get; set; }
		public string IssuePlace { get; set; }
		public string IssueDateHijri { get; set; }
		public string ExpireDateHijri { get; set; }
		public System.DateTime? EndTrainingDate { get; set; }
		public string EndTrainingDateHijri { get; set; }
		public string InvoiceNumber { get; set; }
		public System.DateTime? InvoiceDate { get; set; }
		public string InvoiceDateHijri { get; set; }
	}
}
