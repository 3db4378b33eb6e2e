namespace BLL.TransferData
{
    /// <summary>
    /// Course type lookup row.
    /// </summary>
    public class CoursesTypesModel
	{
		public int CourseTypeCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
	}
}
