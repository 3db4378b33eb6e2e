/*
 * Holds one overtime request as plain settable properties: raw and factored minutes and hours,
 * cost, event details, and a separate set of final approved figures. No member computes one figure
 * from another. The class has no navigation references, so related rows must be found through the
 * integer and string codes it stores.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_OverTimeRequest
    {
        public long OverTimeRequestId { get; set; }
        public int EmployeeId { get; set; }
        public int RecordAddBy { get; set; }
        public System.DateTime RecordAddDate { get; set; }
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
        public string RequestReason { get; set; }
        public System.DateTime RequestDate { get; set; }
        /// <summary>
        /// MinutesCount and HoursCount are stored apart. For example, 90 minutes would be 1.5
        /// hours, but nothing keeps the two in step.
        /// </summary>
        public double MinutesCount { get; set; }
        public Nullable<int> RecordLastChangeBy { get; set; }
        public Nullable<System.DateTime> RecordChangeDate { get; set; }
        public Nullable<bool> Closed { get; set; }
        public string RequestDateHijri { get; set; }
        public short PYear { get; set; }
        public byte Period { get; set; }
        public byte MainType { get; set; }
        public string SectionCode { get; set; }
        public Nullable<System.TimeSpan> TimeFrom { get; set; }
        public Nullable<System.TimeSpan> TimeTo { get; set; }
        public Nullable<int> OvertimeTypeCode { get; set; }
        public Nullable<double> MinutesCountAfterFactor { get; set; }
        public Nullable<double> Cost { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// IsNextDay is a plain flag beside TimeFrom and TimeTo. When TimeTo is earlier than
        /// TimeFrom, such as 22:00 to 02:00, the TimeSpans alone subtract to minus 20 hours.
        /// Getting the 4-hour span needs the flag or a day added by the caller.
        /// </summary>
        public bool IsNextDay { get; set; }
        public string EventName { get; set; }
        public Nullable<int> EventTypeCode { get; set; }
        public string EventLocation { get; set; }
        public Nullable<short> GuestCount { get; set; }
        public Nullable<decimal> ExpectedRevenue { get; set; }
        public Nullable<short> RequiredHours { get; set; }
        public Nullable<short> RequiredStaffCount { get; set; }
        public Nullable<double> HoursCountAfterFactor { get; set; }
        public Nullable<double> HoursCount { get; set; }
        public byte FinalApproval { get; set; }
        public Nullable<int> FinalApprovalTrackCode { get; set; }
        /// <summary>
        /// The Final fields are nullable and stay null until set, apart from the raw request
        /// figures above them.
        /// </summary>
        public Nullable<double> FinalMinutes { get; set; }
        public Nullable<double> FinalMinutesAfterFactor { get; set; }
        public Nullable<double> FinalCost { get; set; }
        public Nullable<System.DateTime> FinalApprovalDate { get; set; }
        public string FinalApprovalDateHijri { get; set; }
        public Nullable<System.DateTime> RequestDateTo { get; set; }
        public string RequestDateToHijri { get; set; }
    }
}
