/*
 * Holds one loan request as auto-properties: long ids, department and HR approval bytes, loan
 * amounts and int audit users. LoanAmount, NumberOfInstallments, RequestDate and RecordAddDate are
 * non-nullable here, so they hold 0 or DateTime.MinValue when unset, unlike the nullable fields of
 * the same names in LoanRequest.
 */
using System;

namespace BLL.TransferData
{
    public class WF_LoanRequest
    {
        /// <summary>
        /// LoanRequestId and CancelRequestNumber are long, so narrowing either one to an int needs
        /// an explicit cast, which overflows above int.MaxValue.
        /// </summary>
        public long LoanRequestId { get; set; }
        public Int32 EmployeeId { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public int? HRApprovalUserId { get; set; }
        public DateTime? HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public byte? RequesStatus { get; set; }
        public long? CancelRequestNumber { get; set; }
        public string AddDateHijri { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public Int32 TrackCode { get; set; }
        public DateTime RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestReason { get; set; }
        public double LoanAmount { get; set; }
        public double NumberOfInstallments { get; set; }
        public string LoanEnglishAmount { get; set; }
        public string LoanArabicAmount { get; set; }
        /// <summary>
        /// Users are int ids here, not strings as in LoanRequest.
        /// </summary>
        public int RecordAddBy { get; set; }
        public DateTime RecordAddDate { get; set; }
        public int? RecordLastChangeBy { get; set; }
        public DateTime? RecordChangeDate { get; set; }
        public bool? Closed { get; set; }
        public byte MainType { get; set; }
        public Int32 LoanTypeCode { get; set; }
        public int? GuarantorCode { get; set; }
        public bool IsSplitLoan { get; set; }
        public int? LoanBandCode { get; set; }
        public int CalculateNumber { get; set; }
        public int? SocialCareTypeCode { get; set; }
        public int? LevelCode { get; set; }
    }
}
