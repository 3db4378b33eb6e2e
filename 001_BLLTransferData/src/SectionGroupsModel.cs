namespace BLL.TransferData
{
    /// <summary>
    /// Section group lookup row (SectionsGroups).
    /// </summary>
    public class SectionGroupsModel
	{
		public int SectionGroupCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
	}
}
