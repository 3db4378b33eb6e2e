namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class WF_CompensationAllowanceTypes
    {
        public int CompensationAllowanceTypeCode { get; set; }
        /// <summary>
        /// Leave type code used when the compensation is taken as leave balance.
        /// </summary>
        public int VacationType { get; set; }
        public Nullable<int> ShiftCode { get; set; }
        public Nullable<int> NoDaysAllowedUseBalance { get; set; }
        /// <summary>
        /// ItemNumber is the band of the money transaction and OverTimeBandCode the band of the
        /// overtime one.
        /// </summary>
        public int ItemNumber { get; set; }
        public byte CalculationNumber { get; set; }
        public int OverTimeBandCode { get; set; }
    }
}
