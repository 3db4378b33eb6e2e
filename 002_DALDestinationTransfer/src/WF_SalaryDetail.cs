/*
 * Holds one salary band line keyed by NewHireRequestCode, with Amount and LocalAmount stored as
 * separate decimals and two string forms of LocalAmount. Nothing here keeps these values in
 * agreement.
 */
namespace DAL.DestinationTransfer
{
    public partial class WF_SalaryDetail
    {
        public int SalaryDetailCode { get; set; }
        public int BandCode { get; set; }
        public decimal Amount { get; set; }
        public byte CurrencyCode { get; set; }
        public decimal LocalAmount { get; set; }
        public string Insurable { get; set; }
        public int NewHireRequestCode { get; set; }
        public string LocalAmountNumberingEn { get; set; }
        public string LocalAmountNumberingAr { get; set; }
    
        public virtual Basis Basis { get; set; }
        public virtual Currency Currencies { get; set; }
    }
}
