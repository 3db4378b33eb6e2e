namespace BLL.TransferData
{
    /// <summary>
    /// Housing type lookup row.
    /// </summary>
    public class HousingTypesModel
	{
		public int HousingTypeCode { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
	}
}
