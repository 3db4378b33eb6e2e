/*
 * Holds one time permission request: a date, a from and to time, minute totals, balance figures,
 * and references to the employee and to the permission kind and type. Every value is a plain
 * auto-property with no checks. A caller must keep TotalMinutes, the balances and the two times in
 * agreement.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_PermissionRequest
    {
        public long PermissionRequestId { get; set; }
        public int EmployeeId { get; set; }
        public int AddBy { get; set; }
        public System.DateTime AddDate { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserId { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public byte MainType { get; set; }
        public Nullable<byte> Status { get; set; }
        public Nullable<long> CancelRequestNumber { get; set; }
        public string AddDateHijri { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int TrackCode { get; set; }
        public string Reason { get; set; }
        public System.DateTime PermissionsDate { get; set; }
        public System.TimeSpan TimeFrom { get; set; }
        public System.TimeSpan TimeTo { get; set; }
        /// <summary>
        /// TotalMinutes is stored, not computed. For a TimeFrom of 08:00 and a TimeTo of 09:30 it
        /// would need to be 90. IsNextDay marks spans that cross midnight, where the raw TimeSpans
        /// would subtract to a negative value.
        /// </summary>
        public int TotalMinutes { get; set; }
        public Nullable<int> TotalMinutesActual { get; set; }
        public Nullable<int> LastChangeBy { get; set; }
        public Nullable<System.DateTime> ChangeDate { get; set; }
        public byte ComeLateOrOutEarly { get; set; }
        public byte TimePermissionCode { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<System.DateTime> EquivalentDate { get; set; }
        /// <summary>
        /// CurrentBalance and NewBalance are nullable doubles set side by side, and nothing here
        /// derives one from the other.
        /// </summary>
        public Nullable<double> CurrentBalance { get; set; }
        public Nullable<double> NewBalance { get; set; }
        public string PermissionsDateHijri { get; set; }
        public short PYear { get; set; }
        public byte Period { get; set; }
        public Nullable<int> InsteadTimeSignCode { get; set; }
        public Nullable<byte> PartShiftNo { get; set; }
        public bool IsNextDay { get; set; }
        public string AttachementFilePath { get; set; }
        public Nullable<int> MissionPlaceCode { get; set; }
    
        public virtual Employee Employee { get; set; }
        public virtual TimePermissionsKind TimePermissionsKind { get; set; }
        public virtual TimePermissionsType TimePermissionsType { get; set; }
    }
}
