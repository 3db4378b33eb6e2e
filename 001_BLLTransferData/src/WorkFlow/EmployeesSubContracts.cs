/*
 * Holds one sub-contract row for an employee, pairing Gregorian dates with Hijri strings and
 * carrying band, currency, amount, section, cost-center and group data.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class EmployeesSubContracts //WF_EmployeesSubContracts
    {
        /// <summary>
        /// Serial and EmployeeCode are the only non-nullable fields and are 0 when not set.
        /// </summary>
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        public byte? SubContractCode { get; set; }
        public DateTime? SubContractDate { get; set; }
        public string SubContractDateHijri { get; set; }
        public DateTime? SubContractExpireDate { get; set; }
        public string SubContractExpireDateHijri { get; set; }
        public int? BandCode { get; set; }
        public byte? CurrencyCode { get; set; }
        public byte? SalaryPayWayCode { get; set; }
        /// <summary>
        /// Amount and LocalAmount are separate doubles; nothing here keeps them consistent with
        /// each other or with CurrencyCode.
        /// </summary>
        public double? Amount { get; set; }
        public double? LocalAmount { get; set; }
        public string SectionCode { get; set; }
        public string CostCenter { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }
        public int? ManagerCode { get; set; }
        public string SubContractPositionCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public string AssignmentTitle { get; set; }

    }
}
