/*
 * Holds per-employee details, including an age given as text, as separate year, month and day
 * parts, and as a float.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class EmployeeData //WF_EmployeeData
    {
        public int EmployeeCode { get; set; }
        public string AgeText { get; set; }
        /// <summary>
        /// Every age part is nullable, so each one may be absent independently of the others.
        /// </summary>
        public int? AgeYear { get; set; }
        public int? AgeMonth { get; set; }
        public int? AgeDay { get; set; }
        public float? AgeNumber { get; set; }
        public DateTime? EstimatedEndDateOfService { get; set; }
        public string OfficePlace { get; set; }
        public DateTime? MDT { get; set; }
        public int? PrefixTypeCode { get; set; }
    }
}
