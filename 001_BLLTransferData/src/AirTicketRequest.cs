using System;

namespace BLL.TransferData
{
    /// <summary>
    /// Web air ticket request together with its selected offer, as copied into the payroll
    /// WF_AirTicketRequest; the workflow fields follow the same layout as the other WF request
    /// records.
    /// </summary>
    public class AirTicketRequest
    {
        public int AirTicketRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime TicketFromDate { get; set; }
        public string TicketFromDateHijri { get; set; }
        public DateTime? TicketToDate { get; set; }
        public string TicketToDateHijri { get; set; }
        public string Comment { get; set; }
        public int TrackCode { get; set; }
        public byte DepartmentApproval { get; set; }
        public int? CancelRequestNumber { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public bool? Closed { get; set; }
        public short? PYear { get; set; }
        public byte? Period { get; set; }
        public byte MainType { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public int? AirTicketConditionCode { get; set; }
        public int? GoingAirlineCode { get; set; }
        public int? BackAirlineCode { get; set; }
        public int? AdultsCount { get; set; }
        public int? ChildrensCount { get; set; }
        public int? InfantsCount { get; set; }
        public bool? IsVoucher { get; set; }
        public double? AmountBalance { get; set; }
        public double? AmountAgreement { get; set; }
        public byte? PaymentPeriod { get; set; }
        public short? PaymentYear { get; set; }
        /// <summary>
        /// The travel dates, airline company and prices below come from the selected
        /// WF_AirTicketOffer of the request.
        /// </summary>
        public DateTime? GoingFromDate { get; set; }
        public string GoingFromDateHijri { get; set; }
        public DateTime? GoingToDate { get; set; }
        public string GoingToDateHijri { get; set; }
        public DateTime? BackFromDate { get; set; }
        public string BackFromDateHijri { get; set; }
        public DateTime? BackToDate { get; set; }
        public string BackToDateHijri { get; set; }
        public int? AirlinesCompanyCode { get; set; }
        public double? AdultPrice { get; set; }
        public double? ChildPrice { get; set; }
        public double? InfantPrice { get; set; }
        /// <summary>
        /// User names looked up from CreatedBy and ModifiedBy in the web SecurityUser table.
        /// </summary>
        public string CreatedByUserName { get; set; }
        public string ModifiedByUserName { get; set; }
        public DateTime? MDT { get; set; }
    }
}
