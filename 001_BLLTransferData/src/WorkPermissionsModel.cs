/*
 * Holds one employee's work permission: number, issue and expiry dates, issue place, a string
 * period and a comment.
 */
namespace BLL.TransferData
{
    public class WorkPermissionsModel
	{
		public int EmployeeCode { get; set; }
		public string PermissionsNumber { get; set; }
		public System.DateTime? IssueDate { get; set; }
		public System.DateTime? ExpireDate { get; set; }
		public string IssuePlace { get; set; }
		public string period { get; set; }
		public string Comment { get; set; }
	}
}
