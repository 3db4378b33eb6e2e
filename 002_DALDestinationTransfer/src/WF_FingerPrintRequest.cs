/*
 * Holds one finger print request for an employee as plain settable properties, with a reference to
 * the Employee row.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_FingerPrintRequest
    {
        public long FingerPrintRequestId { get; set; }
        public int EmployeeId { get; set; }
        public int RecordAddBy { get; set; }
        public System.DateTime RecordAddDate { get; set; }
        public byte DepartmentApproval { get; set; }
        public Nullable<byte> RequesStatus { get; set; }
        public Nullable<long> CancelRequestNumber { get; set; }
        public string AddDateHijri { get; set; }
        public int TrackCode { get; set; }
        /// <summary>
        /// RequestTime is a TimeSpan kept apart from RequestDate, and nothing here combines them. A
        /// caller must build the full moment from both: a RequestDate at midnight plus a
        /// RequestTime of 08:30:00 gives 08:30 on that day.
        /// </summary>
        public System.TimeSpan RequestTime { get; set; }
        public System.DateTime RequestDate { get; set; }
        public byte Direction { get; set; }
        public Nullable<int> RecordLastChangeBy { get; set; }
        public Nullable<System.DateTime> RecordChangeDate { get; set; }
        public Nullable<bool> Closed { get; set; }
        public string RequestDateHijri { get; set; }
        public byte MainType { get; set; }
        public string Notes { get; set; }
    
        public virtual Employee Employees { get; set; }
    }
}
