/*
 * Entity Framework entity for an airline: English and Arabic names, adult, child and infant ticket
 * prices, audit stamps, and two separate collections of air ticket requests.
 */
namespace DAL.DestinationTransfer
{
    using System;
    using System.Collections.Generic;
    
    public partial class Airline
    {
        public Airline()
        {
            // Both collections start empty so callers can add to them at once, and each maps a
            // different relationship to WF_AirTicketRequest.
            this.WF_AirTicketRequest = new HashSet<WF_AirTicketRequest>();
            WF_AirTicketRequest1 = new HashSet<WF_AirTicketRequest>();
        }
    
        public int AirlineCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Prices are nullable doubles, so an unset price reads as null, not zero.
        /// </summary>
        public Nullable<double> FullTicketPrice { get; set; }
        public Nullable<double> OneTicketPrice { get; set; }
        public string RecordAddBy { get; set; }
        public Nullable<System.DateTime> RecordAddDate { get; set; }
        public string RecordLastChangeBy { get; set; }
        public Nullable<System.DateTime> RecordChangeDate { get; set; }
        public Nullable<double> ChildFullTicketPrice { get; set; }
        public Nullable<double> ChildOneTicketPrice { get; set; }
        public Nullable<double> InfantFullTicketPrice { get; set; }
        public Nullable<double> InfantOneTicketPrice { get; set; }
    
        public virtual ICollection<WF_AirTicketRequest> WF_AirTicketRequest { get; set; }
        public virtual ICollection<WF_AirTicketRequest> WF_AirTicketRequest1 { get; set; }
    }
}
