/*
 * Salary line for one employee and band: an amount and a currency amount, their accumulated
 * counterparts, a temporary change value, and text forms of the amount in Arabic and English.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Salary_Details
    {
        /// <summary>
        /// One row per employee and band; there is no surrogate key on this side.
        /// </summary>
        public int EmployeeCode { get; set; }
        public int BandCode { get; set; }
        /// <summary>
        /// Nullable, so a band row can exist with no amount set.
        /// </summary>
        public Nullable<double> Amount { get; set; }
        public Nullable<byte> CurrencyCode { get; set; }
        public Nullable<double> CurrencyAmount { get; set; }
        public Nullable<double> AmountAcc { get; set; }
        public Nullable<double> CurrencyAmountAcc { get; set; }
        public Nullable<double> TempChangeValue { get; set; }
        public string ArabicAmount { get; set; }
        public Nullable<int> CalculateNumber { get; set; }
        public string EnglishAmount { get; set; }
        public string SpecialCostCenter { get; set; }
    }
}
