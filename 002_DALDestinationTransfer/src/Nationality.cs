namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Nationality
    {
        public byte NationalityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<int> NationalityType { get; set; }
        /// <summary>
        /// Set to the same value as NationalityCode when a row is transferred.
        /// </summary>
        public int Serial { get; set; }
    }
}
