namespace BLL.TransferData
{
    /// <summary>
    /// Training course lookup row.
    /// </summary>
    public class CoursesModel
	{
		public int CourseCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
		public int? CourseTypeCode { get; set; }
	}
}
