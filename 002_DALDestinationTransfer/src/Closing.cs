/*
 * Holds a year and period, both required, with an optional close date.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Closing
    {
        public int PYear { get; set; }
        public byte period { get; set; }
        public Nullable<System.DateTime> CloseDate { get; set; }
    }
}
