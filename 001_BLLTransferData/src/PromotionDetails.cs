/*
 * Holds one band's old and new decimal amounts for a promotion, with PromotionRequestCode,
 * EmployeeCode and Serial typed the same as in Promotion.
 */
using System;

namespace BLL.TransferData
{
    public class PromotionDetails
    {
        public int PromotionRequestDetailCode { get; set; }
        public int PromotionRequestCode { get; set; }
        public int BandCode { get; set; }
        public decimal OldAmount { get; set; }
        public decimal NewAmount { get; set; }
        public int EmployeeCode { get; set; }
        public double Serial { get; set; }
        public byte CurrencyCode { get; set; }
        public DateTime? MDT { get; set; }
    }
}
