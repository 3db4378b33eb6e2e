namespace BLL.TransferData
{
    /// <summary>
    /// Position group lookup row (PositionsGroups).
    /// </summary>
    internal class PositionGroupsModel
{
		public int PositionGroupCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
}
}
