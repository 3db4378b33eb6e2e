/*
 * Holds one air ticket request for an employee: the ticket dates, each with a Hijri text beside
 * it, a comment, track and approval codes, creation and change stamps, airlines, passenger counts
 * and payment figures. Creation fields are required while modification fields are nullable, so
 * they can be null. Amounts are doubles, and each period and year pair is kept as a byte and a
 * short.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class WF_AirTicketRequest
    {
        public int AirTicketRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public System.DateTime TicketFromDate { get; set; }
        public string TicketFromDateHijri { get; set; }
        public Nullable<System.DateTime> TicketToDate { get; set; }
        public string TicketToDateHijri { get; set; }
        public string Comment { get; set; }
        public int TrackCode { get; set; }
        /// <summary>
        /// DepartmentApproval is a byte, not a bool, so it can hold more than two states.
        /// </summary>
        public byte DepartmentApproval { get; set; }
        public Nullable<int> CancelRequestNumber { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<short> PYear { get; set; }
        public Nullable<byte> Period { get; set; }
        public byte MainType { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public Nullable<int> AirTicketConditionCode { get; set; }
        /// <summary>
        /// The two airline codes are the two references that Airline counts separately.
        /// </summary>
        public Nullable<int> GoingAirlineCode { get; set; }
        public Nullable<int> BackAirlineCode { get; set; }
        public Nullable<int> AdultsCount { get; set; }
        public Nullable<int> ChildrensCount { get; set; }
        public Nullable<int> InfantsCount { get; set; }
        public Nullable<bool> IsVoucher { get; set; }
        public Nullable<double> AmountBalance { get; set; }
        public Nullable<double> AmountAgreement { get; set; }
        public Nullable<byte> PaymentPeriod { get; set; }
        public Nullable<short> PaymentYear { get; set; }
    }
}
