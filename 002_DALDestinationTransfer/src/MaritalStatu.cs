namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class MaritalStatu
    {
        /// <summary>
        /// The singular name without the final s comes from the MaritalStatus table name.
        /// </summary>
        public byte MaritalCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Set to the same value as MaritalCode when a row is transferred.
        /// </summary>
        public int Serial { get; set; }
    }
}
