/*
 * Keeps one employee's vacation figures for a year and period as 24 nullable doubles: six prefixes
 * (P, Due, B, C, Dis, T), each paired with Annual, DayOff, Holidays and Other.
 */
namespace BLL.TransferData.WorkFlow
{
    public class VacationsBalances //WF_VacationsBalances
    {
        /// <summary>
        /// PYear, Period and EmployeeCode are the only non-nullable fields. Because every balance
        /// may be null, totals must handle null explicitly; in C#, 3.5 + null yields null, not 3.5.
        /// </summary>
        public int PYear { get; set; }
        public byte Period { get; set; }
        public int EmployeeCode { get; set; }
        public double? PAnnual { get; set; }
        public double? PDayOff { get; set; }
        public double? PHolidays { get; set; }
        public double? POther { get; set; }
        public double? DueAnnual { get; set; }
        public double? DueDayOff { get; set; }
        public double? DueHolidays { get; set; }
        public double? DueOther { get; set; }
        public double? BAnnual { get; set; }
        public double? BDayOff { get; set; }
        public double? BHolidays { get; set; }
        public double? BOther { get; set; }
        public double? CAnnual { get; set; }
        public double? CDayOff { get; set; }
        public double? CHolidays { get; set; }
        public double? COther { get; set; }
        public double? DisAnnual { get; set; }
        public double? DisDayOff { get; set; }
        public double? DisHolidays { get; set; }
        public double? DisOther { get; set; }
        public double? TAnnual { get; set; }
        public double? TDayOff { get; set; }
        public double? THolidays { get; set; }
        public double? TOther { get; set; }
    }
}
