/*
 * Holds one overtime request of a second kind, with largely the same fields as WF_OverTimeRequest
 * plus a requested section, position, gender and unit count. It also has references to an
 * employee, a position and a section. Unlike WF_OverTimeRequest, EmployeeId is nullable here and
 * RequiredHours is a double. Copying values between the two types therefore needs a null check one
 * way and a narrowing cast the other.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_OverTimeSymphonyRequest
    {
        public long OverTimeRequestId { get; set; }
        /// <summary>
        /// EmployeeId may be null, so code that reads it must check HasValue before using the
        /// number.
        /// </summary>
        public Nullable<int> EmployeeId { get; set; }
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
        public bool IsNextDay { get; set; }
        public string EventName { get; set; }
        public Nullable<int> EventTypeCode { get; set; }
        public string EventLocation { get; set; }
        public Nullable<short> GuestCount { get; set; }
        public Nullable<decimal> ExpectedRevenue { get; set; }
        /// <summary>
        /// RequiredHours as a double can hold fractions such as 1.5, which a cast to short would
        /// cut to 1.
        /// </summary>
        public Nullable<double> RequiredHours { get; set; }
        public Nullable<short> RequiredStaffCount { get; set; }
        public Nullable<double> HoursCountAfterFactor { get; set; }
        public Nullable<double> HoursCount { get; set; }
        /// <summary>
        /// SectionCodeRequest is a separate string from SectionCode. Setting one leaves both the
        /// other and the Sections reference unchanged.
        /// </summary>
        public string SectionCodeRequest { get; set; }
        public int RequestTypeCode { get; set; }
        public string PositionCode { get; set; }
        public Nullable<int> GenderCode { get; set; }
        /// <summary>
        /// UnitNumber is a non-nullable double with no check, so it reads 0 until set.
        /// </summary>
        public double UnitNumber { get; set; }
    
        public virtual Employee Employees { get; set; }
        public virtual Position Positions { get; set; }
        public virtual Section Sections { get; set; }
    }
}
