namespace BLL.TransferData
{
    /// <summary>
    /// Criminal record check card of an employee.
    /// </summary>
    public class EmployeeCriminalInvestigationModel
	{
		public int EmployeeCode { get; set; }
		public string CardNumber { get; set; }
		public System.DateTime? IssueDate { get; set; }
		public System.DateTime? ExpireDate { get; set; }
		public string IssuePlace { get; set; }
		public string IssueDateHijri { get; set; }
		public string ExpireDateHijri { get; set; }
	}
}
