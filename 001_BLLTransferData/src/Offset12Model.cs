/*
 * Holds one period's settings row, keyed by ID, PYear and Period. Its fields are nullable doubles:
 * percentages, totals, cash values, and three numbered sets of totals, percentages and maxima.
 */
namespace BLL.TransferData
{
    public class Offset12Model
	{
		public int ID { get; set; }
		public int PYear { get; set; }
		/// <summary>
		/// Period is a byte and PYear an int, and neither is nullable, unlike every value field
		/// below.
		/// </summary>
		public byte Period { get; set; }
		public double? PerForG { get; set; }
		public double? PerForNG { get; set; }
		public double? TotalGuestSalary { get; set; }
		public double? TotalNonGuestSalary { get; set; }
		public byte? Way { get; set; }
		public double? CashForGuest { get; set; }
		public double? CashForNonGuest { get; set; }
		public double? CashForAll { get; set; }
		public double? Shery { get; set; }
		public double? SpecialPercent { get; set; }
		public double? PerForInsurance { get; set; }
		public double? G4 { get; set; }
		/// <summary>
		/// TotalSalary, PerT and SMax each come in sets numbered 0, 1 and 2. Each is a separate
		/// nullable value that is not computed here.
		/// </summary>
		public double? TotalSalary0 { get; set; }
		public double? TotalSalary1 { get; set; }
		public double? TotalSalary2 { get; set; }
		public double? PerT0 { get; set; }
		public double? PerT1 { get; set; }
		public double? PerT2 { get; set; }
		public double? SMax0 { get; set; }
		public double? SMax1 { get; set; }
		public double? SMax2 { get; set; }

	}
}
