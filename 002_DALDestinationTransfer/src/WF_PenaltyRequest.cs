/*
 * Holds one penalty request with its discount figures, a reference to the employee, and a self
 * link to other penalty requests. The constructor gives WF_PenaltyRequest1 an empty hash set so
 * items can be added at once. The single WF_PenaltyRequest2 reference starts null.
 */
using System;
using System.Collections.Generic;

namespace DAL.DestinationTransfer
{
    public partial class WF_PenaltyRequest
    {
        public WF_PenaltyRequest()
        {
            this.WF_PenaltyRequest1 = new HashSet<WF_PenaltyRequest>();
        }
    
        public int PenaltyRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public System.DateTime PenaltyDate { get; set; }
        public string PenaltyDateHijri { get; set; }
        public short PenaltyCode { get; set; }
        public string Comment { get; set; }
        public int TrackCode { get; set; }
        public byte DepartmentApproval { get; set; }
        /// <summary>
        /// CancelRequestNumber is a nullable int here, whereas several other request types store it
        /// as a nullable long, so copying between them needs a cast.
        /// </summary>
        public Nullable<int> CancelRequestNumber { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserCode { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public Nullable<bool> Closed { get; set; }
        public byte MainType { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public Nullable<int> PenaltyRepeat { get; set; }
        public Nullable<decimal> DiscountByDay { get; set; }
        public Nullable<decimal> DiscountByValue { get; set; }
        /// <summary>
        /// MovePenaltyToNextMonth and the NextMonth discount pair are separate values. Nothing here
        /// moves or sums amounts between the current-month and next-month fields.
        /// </summary>
        public Nullable<bool> MovePenaltyToNextMonth { get; set; }
        public Nullable<decimal> DiscountByDayNextMonth { get; set; }
        public Nullable<decimal> DiscountByValueNextMonth { get; set; }
    
        public virtual Employee Employees { get; set; }
        /// <summary>
        /// Adding a request to WF_PenaltyRequest1 does not set WF_PenaltyRequest2 on the added
        /// item, so callers keep both sides of the link in agreement.
        /// </summary>
        public virtual ICollection<WF_PenaltyRequest> WF_PenaltyRequest1 { get; set; }
        public virtual WF_PenaltyRequest WF_PenaltyRequest2 { get; set; }
    }
}
