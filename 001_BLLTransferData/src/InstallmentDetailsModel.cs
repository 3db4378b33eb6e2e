namespace BLL.TransferData
{
    /// <summary>
    /// One period's part of an installment; LinkSerial is the Serial of its InstallmentModel header.
    /// </summary>
    public class InstallmentDetailsModel
	{
		public int Serial { get; set; }
		public int LinkSerial { get; set; }
		public int? MyYear { get; set; }
		public byte? Period { get; set; }
		public double? Amount { get; set; }
		public bool? Closed { get; set; }
		public int? CalculateNumber { get; set; }
		public double? Remnant { get; set; }
		public bool? ManualPayment { get; set; }
		public System.DateTime? PaymentDate { get; set; }
		public string PaymentDateHijri { get; set; }
		public string PaymentComment { get; set; }
		public bool? Suspended { get; set; }
	}
}
