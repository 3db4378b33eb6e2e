namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class LeaveTransaction
    {
        public double Serial { get; set; }
        public int EmployeeCode { get; set; }
        public byte VacationCode { get; set; }
        public System.DateTime FromDate { get; set; }
        public System.DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Decimal, so half days such as 0.5 are kept exactly.
        /// </summary>
        public decimal DaysCount { get; set; }
        public string AddBy { get; set; }
        public Nullable<System.DateTime> AddDate { get; set; }
        public string LastChangeBy { get; set; }
        public Nullable<System.DateTime> ChangeDate { get; set; }
        public Nullable<double> VacationRequestSerial { get; set; }
        public Nullable<byte> MainType { get; set; }
        public Nullable<bool> Return { get; set; }
        public Nullable<bool> RequiredReturnNotification { get; set; }
        public Nullable<bool> FCClosed { get; set; }
        public Nullable<int> VacationStatusCode { get; set; }
        /// <summary>
        /// Not a column of LeaveTransaction: filled from VacationType by a join when the leave days
        /// are written into the time sheet.
        /// </summary>
        public string Abbreviation { get; set; }
    }
}
