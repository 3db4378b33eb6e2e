/*
 * Records one change to an employee field as old and new string values, keyed by request, employee
 * and data-type codes.
 */
using System;
using DAL.DestinationTransfer;
using Models.Admin;

namespace BLL.TransferData.WorkFlow
{
    public class ChangeEmployeeDataRequest
    {
        /// <summary>
        /// Both values are strings whatever the field's own type, so any conversion is left to
        /// callers.
        /// </summary>
        public string NewValue { get; set; }
        public string OldValue { get; set; }
        public int MasterRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public int EmployeeDataTypeCode { get; set; }
        public DateTime? MDT { get; set; }
        public string DateHijre { get; set; }
    }/*End of ///**WF_ChangeEmployeeDataRequest*/

}
