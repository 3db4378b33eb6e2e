/*
 * Carries one vacation type record as plain data. Every member is a public auto-property with no
 * logic, so values pass in and out unchanged and nothing checks how they relate to each other.
 * Most members are Nullable, so null stays distinct from false or zero. The five plain bool
 * properties starting at WF_IsMultiSelect instead read false on a new instance that never set
 * them.
 */
using System;

namespace BLL.TransferData.Basic_Data
{
    public class VacationType
    {
        /// <summary>
        /// As a byte the code holds only 0 to 255, so an int above that needs an explicit cast,
        /// which either wraps or throws in a checked context.
        /// </summary>
        public byte VacationCode { set; get; }
        public String Name { set; get; }
        public String Arabic_Name { set; get; }
        public String Abbreviation { set; get; }
        /// <summary>
        /// Also a byte, so 0 to 255 when set; null means no value, which is distinct from 0.
        /// </summary>
        public Nullable<byte> discount { set; get; }
        public Nullable<int> BandCode { set; get; }
        public Nullable<bool> AnnalLessenDue { set; get; }
        public Nullable<bool> DayoffLessenDue { set; get; }
        public Nullable<bool> HolidayLessenDue { set; get; }
        public Nullable<byte> ByRequest { set; get; }
        /// <summary>
        /// Kept as a double; nothing here converts it to any other form.
        /// </summary>
        public Nullable<double> MYColor { set; get; }
        public Nullable<bool> Closed { set; get; }
        public Nullable<bool> FinanceEffect { set; get; }
        public Nullable<bool> ConnectWithBus { set; get; }
        public Nullable<bool> DeductH { set; get; }
        public Nullable<bool> TransportationAllowance { set; get; }
        public Nullable<byte> VacationCollectCode { set; get; }
        public Nullable<bool> HidInDiscrepancy { set; get; }
        public Nullable<bool> Present { set; get; }
        public Nullable<bool> RequestSystem { set; get; }
        public Nullable<bool> HidinAttendanceSystem { set; get; }
        public Nullable<bool> OutofHolidayPayment { set; get; }
        public Nullable<double> AutomaticPenalty { set; get; }
        public Nullable<int> ExceptionDaysPerYear { set; get; }
        public Nullable<bool> HidingInLeavesView { set; get; }
        public Nullable<bool> FlexibleTimeTaken { set; get; }
        public Nullable<double> AnnalLessenInCaseMoreDays { set; get; }
        public Nullable<double> DayoffLessenInCaseMoreDays { set; get; }
        public Nullable<double> HolidayLessenInCaseMoreDays { set; get; }
        public Nullable<bool> DeductThisDaysInEndOfServiceReward { set; get; }
        public Nullable<bool> DeductThisDaysInEndOfVacationBalance { set; get; }
        public Nullable<bool> VirtualWorkingHours { set; get; }
        public Nullable<bool> OutOfTotalAvailableHours { set; get; }
        public Nullable<bool> ForShowOnlyInAttendanceSystem { set; get; }
        public Nullable<bool> DropHolidayBalance { set; get; }
        public Nullable<double> MaximumDaysConsumedPerYear { set; get; }
        public Nullable<double> DeductionDays { set; get; }
        public Nullable<bool> HidInAttendanceSystemTemporary { set; get; }
        /// <summary>
        /// WDName and AccountHours are plain strings, so they are null until assigned, like the
        /// Nullable members.
        /// </summary>
        public string WDName { set; get; }
        public Nullable<bool> OutOfImportAttendanceSheet { set; get; }
        public string AccountHours { set; get; }
        public Nullable<bool> ConvertToPresentLetterInAttendanceSystem { set; get; }
        public Nullable<double> YealyEvaluationPoint { set; get; }
        public Nullable<int> YealyEvaluationExemption { set; get; }
        public Nullable<bool> DeductThisDaysWithPayWayByDays { set; get; }
        public Nullable<bool> AttachedFileMandatory { set; get; }
        /// <summary>
        /// These bools are not Nullable, so an unset value cannot be told apart from an explicit
        /// false.
        /// </summary>
        public bool WF_IsMultiSelect { get; set; }
        public bool InsideVacationPlan { get; set; }
        public bool HaveDifferentTrack { get; set; }
        public bool EffectInAppraisal { get; set; }
        public bool ShowVacationTime { get; set; }
        /// <summary>
        /// Nothing keeps this minimum at or below TheMaximumNumberOfDaysAtATime, and either one may
        /// be null on its own.
        /// </summary>
        public Nullable<double> TheMinimumNumberOfDaysAtATime { get; set; }
        public Nullable<double> TheMaximumNumberOfDaysAtATime { get; set; }
        public Nullable<bool> BonusEffect { get; set; }
        public Nullable<bool> MandatoryComment { get; set; }
        public Nullable<double> FixedNumberOfDays { get; set; }


    }
}
