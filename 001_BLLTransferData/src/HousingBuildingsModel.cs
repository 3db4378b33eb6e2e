namespace BLL.TransferData
{
    /// <summary>
    /// Housing building lookup row; BuildingCode is a string code, as in StaffRooms.
    /// </summary>
    public class HousingBuildingsModel
	{
		public string BuildingCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
	}
}
