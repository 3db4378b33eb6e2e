/*
 * Describes one time-permission type, keyed by a byte TimePermissionCode. It holds minute limits,
 * per-day and per-month count limits, and several codes. No member checks these limits, so
 * MinimumMinutes may exceed MaximumMinutes and any limit may be null.
 */
using System;

namespace BLL.TransferData
{
    public partial class TimePermissionType
    {
        /// <summary>
        /// The byte key allows at most 256 distinct codes, 0 to 255. It has the same name and
        /// underlying type as the nullable byte TimePermissionCode on TimePermissions and
        /// OtherEmployeeTrack.
        /// </summary>
        public byte TimePermissionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<int> MaximumMinutes { get; set; }
        public Nullable<int> MinimumMinutes { get; set; }
        /// <summary>
        /// MandatoryComeLateOrOutEarly is a nullable byte, not a bool. Like RequiredHRApproval
        /// below, it can hold more than two values.
        /// </summary>
        public Nullable<byte> MandatoryComeLateOrOutEarly { get; set; }
        public Nullable<int> MaximumCountPerMonth { get; set; }
        public Nullable<bool> DepartmentInterfaceAvailable { get; set; }
        public Nullable<bool> RequiredRelatedDate { get; set; }
        public Nullable<int> MaximumCountPerDay { get; set; }
        public Nullable<int> VacationAffectionCode { get; set; }
        public Nullable<byte> RequiredHRApproval { get; set; }
        public Nullable<int> PrintStatus { get; set; }
        public Nullable<double> SalariesAffectionDays { get; set; }
        public Nullable<int> SalaryPayCode { get; set; }
        public Nullable<double> YealyEvaluationPoint { get; set; }
        public Nullable<int> TimePermissionsSystemTypeCode { get; set; }
        public Nullable<int> MaximumCountPerMonthActionCode { get; set; }
    }
}
