/*
 * Holds one vacation calculation way under a byte code: day figures and flags for annual, day-off
 * and holiday balances, rules on consumption and month closing, posting of balances to the next
 * year, and three numbered sets of five figures. All settings are nullable, so a flag that was
 * never set reads as null, and code reading it must choose whether that counts as false. Doubles
 * hold day counts and factors, while bytes such as CalculateAccord and the three PostingTo values
 * hold codes.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class VacationCalculationWays
    {
        public byte VacationCalcCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Only Name, Arabic_Name and LessThanTen are written to this side; the other columns are
        /// read from the payroll database with them and are not stored.
        /// </summary>
        public Nullable<double> LessThanTen { get; set; }
        public Nullable<double> MoreThanTenOr50 { get; set; }
        public Nullable<double> Dayoff { get; set; }
        public Nullable<bool> TakeHoliday { get; set; }
        public Nullable<bool> HolidayAccordToCalendar { get; set; }
        public Nullable<bool> DayoffAccordToCalendar { get; set; }
        public Nullable<byte> CalculateAccord { get; set; }
        public Nullable<bool> Discount6Month { get; set; }
        public Nullable<bool> BalnceVactionInScreenAnnualOnly { get; set; }
        public Nullable<bool> CalculateDueAndConsumptionBetweenStartAndEndofContract { get; set; }
        public Nullable<bool> StartContract { get; set; }
        public Nullable<bool> EndContract { get; set; }
        public Nullable<bool> IgnoreAnyConsumption { get; set; }
        public Nullable<bool> RemoveAnyDayoffBalanceAfterCloseMonth { get; set; }
        public Nullable<bool> RemoveAnyHolidayBalanceAfterCloseMonth { get; set; }
        /// <summary>
        /// Months1 to Months5, DueA1 to DueA5 and DueB1 to DueB5 form three sets of five nullable
        /// doubles that share the numbers 1 to 5; the class itself does not tie one set to another.
        /// </summary>
        public Nullable<double> Months1 { get; set; }
        public Nullable<double> Months2 { get; set; }
        public Nullable<double> Months3 { get; set; }
        public Nullable<double> Months4 { get; set; }
        public Nullable<double> Months5 { get; set; }
        public Nullable<double> DueA1 { get; set; }
        public Nullable<double> DueA2 { get; set; }
        public Nullable<double> DueA3 { get; set; }
        public Nullable<double> DueA4 { get; set; }
        public Nullable<double> DueA5 { get; set; }
        public Nullable<double> DueB1 { get; set; }
        public Nullable<double> DueB2 { get; set; }
        public Nullable<double> DueB3 { get; set; }
        public Nullable<double> DueB4 { get; set; }
        public Nullable<double> DueB5 { get; set; }
        public Nullable<double> DistantAreaBalance { get; set; }
        public Nullable<bool> PostAnnualConsumeToDayoff { get; set; }
        public Nullable<double> DayoffMinimum { get; set; }
        /// <summary>
        /// Each of the three PostingBalanceToNextYear flags sits beside a separate byte
        /// (AnnualPostingTo, DayoffPostingTo, HolidaysPostingTo); the class does not keep a flag
        /// and its byte in step.
        /// </summary>
        public Nullable<bool> PostingBalanceToNextYearAnnual { get; set; }
        public Nullable<bool> PostingBalanceToNextYearDayoff { get; set; }
        public Nullable<bool> PostingBalanceToNextYearHolidays { get; set; }
        public Nullable<bool> HolidaysBalanceAlwaysZero { get; set; }
        public Nullable<bool> BalnceVactionInScreen { get; set; }
        public Nullable<byte> AnnualPostingTo { get; set; }
        public Nullable<byte> DayoffPostingTo { get; set; }
        public Nullable<byte> HolidaysPostingTo { get; set; }
        /// <summary>
        /// A count of days as an int, beside the boolean RemoveAnyDayoffBalanceAfterCloseMonth; the
        /// holiday flag has no such count.
        /// </summary>
        public Nullable<int> RemoveAnyDayoffBalanceAfterCloseMonthDaysCount { get; set; }
        /// <summary>
        /// The two FactorNonConsumption values are doubles, so fractional factors such as 1.5 are
        /// kept.
        /// </summary>
        public Nullable<double> DayoffFactorNonConsumption { get; set; }
        public Nullable<double> HolidayFactorNonConsumption { get; set; }
        public Nullable<bool> ConsumptionTheHolidaysCorrespondHolidayDate { get; set; }
        public Nullable<bool> ConsumptionTheDayoffCorrespondDayoffDate { get; set; }
        public Nullable<bool> DistributionByDays { get; set; }
        public Nullable<bool> DropDayoffBalanceDueInCaseOfCameDuringAnotherVacation { get; set; }
    }
}
