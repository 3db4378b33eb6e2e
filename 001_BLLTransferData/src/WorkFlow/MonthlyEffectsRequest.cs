/*
 * Defines two property bags: a monthly effect request tied to an employee, band, cost center, year
 * and period, and a bonus header with a date, year, period and names.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class MonthlyEffectsRequest
    {
        public int MasterRequestCode { get; set; } //int(4)
        public int BandCode { get; set; } //int(4)
        public int CalculatedByCode { get; set; } //int(4)
        public int Amount { get; set; } //float(8)
        public string CostCenter { get; set; } //nvarchar(20)
        public bool IsFixedType { get; set; } //bit(1)
        public int EmployeeCode { get; set; } //int(4)
        public DateTime RequestDate { get; set; } //smalldatetime(4)
        public string RequestDateHijri { get; set; } //nvarchar(10)
        public string Notes { get; set; } //nvarchar(500)
        public DateTime? MDT { get; set; } //smalldatetime(4)
        /// <summary>
        /// PYear is an int and Period a byte, so Period can hold 0 to 255; nothing here limits
        /// either value further.
        /// </summary>
        public int PYear { get; set; } //int(4)
        public byte Period { get; set; } //tinyint(1)
        public bool? IsFromAppraisal { get; set; } //bit(1)
        public byte ClosingNumber { get; set; } //tinyint(1)
        public byte CurrencyCode { get; set; } //tinyint(1)
    }

    /// <summary>
    /// Shares the PYear and Period fields with MonthlyEffectsRequest but holds no code or reference
    /// linking the two.
    /// </summary>
    public class BonusHead// AMS_BonusHead
    {
        public DateTime BonusDate { get; set; }
        public int PYear { get; set; }
        public byte Period { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
