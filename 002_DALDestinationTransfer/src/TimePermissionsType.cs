/*
 * Holds the rules of one time permission type under a byte code: names, a Closed flag, minute and
 * count limits per day and month, approval, print and salary settings, and evaluation points;
 * every setting but the code and names is nullable, so an unset limit reads as null rather than
 * zero.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class TimePermissionsType
    {
        public byte TimePermissionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<int> MaximumMinutes { get; set; }
        public Nullable<int> MinimumMinutes { get; set; }
        /// <summary>
        /// A byte of the same type as TimePermissionsKind's ComeLateOrOutEarly key.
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
        public Nullable<int> MaximumMinutesPerMonth { get; set; }
    }
}
