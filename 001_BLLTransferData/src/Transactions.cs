/*
 * Holds one transaction row: employee, year, period, band, amount and currency amount, link
 * serials and audit text, with no behaviour.
 */
using System;
using DAL.TransferData;

namespace BLL.TransferData
{
    public class Transactions
    {
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        public int? PYear { get; set; }
        public byte? Period { get; set; }
        /// <summary>
        /// Amount and CurrencyAmount are separate double? values, and nothing here converts one
        /// into the other using CurrencyCode.
        /// </summary>
        public double? Amount { get; set; }
        public int? BandCode { get; set; }
        public byte? PayWay { get; set; }
        public double? LinkSerial { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string Comment { get; set; }
        public string AddBy { get; set; }
        public int CalculateType { get; set; }
        public DateTime? MDT { get; set; }
        public string SpecialCostCenter { get; set; }
        public double? WebLinkSerial { get; set; }
        /// <summary>
        /// CalculateNumber is a byte here but an int in LoanRequest, so copying from there needs an
        /// explicit cast.
        /// </summary>
        public byte CalculateNumber { get; set; }
        public byte CurrencyCode { get; set; }
        public double? CurrencyAmount { get; set; }
    }
}
