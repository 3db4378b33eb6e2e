namespace BLL.TransferData
{
    /// <summary>
    /// Installment header row; InstallmentDetailsModel rows point at it through LinkSerial.
    /// </summary>
    public class InstallmentModel
	{
		public int Serial { get; set; }
		public int EmployeeCode { get; set; }
		public int BandCode { get; set; }
		public double? Total { get; set; }
		public double? Count { get; set; }
		public byte? StartPeriod { get; set; }
		public string Comment { get; set; }
		public double? Paid { get; set; }
		public double? NotPaid { get; set; }
		public bool? Closed { get; set; }
		public int? CalculateNumber { get; set; }
		public byte? CurrencyCode { get; set; }
		public double? MonthRate { get; set; }
		public bool? Imported { get; set; }
		public string AddBy { get; set; }
		public System.DateTime? AddDate { get; set; }
		public string LastChangeBy { get; set; }
		public System.DateTime? ChangeDate { get; set; }
		public System.DateTime? InstallmentDate { get; set; }
		public double? TotalSuspended { get; set; }
		public bool? Approved { get; set; }
		public string InstallmentDateHijri { get; set; }
		public int? PYear { get; set; }
		public byte? Period { get; set; }
		/// <summary>
		/// Serial of the request the installment came from, if any.
		/// </summary>
		public int? RequestSerialLink { get; set; }
	}
}
