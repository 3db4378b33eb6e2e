namespace BLL.TransferData
{
    /// <summary>
    /// Planned course group: where and when a course is given, its cost and size.
    /// </summary>
    public class CoursesPlanningModel
	{
		public int GroupNumber { get; set; }
		public int? CourseCode { get; set; }
		public string TrainingPlace { get; set; }
		/// <summary>
		/// Start date; the column is spelled Datafrom, and DataTo is the end date.
		/// </summary>
		public System.DateTime? Datafrom { get; set; }
		public System.DateTime? DataTo { get; set; }
		public double? TotalHours { get; set; }
		public double? DaysCount { get; set; }
		public double? Cost { get; set; }
		public int? RefundMonths { get; set; }
		public int? EmployeesCount { get; set; }
		public string DatafromHijri { get; set; }
		public string DataToHijri { get; set; }
	}
}
