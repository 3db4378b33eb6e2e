namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Military
    {
        public byte MilitaryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Set to the same value as MilitaryCode when a row is transferred.
        /// </summary>
        public int Serial { get; set; }
    }
}
