/*
 * Holds one time-check record for an employee, keyed by an int ID. The check time is stored both
 * as CHECKTIMEText and as separate date and time members. Nothing here parses the text into MyDate
 * or MyTime, so the two forms can disagree.
 */
using System;

namespace BLL.TransferData
{
    public partial class TimeCheckPure
    {
        public int ID { get; set; }
        public int EmployeeCode { get; set; }
        public string CHECKTIMEText { get; set; }
        public Nullable<System.DateTime> MyDate { get; set; }
        public Nullable<System.DateTime> SureDate { get; set; }
        /// <summary>
        /// MyTime, InOut and OriginalInOut are plain strings, so no format or allowed set of values
        /// is enforced on them.
        /// </summary>
        public string MyTime { get; set; }
        public string InOut { get; set; }
        public string OriginalInOut { get; set; }
        public string MachineNumber { get; set; }
        public string OtherType { get; set; }
        public string AddBy { get; set; }
        public Nullable<System.DateTime> AddDate { get; set; }
        public string LastChangeBy { get; set; }
        public Nullable<System.DateTime> ChangeDate { get; set; }
        /// <summary>
        /// Ignored is nullable, so null is distinct from false and readers must choose how to treat
        /// it.
        /// </summary>
        public Nullable<bool> Ignored { get; set; }
        public string MachineEmployeeCode { get; set; }
        public Nullable<double> WithDeductDays { get; set; }
        public string MyDateHijri { get; set; }
        public Nullable<double> CancelRequestNumber { get; set; }
        public Nullable<System.DateTime> MDT { get; set; }
    }
}
