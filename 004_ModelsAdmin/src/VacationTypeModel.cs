/*
 * Carries one vacation type record: a byte VacationCode, a separate int VacationID, several name
 * strings and a long set of settings. Apart from the strings, only VacationCode and VacationID are
 * non-nullable, so every other setting may be absent rather than false or zero.
 */
using Models.Admin.Resources;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class VacationTypeModel
    {
        public byte VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string English_Name { get; set; }
        public string Abbreviation { get; set; }
        public byte? discount { get; set; }
        public int? BandCode { get; set; }
        public bool? AnnalLessenDue { get; set; }
        public bool? DayoffLessenDue { get; set; }
        public bool? HolidayLessenDue { get; set; }
        public byte? ByRequest { get; set; }
        /// <summary>
        /// MYColor is a nullable double rather than a colour type, so how it encodes a colour is
        /// left to the code that reads it.
        /// </summary>
        public double? MYColor { get; set; }
        public bool? Closed { get; set; }
        public bool? FinanceEffect { get; set; }
        public bool? ConnectWithBus { get; set; }
        public bool? DeductH { get; set; }
        public bool? TransportationAllowance { get; set; }
        public byte? VacationCollectCode { get; set; }
        public bool? HidInDiscrepancy { get; set; }
        public bool? Present { get; set; }
        public bool? RequestSystem { get; set; }
        public bool? HidinAttendanceSystem { get; set; }
        public bool? OutofHolidayPayment { get; set; }
        /// <summary>
        /// AutomaticPenalty and the three LessenInCaseMoreDays values are nullable doubles, so they
        /// can store fractional amounts.
        /// </summary>
        public double? AutomaticPenalty { get; set; }
        public int? ExceptionDaysPerYear { get; set; }
        public bool? HidingInLeavesView { get; set; }
        public bool? FlexibleTimeTaken { get; set; }
        public double? AnnalLessenInCaseMoreDays { get; set; }
        public double? DayoffLessenInCaseMoreDays { get; set; }
        public double? HolidayLessenInCaseMoreDays { get; set; }
        public bool? DeductThisDaysInEndOfServiceReward { get; set; }
        public bool? DeductThisDaysInEndOfVacationBalance { get; set; }
        public bool? VirtualWorkingHours { get; set; }
        public bool? OutOfTotalAvailableHours { get; set; }
        public bool? ForShowOnlyInAttendanceSystem { get; set; }
        public bool? DropHolidayBalance { get; set; }
        public double? MaximumDaysConsumedPerYear { get; set; }
        public double? DeductionDays { get; set; }
        public bool? HidInAttendanceSystemTemporary { get; set; }
        /// <summary>
        /// WDName and AccountHours are the only strings among the settings after the name fields.
        /// </summary>
        public string WDName { get; set; }
        public bool? OutOfImportAttendanceSheet { get; set; }
        public string AccountHours { get; set; }
        public bool? ConvertToPresentLetterInAttendanceSystem { get; set; }
        public double? YealyEvaluationPoint { get; set; }
        public int? YealyEvaluationExemption { get; set; }
        public bool? DeductThisDaysWithPayWayByDays { get; set; }
        /// <summary>
        /// VacationID is an int separate from the byte VacationCode; nothing in this class ties the
        /// two together.
        /// </summary>
        public int VacationID { get; set; }
    }
}
