namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Location
    {
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Marks the main location, given to users whose employee has no LocationCode. Transferred
        /// locations are inserted with false and updates leave it alone.
        /// </summary>
        public bool IsMain { get; set; }
        public Nullable<int> ManagerCode { get; set; }
    }
}
