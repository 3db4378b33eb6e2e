/*
 * Holds one overtime request with approval state, times, cost, event data and a file name, as
 * auto-properties. TimeFrom and TimeTo are TimeSpan? values with no date, and IsNextDay is a
 * separate flag stored beside them. PYear is a short and Period a byte here, narrower than the int
 * years used elsewhere.
 */
using System;

namespace BLL.TransferData
{
    public class WF_OverTimeRequestSymphony
    {
        /// <summary>
        /// OverTimeRequestId is long, while OverTimeRequest.Serial is an int.
        /// </summary>
        public long OverTimeRequestId { get; set; }
        public Int32 EmployeeId { get; set; }
        public int RecordAddBy { get; set; }
        public DateTime RecordAddDate { get; set; }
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
        public string RequestReason { get; set; }
        public DateTime RequestDate { get; set; }
        /// <summary>
        /// MinutesCount is a non-nullable double, but HoursCount, HoursCountAfterFactor and
        /// MinutesCountAfterFactor are nullable, and nothing here keeps minutes and hours
        /// consistent.
        /// </summary>
        public double MinutesCount { get; set; }
        public int? RecordLastChangeBy { get; set; }
        public DateTime? RecordChangeDate { get; set; }
        public bool? Closed { get; set; }
        public string RequestDateHijri { get; set; }
        public short PYear { get; set; }
        public byte Period { get; set; }
        public byte MainType { get; set; }
        public string SectionCode { get; set; }
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        public int? OvertimeTypeCode { get; set; }
        public double? MinutesCountAfterFactor { get; set; }
        public double? Cost { get; set; }
        public string FileName { get; set; }
        public bool IsNextDay { get; set; }
        public string EventName { get; set; }
        public int? EventTypeCode { get; set; }
        public string EventLocation { get; set; }
        /// <summary>
        /// GuestCount, RequiredHours and RequiredStaffCount are short?, capped at 32,767, and
        /// ExpectedRevenue is the only decimal amount in this class.
        /// </summary>
        public short? GuestCount { get; set; }
        public decimal? ExpectedRevenue { get; set; }
        public short? RequiredHours { get; set; }
        public short? RequiredStaffCount { get; set; }
        public double? HoursCountAfterFactor { get; set; }
        public double? HoursCount { get; set; }
        public string SectionCodeRequest { get; set; }
    }
}
