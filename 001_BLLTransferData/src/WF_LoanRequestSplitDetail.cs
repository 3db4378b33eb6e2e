/*
 * Holds one split share: a double percentage with its calculate number, installment count, period
 * and year; none of its fields points to a request.
 */
namespace BLL.TransferData
{
    public class WF_LoanRequestSplitDetail
    {
        public double LoanPercentage { get; set; }
        public int CalculateNumber { get; set; }
        public int InstallmentsCount { get; set; }
        public int Period { get; set; }
        public int PYear { get; set; }
    }
}
