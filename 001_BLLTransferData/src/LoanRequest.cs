/*
 * Holds one loan request as settable auto-properties with no behaviour. Nullable amounts, dates
 * and codes start as null, while the plain int fields start at 0, so a 0 there looks the same as a
 * value that was never set.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.CompilerServices;
using DAL.TransferData;

namespace BLL.TransferData
{
    public class LoanRequest
    {
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestReason { get; set; }
        /// <summary>
        /// LoanAmount and NumberOfInstallments are nullable doubles, so the installment count can
        /// hold a fraction, while WF_LoanRequestSplitDetail keeps its InstallmentsCount as an int.
        /// </summary>
        public double? LoanAmount { get; set; }
        public double? NumberOfInstallments { get; set; }
        public int? RequestStatusCode { get; set; }
        public int? StepNumber { get; set; }
        public int? TrackCode { get; set; }
        /// <summary>
        /// The add and change users are strings here, but WF_LoanRequest keeps RecordAddBy and
        /// RecordLastChangeBy as ints, so moving values between the two needs a conversion.
        /// </summary>
        public string RecordAddBy { get; set; }
        public DateTime? RecordAddDate { get; set; }
        public string RecordLastChangeBy { get; set; }
        public DateTime? RecordChangeDate { get; set; }
        public string LoanEnglishAmount { get; set; }
        public string LoanArabicAmount { get; set; }
        public DateTime? MDT { get; set; }
        public bool IsSplitLoan { get; set; }
        public int CalculateNumber { get; set; }
        public int StartPeriod { get; set; }
        public int PYear { get; set; }
        public int InstallmentTypeCode { get; set; }
        public int InstallmentLinkSerial { get; set; }
        public int? WebLinkSerial { get; set; }
        public int? BandCode { get; set; }
        public int? SocialCareTypeCode { get; set; }
        public int? LevelCode { get; set; }
    }
}
