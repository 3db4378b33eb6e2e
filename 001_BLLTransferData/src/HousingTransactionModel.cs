namespace BLL.TransferData
{
    /// <summary>
    /// Housing of an employee in a building room.
    /// </summary>
    public class HousingTransactionModel
	{
		/// <summary>
		/// The source row's serial; the destination keeps it in PayrollSerial.
		/// </summary>
		public int Serial { get; set; }
		/// <summary>
		/// Destination match key, set from Serial before the write.
		/// </summary>
		public int? PayrollSerial { get; set; }
		public string Name { get; set; }
		public string Arabic_Name { get; set; }
		public int? HousingTypeCode { get; set; }
		public int EmployeeCode { get; set; }
		public string BuildingCode { get; set; }
		public string RoomNumber { get; set; }
		/// <summary>
		/// A position name as read from the source; replaced by the destination PositionCode before the write.
		/// </summary>
		public string Position { get; set; }
		public System.DateTime? HousingDate { get; set; }
	}
}
