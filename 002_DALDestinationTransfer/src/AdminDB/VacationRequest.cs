using System;

namespace DAL.AdminDB
{
    /// <summary>
    /// Web vacation request as read for posting to payroll: the WF_VacationRequest columns that
    /// the query selects, plus the payroll year and period, the effective day count and the
    /// adding user's name.
    /// </summary>
    public class VacationRequest
    {
        public long VacationRequestId { get; set; }
        public int EmployeeId { get; set; }
        public byte VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public byte DaysCount { get; set; }
        public string Comment { get; set; }
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public int? HRApprovalUserId { get; set; }
        public DateTime? HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public byte MainType { get; set; }
        public byte? Status { get; set; }
        public double? CalcelLink { get; set; }
        public long? CancelRequestNumber { get; set; }
        public double? CurrentBalance { get; set; }
        public double? NewBalance { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public string AddDateHijri { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        public int? RequesStatus { get; set; }
        public int TrackCode { get; set; }
        public int? StepNumber { get; set; }
        public bool SalaryAdvanceRequired { get; set; }
        public bool AirTicketRequired { get; set; }
        public bool? Canceled { get; set; }
        public double UnitNumber { get; set; }
        public bool ShowVacationTime { get; set; }
        public int? MissionPlaceCode { get; set; }
        public int? PYear { get; set; }
        public int? Period { get; set; }
        /// <summary>
        /// The day count posted to payroll as DaysCount.
        /// </summary>
        public double? EffectDaysCount { get; set; }
        /// <summary>
        /// SecurityUser.UserName of AddBy.
        /// </summary>
        public string AddByUserName { get; set; }
    }
}
