/*
 * Describes one salary band: its code, Arabic and English names, a value and a local value as
 * doubles, a currency name, and two flags.
 */
namespace Models.Admin
{
    public class SalaryDetailsItem
    {
        public int BandCode { get; set; }
        public string BandNameAr { get; set; }
        public string BandNameEn { get; set; }
        public double BandValue { get; set; }
        public double BandLocalValue { get; set; }
        public bool IsEffect { get; set; }
        public bool IsHide { get; set; }
        public string CurrncyName { get; set; }
    }
}
