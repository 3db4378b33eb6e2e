/*
 * Holds one employee's monthly time attendance evaluation for a PYear and Period: points, reason,
 * action date with its Hijri string, notes, exemption and MDT.
 */
namespace BLL.TransferData
{
    public class TimeAttendanceEvaluationMonthlyModel
	{
		public int EmployeeCode { get; set; }
		public int PYear { get; set; }
		public int Period { get; set; }
		public double? Points { get; set; }
		public int ReasonCode { get; set; }
		public System.DateTime? ActionDate { get; set; }
		public string ActionDateHijri { get; set; }
		public string NotesNumber { get; set; }
		public string NotesText { get; set; }
		public byte Exemption { get; set; }
		public System.DateTime? MDT { get; set; }
	}
}
