namespace BLL.TransferData
{
    /// <summary>
    /// Air ticket due row of an employee; only EmployeeCode and AirlineCode are copied to the destination.
    /// </summary>
    public class AirTicketDue
	{
		public int EmployeeCode { get; set; }
		public int? AirlineCode { get; set; }
	}
}
