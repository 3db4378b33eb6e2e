namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class WF_CompensationRequestFinalDayRestSignature
    {
        public long CompensationRequestForADayOfRestId { get; set; }
        public int StepNumber { get; set; }
        public byte Approved { get; set; }
        /// <summary>
        /// Final figures after the factor; the signature with the highest StepNumber gives the ones
        /// used.
        /// </summary>
        public Nullable<double> CompensationBalanceAfterFactor { get; set; }
        public Nullable<double> CompensationMoneyAfterFactor { get; set; }
        public Nullable<double> CompensationOverTimeAfterFactor { get; set; }
    }
}
