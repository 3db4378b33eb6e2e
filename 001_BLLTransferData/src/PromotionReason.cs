/*
 * Holds one promotion reason: a byte code, English and Arabic names, and a nullable SocialIncrease
 * flag.
 */
namespace BLL.TransferData
{
    public class PromotionReason
    {
		
			public byte PromotionReasonCode{get;set;}
			public string Name{get;set;}
			public string Arabic_Name{get;set;}
			public bool? SocialIncrease{get;set;}
		
		
		
   
}
}
