/*
 * Holds the settings of one vacation type under a byte code: names, an Abbreviation, flags for how
 * it lessens annual, day-off and holiday dues, how it shows in the attendance system and views,
 * finance, bonus and end-of-service effects, and per-year and per-request day limits. All settings
 * are nullable, so an unset flag reads as null rather than false. The byte key has the same type
 * as LeaveTransaction.VacationCode.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class VacationType
    {
        public byte VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// This text is what the join that writes leave days into the time sheet copies into
        /// LeaveTransaction.Abbreviation.
        /// </summary>
        public string Abbreviation { get; set; }
        public Nullable<byte> discount { get; set; }
        public Nullable<int> BandCode { get; set; }
        /// <summary>
        /// AnnalLessenDue, DayoffLessenDue and HolidayLessenDue are flags, each with a double named
        /// alike further down (AnnalLessenInCaseMoreDays and the others).
        /// </summary>
        public Nullable<bool> AnnalLessenDue { get; set; }
        public Nullable<bool> DayoffLessenDue { get; set; }
        public Nullable<bool> HolidayLessenDue { get; set; }
        public Nullable<byte> ByRequest { get; set; }
        /// <summary>
        /// The colour is held as a number.
        /// </summary>
        public Nullable<double> MYColor { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<bool> FinanceEffect { get; set; }
        public Nullable<bool> ConnectWithBus { get; set; }
        public Nullable<bool> DeductH { get; set; }
        public Nullable<bool> TransportationAllowance { get; set; }
        public Nullable<byte> VacationCollectCode { get; set; }
        public Nullable<bool> HidInDiscrepancy { get; set; }
        public Nullable<bool> Present { get; set; }
        public Nullable<bool> RequestSystem { get; set; }
        public Nullable<bool> HidinAttendanceSystem { get; set; }
        public Nullable<bool> OutofHolidayPayment { get; set; }
        public Nullable<double> AutomaticPenalty { get; set; }
        public Nullable<int> ExceptionDaysPerYear { get; set; }
        public Nullable<bool> HidingInLeavesView { get; set; }
        public Nullable<bool> FlexibleTimeTaken { get; set; }
        public Nullable<double> AnnalLessenInCaseMoreDays { get; set; }
        public Nullable<double> DayoffLessenInCaseMoreDays { get; set; }
        public Nullable<double> HolidayLessenInCaseMoreDays { get; set; }
        public Nullable<bool> DeductThisDaysInEndOfServiceReward { get; set; }
        public Nullable<bool> DeductThisDaysInEndOfVacationBalance { get; set; }
        public Nullable<bool> VirtualWorkingHours { get; set; }
        public Nullable<bool> OutOfTotalAvailableHours { get; set; }
        public Nullable<bool> ForShowOnlyInAttendanceSystem { get; set; }
        public Nullable<bool> DropHolidayBalance { get; set; }
        public Nullable<double> MaximumDaysConsumedPerYear { get; set; }
        public Nullable<double> DeductionDays { get; set; }
        public Nullable<bool> HidInAttendanceSystemTemporary { get; set; }
        public string WDName { get; set; }
        public Nullable<bool> OutOfImportAttendanceSheet { get; set; }
        /// <summary>
        /// AccountHours is text, not a number.
        /// </summary>
        public string AccountHours { get; set; }
        public Nullable<bool> ConvertToPresentLetterInAttendanceSystem { get; set; }
        /// <summary>
        /// Same name and type as YealyEvaluationPoint in TimePermissionsType.
        /// </summary>
        public Nullable<double> YealyEvaluationPoint { get; set; }
        public Nullable<int> YealyEvaluationExemption { get; set; }
        public Nullable<bool> DeductThisDaysWithPayWayByDays { get; set; }
        /// <summary>
        /// The minimum and maximum days at a time are separate nullable doubles, so half days such
        /// as 0.5 fit.
        /// </summary>
        public Nullable<double> TheMinimumNumberOfDaysAtATime { get; set; }
        public Nullable<double> TheMaximumNumberOfDaysAtATime { get; set; }
        public Nullable<bool> BonusEffect { get; set; }
        public Nullable<bool> MandatoryComment { get; set; }
        public Nullable<bool> AttachedFileMandatory { get; set; }
        public Nullable<double> FixedNumberOfDays { get; set; }
    }
}
