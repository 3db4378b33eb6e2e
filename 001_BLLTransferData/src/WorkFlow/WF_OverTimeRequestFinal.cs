/*
 * Holds one overtime request with its approval chain, minute and hour counts before and after a
 * factor, costs, event details and optional vacation dates. The employee is identified by
 * EmployeeId rather than the EmployeeCode used by the other request types. Nothing here computes
 * derived values, so MinutesCountAfterFactor, HoursCount, FinalCost and similar fields hold
 * whatever the code filling the object assigns.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class WF_OvertimeRequestFinal //WF_OverTimeRequestFinal
    {
        public long OverTimeRequestId { get; set; } //bigint(8)
        public int EmployeeId { get; set; } //int(4)
        public int RecordAddBy { get; set; } //int(4)
        public DateTime RecordAddDate { get; set; } //smalldatetime(4)
        public byte DepartmentApproval { get; set; } //tinyint(1)
        public byte HRApproval { get; set; } //tinyint(1)
        public int? HRApprovalUserId { get; set; } //int(4)
        public DateTime? HRApprovalDate { get; set; } //smalldatetime(4)
        public string HRApprovalComment { get; set; } //nvarchar(500)
        public byte? RequesStatus { get; set; } //tinyint(1)
        public long? CancelRequestNumber { get; set; } //bigint(8)
        public string AddDateHijri { get; set; } //nvarchar(10)
        public string HRApprovalDateHijri { get; set; } //nvarchar(10)
        public int TrackCode { get; set; } //int(4)
        public string RequestReason { get; set; } //nvarchar(500)
        public DateTime RequestDate { get; set; } //smalldatetime(4)
        /// <summary>
        /// MinutesCount is a required double that is 0 when not set, while the after-factor and
        /// final minute fields are nullable and stay null until assigned.
        /// </summary>
        public double MinutesCount { get; set; } //float(8)
        public int? RecordLastChangeBy { get; set; } //int(4)
        public DateTime? RecordChangeDate { get; set; } //smalldatetime(4)
        public bool? Closed { get; set; } //bit(1)
        public string RequestDateHijri { get; set; } //nvarchar(10)
        public short PYear { get; set; } //smallint(2)
        public byte Period { get; set; } //tinyint(1)
        public byte MainType { get; set; } //tinyint(1)
        public string SectionCode { get; set; } //nvarchar(20)
        /// <summary>
        /// TimeFrom and TimeTo are TimeSpan? values, and IsNextDay is a separate flag. A range such
        /// as 22:00 to 02:00 leaves TimeTo below TimeFrom, and nothing here adjusts for it.
        /// </summary>
        public TimeSpan? TimeFrom { get; set; } //time(5)
        public TimeSpan? TimeTo { get; set; } //time(5)
        public int? OvertimeTypeCode { get; set; } //int(4)
        public double? MinutesCountAfterFactor { get; set; } //float(8)
        public double? Cost { get; set; } //float(8)
        public string FileName { get; set; } //nvarchar(100)
        public bool IsNextDay { get; set; } //bit(1)
        public string EventName { get; set; } //nvarchar(100)
        public int? EventTypeCode { get; set; } //int(4)
        public string EventLocation { get; set; } //nvarchar(500)
        /// <summary>
        /// GuestCount, RequiredHours and RequiredStaffCount are short?, so each holds at most
        /// 32767.
        /// </summary>
        public short? GuestCount { get; set; } //smallint(2)
        /// <summary>
        /// Decimal? for a decimal(9,4) column, which allows nine digits with four after the point,
        /// so the largest value the column takes is 99999.9999.
        /// </summary>
        public decimal? ExpectedRevenue { get; set; } //decimal(9,4)
        public short? RequiredHours { get; set; } //smallint(2)
        public short? RequiredStaffCount { get; set; } //smallint(2)

        public double? HoursCountAfterFactor { get; set; } //float(8)
        public double? HoursCount { get; set; } //float(8)
        public byte FinalApproval { get; set; } //tinyint(1)
        public int? FinalApprovalTrackCode { get; set; } //int(4)
        public double? FinalMinutes { get; set; } //float(8)
        public double? FinalMinutesAfterFactor { get; set; } //float(8)
        public double? FinalCost { get; set; } //float(8)
        public DateTime? FinalApprovalDate { get; set; } //datetime(8)
        public string FinalApprovalDateHijri { get; set; } //nvarchar(10)
        public DateTime? RequestDateTo { get; set; } //smalldatetime(4)
        public string RequestDateToHijri { get; set; } //nvarchar(10)
        /// <summary>
        /// ActualMinutesMorning and ActualMinutesEvening are independent values; nothing here
        /// checks that they add up to ActualMinutes.
        /// </summary>
        public double? ActualMinutes { get; set; } //float(8)
        public double? ActualMinutesMorning { get; set; } //float(8)
        public double? ActualMinutesEvening { get; set; } //float(8)
        public string CostCenter { get; set; } //nvarchar(20)
        public int? OvertimeEffectCode { get; set; } //int(4)
        /// <summary>
        /// VacationDate, VacationCode and SecondVacationDate are all optional and not checked
        /// against the request dates.
        /// </summary>
        public DateTime? VacationDate { get; set; } //smalldatetime(4)
        public byte? VacationCode { get; set; } //tinyint(1)
        public DateTime? SecondVacationDate { get; set; } //smalldatetime(4)

    }
}
