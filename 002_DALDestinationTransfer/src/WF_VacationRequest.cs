/*
 * Holds one vacation request with its dates, day count, balances, approval and disclaimer fields,
 * and references to the employee and vacation type. All members are plain auto-properties. Every
 * figure, such as DaysCount, UnitNumber and NewBalance, is set by callers and none is checked
 * against the others.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_VacationRequest
    {
        public long VacationRequestId { get; set; }
        public int EmployeeId { get; set; }
        public byte VacationTypeId { get; set; }
        /// <summary>
        /// DaysCount is a byte, so it runs from 0 to 255. A span from 1 January to 31 December
        /// needs 365 and does not fit, while UnitNumber as a double has no such limit.
        /// </summary>
        public byte DaysCount { get; set; }
        public string Comment { get; set; }
        public int AddBy { get; set; }
        public System.DateTime AddDate { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserId { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public byte MainType { get; set; }
        public Nullable<byte> Status { get; set; }
        public Nullable<double> CalcelLink { get; set; }
        public Nullable<long> CancelRequestNumber { get; set; }
        public Nullable<double> CurrentBalance { get; set; }
        public Nullable<double> NewBalance { get; set; }
        public string AddDateHijri { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public Nullable<int> ReplacementEmployeeCode { get; set; }
        public Nullable<int> RequesStatus { get; set; }
        public int TrackCode { get; set; }
        public Nullable<int> StepNumber { get; set; }
        public bool SalaryAdvanceRequired { get; set; }
        public bool AirTicketRequired { get; set; }
        /// <summary>
        /// Canceled is a nullable bool, separate from Status, RequesStatus and CancelRequestNumber,
        /// and nothing here keeps these markers aligned.
        /// </summary>
        public Nullable<bool> Canceled { get; set; }
        public string FileName { get; set; }
        public bool IsBridge { get; set; }
        public bool IsCombined { get; set; }
        public System.DateTime FromDate { get; set; }
        public System.DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public double UnitNumber { get; set; }
        public bool IsHaveDisclaimer { get; set; }
        public Nullable<byte> DisclaimerDepartmentApproval { get; set; }
        public Nullable<int> DisclaimerTrackCode { get; set; }
        public string MissionPlace { get; set; }
        public Nullable<System.DateTime> DisclaimerSignatureDate { get; set; }
        public string DisclaimerSignatureDateHijri { get; set; }
        /// <summary>
        /// TimeFrom and TimeTo are nullable and sit beside the ShowVacationTime flag, which
        /// defaults to false.
        /// </summary>
        public Nullable<System.TimeSpan> TimeFrom { get; set; }
        public Nullable<System.TimeSpan> TimeTo { get; set; }
        public bool ShowVacationTime { get; set; }
        public Nullable<int> MissionPlaceCode { get; set; }
    
        public virtual Employee Employees { get; set; }
        public virtual VacationType VacationType { get; set; }
    }
}
