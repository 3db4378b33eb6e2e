namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class HRStatus
    {
        public int HRStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<int> PayStatusCode { get; set; }
        public Nullable<bool> OutOfAttendanceMachine { get; set; }
        public Nullable<bool> OutOfCount { get; set; }
        public Nullable<bool> OutOfAttendanceSystem { get; set; }
        public Nullable<bool> TerminatedProcedure { get; set; }
        public Nullable<int> StatusProcedureCode { get; set; }
        /// <summary>
        /// In Saudi Arabia (Country setting SA) this flag, not Employees.Active, decides whether an
        /// employee counts as active.
        /// </summary>
        public Nullable<bool> HRActive { get; set; }
    }
}
