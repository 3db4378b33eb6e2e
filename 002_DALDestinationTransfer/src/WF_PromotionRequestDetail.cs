/*
 * Holds one salary band line of a promotion request: the band, its old and new decimal amounts,
 * and references to the band's Basis row and to the parent request.
 */
namespace DAL.DestinationTransfer
{
    public partial class WF_PromotionRequestDetail
    {
        public int PromotionRequestDetailCode { get; set; }
        public int PromotionRequestCode { get; set; }
        public int BandCode { get; set; }
        public decimal OldAmount { get; set; }
        public decimal NewAmount { get; set; }
    
        public virtual Basis Basis { get; set; }
        public virtual WF_PromotionRequest WF_PromotionRequest { get; set; }
    }
}
