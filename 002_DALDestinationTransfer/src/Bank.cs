/*
 * Entity Framework entity for a bank record: names, branch and account details, addresses, and
 * settings for exported files and amount formats.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Bank
    {
        /// <summary>
        /// The code is a byte, so only values 0 to 255 fit.
        /// </summary>
        public byte BankCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<double> BankNet { get; set; }
        public string StringNet { get; set; }
        public string ArbStringNet { get; set; }
        public string Branch { get; set; }
        public string AccountNumber { get; set; }
        public string CompanyCode { get; set; }
        /// <summary>
        /// A byte like Currency.CurrencyCode, but no navigation property links the two here.
        /// </summary>
        public Nullable<byte> CurrencyCode { get; set; }
        /// <summary>
        /// Nullable, so null and false are different states.
        /// </summary>
        public Nullable<bool> Stop { get; set; }
        public Nullable<byte> ExportFileType { get; set; }
        public string CompanyAddress { get; set; }
        public string BankAddress { get; set; }
        public Nullable<int> EmployeesCountDigits { get; set; }
        public string NetSalariesAccount { get; set; }
        public string TotalAmountFormat { get; set; }
        public string BankShortName { get; set; }
        public string AccountNumber2 { get; set; }
    }
}
