/*
 * Entity Framework entity for an air ticket condition: an integer code, English and Arabic names,
 * two nullable flags, and the air ticket requests linked to it.
 */
namespace DAL.DestinationTransfer
{
    using System;
    using System.Collections.Generic;
    
    public partial class AirTicketCondition
    {
        public AirTicketCondition()
        {
            // Starts empty so requests can be added before any load.
            this.WF_AirTicketRequest = new HashSet<WF_AirTicketRequest>();
        }
    
        public int AirTicketConditionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<bool> ForReturnTicketOnly { get; set; }
        public Nullable<bool> ShowInRetrieveRequestReport { get; set; }
    
        public virtual ICollection<WF_AirTicketRequest> WF_AirTicketRequest { get; set; }
    }
}
