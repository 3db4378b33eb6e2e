/*
 * Declares two internal classes for contract renewal, visible only inside this assembly. One is a
 * request holding contract dates with Hijri strings; the other is a contract record pairing old
 * and new contract codes and dates.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    class RenewContractRequest  // WF_RenewContractRequest
    {
        /// <summary>
        /// Every request field is nullable, including MasterRequestCode and EmployeeCode, so a new
        /// instance is entirely null.
        /// </summary>
        public int? MasterRequestCode { get; set; }
        public byte? ContractCode { get; set; }
        public DateTime? ContractFromDate { get; set; }
        public string ContractFromDateHijri { get; set; }
        public DateTime? ContractToDate { get; set; }
        public string ContractToDateHijri { get; set; }
        public int? EmployeeCode { get; set; }
        public DateTime? MDT { get; set; }



    }/*End of ///**WF_RenewContractRequest */

    class ContractData  // WF_RenewContractRequest
    {
        public byte? ContractCode { get; set; }
        public byte? ContractCodeNew { get; set; }
        public DateTime? ContractFromDateOld { get; set; }
        public DateTime? ContractToDateOld { get; set; }
        public DateTime? ContractDateNew { get; set; }
        public DateTime? ContractExpireDateNew { get; set; }
        public int? EmployeeCode { get; set; }
        /// <summary>
        /// Serial is the only non-nullable field and is 0 when not set.
        /// </summary>
        public int Serial { get; set; }
        public bool? DocumentationDone { get; set; }
    }/*End of ///**WF_RenewContractRequest */

}
