/*
 * Holds one time-permission request for an employee, keyed by an int MySerial. It carries a date,
 * a TimeFrom/TimeTo pair, minute totals, two approval stages and balance figures. TimeFrom and
 * TimeTo are strings, and no member derives TotalMinutes or TotalMinutesActual from them. These
 * values stay consistent only through the code that sets them.
 */
using System;

namespace BLL.TransferData
{
    public partial class TimePermissions
    {
        public int MySerial { get; set; }
        public Nullable<int> EmployeeCode { get; set; }
        public string Reason { get; set; }
        public Nullable<System.DateTime> PermissionsDate { get; set; }
        public string TimeFrom { get; set; }
        public string TimeTo { get; set; }
        public Nullable<int> TotalMinutes { get; set; }
        public Nullable<int> TotalMinutesActual { get; set; }
        public string AddBy { get; set; }
        public Nullable<System.DateTime> AddDate { get; set; }
        public string LastChangeBy { get; set; }
        public Nullable<System.DateTime> ChangeDate { get; set; }
        public Nullable<byte> MainType { get; set; }
        /// <summary>
        /// ComeLateOrOutEarly has the same name and type as the member on TimepermissionKind, which
        /// pairs each such value with a Name and Arabic_Name.
        /// </summary>
        public Nullable<byte> ComeLateOrOutEarly { get; set; }
        public Nullable<byte> TimePermissionCode { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<System.DateTime> EquivalentDate { get; set; }
        /// <summary>
        /// Each approval stage has its own byte value, user name, date and comment. Stages 1 and 2
        /// are stored independently, so nothing here requires stage 1 to be set before stage 2.
        /// </summary>
        public Nullable<byte> Approved1 { get; set; }
        public string Approved1UserFullName { get; set; }
        public Nullable<System.DateTime> Approved1Date { get; set; }
        public string Approved1Comment { get; set; }
        public Nullable<byte> Approved2 { get; set; }
        public string Approved2UserFullName { get; set; }
        public Nullable<System.DateTime> Approved2Date { get; set; }
        public string Approved2Comment { get; set; }
        public Nullable<int> Status { get; set; }
        /// <summary>
        /// CurrentBalance and NewBalance are nullable doubles with no computed link between them.
        /// </summary>
        public Nullable<double> CurrentBalance { get; set; }
        public Nullable<double> NewBalance { get; set; }
        public string PermissionsDateHijri { get; set; }
        public Nullable<short> PYear { get; set; }
        public Nullable<byte> Period { get; set; }
        public Nullable<byte> InsteadOfTimeSignCode { get; set; }
        public Nullable<byte> PartCode { get; set; }
        public Nullable<System.DateTime> MDT { get; set; }
        public Nullable<int> WebLinkSerial { get; set; }
    }
}
