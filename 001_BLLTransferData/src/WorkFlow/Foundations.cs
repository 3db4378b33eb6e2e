/*
 * Stores one foundation's registration numbers, contact details and English and Arabic addresses.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class Foundations
    {
        /// <summary>
        /// FoundationCode is the only integer field. Every registration, account and phone number
        /// is a string, so leading zeros and formatting are kept exactly as given.
        /// </summary>
        public int FoundationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string InteriorMinistryNumber { get; set; }
        public string LaborMinistryNumber { get; set; }
        public string BankAccountNumber { get; set; }
        public string CommerceChamberNumber { get; set; }
        public string PassportsAccountNumber { get; set; }
        public string AgreementNumber { get; set; }
        public string MailBoxOffice { get; set; }
        public string MailBoxNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string FullAddress { get; set; }
        public string FullAddressArabic { get; set; }
        public DateTime? MDT { get; set; }


    }
}
