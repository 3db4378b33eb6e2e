/*
 * Holds one loan request, with its amount, installment count, approval bytes and audit fields,
 * plus a reference to the employee.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_LoanRequest
    {
        public long LoanRequestId { get; set; }
        public int EmployeeId { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserId { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public Nullable<byte> RequesStatus { get; set; }
        public Nullable<long> CancelRequestNumber { get; set; }
        public string AddDateHijri { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int TrackCode { get; set; }
        public System.DateTime RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestReason { get; set; }
        /// <summary>
        /// LoanAmount and NumberOfInstallments are unchecked doubles, so callers work out any
        /// per-installment figure. For 1000 over 4 installments that is 250, and 0 installments
        /// gives infinity in double division.
        /// </summary>
        public double LoanAmount { get; set; }
        public double NumberOfInstallments { get; set; }
        /// <summary>
        /// LoanEnglishAmount and LoanArabicAmount are free strings set apart from LoanAmount, and
        /// nothing ties them to its value.
        /// </summary>
        public string LoanEnglishAmount { get; set; }
        public string LoanArabicAmount { get; set; }
        public int RecordAddBy { get; set; }
        public System.DateTime RecordAddDate { get; set; }
        public Nullable<int> RecordLastChangeBy { get; set; }
        public Nullable<System.DateTime> RecordChangeDate { get; set; }
        public Nullable<bool> Closed { get; set; }
        public byte MainType { get; set; }
        public int LoanTypeCode { get; set; }
        public Nullable<int> GuarantorCode { get; set; }
    
        public virtual Employee Employees { get; set; }
    }
}
