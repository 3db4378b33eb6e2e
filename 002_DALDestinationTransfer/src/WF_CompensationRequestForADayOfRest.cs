/*
 * Holds one compensation request as plain settable properties, with references to its employee and
 * its allowance type, and two sets of signature records. The constructor fills both signature
 * collections with empty hash sets, so code that adds signatures to a new request needs no null
 * check first. Nothing else runs on construction, and no property checks its value.
 */
using System;
using System.Collections.Generic;

namespace DAL.DestinationTransfer
{
    public partial class WF_CompensationRequestForADayOfRest
    {
        public WF_CompensationRequestForADayOfRest()
        {
            this.WF_CompensationRequestFinalDayRestSignature = new HashSet<WF_CompensationRequestFinalDayRestSignature>();
            this.WF_CompensationRequestForADayOfRestSignature = new HashSet<WF_CompensationRequestForADayOfRestSignature>();
        }

        public long CompensationRequestForADayOfRestId { get; set; }
        public int EmployeeCode { get; set; }
        /// <summary>
        /// DepartmentApproval, HRApproval and FinalApproval are non-nullable bytes, so an unset one
        /// reads as 0 and any value from 0 to 255 is accepted.
        /// </summary>
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserId { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public Nullable<byte> RequesStatus { get; set; }
        public Nullable<long> CancelRequestNumber { get; set; }
        public string AddDateHijri { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int TrackCode { get; set; }
        public System.DateTime RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestReason { get; set; }
        public int AllowanceType { get; set; }
        /// <summary>
        /// Factor is a double with no range check. FinalCompensationDayAfterFactor is a separate
        /// nullable value, so nothing here computes one from the other and a caller must set both.
        /// </summary>
        public double Factor { get; set; }
        public byte FactorTypeCode { get; set; }
        public int RecordAddBy { get; set; }
        public System.DateTime RecordAddDate { get; set; }
        public Nullable<int> RecordLastChangeBy { get; set; }
        public Nullable<System.DateTime> RecordChangeDate { get; set; }
        public Nullable<bool> Closed { get; set; }
        public byte MainType { get; set; }
        public Nullable<int> ItemNumber { get; set; }
        public int CompensationAllowanceTypeCode { get; set; }
        public byte FinalApproval { get; set; }
        public Nullable<int> FinalApprovalTrackCode { get; set; }
        public Nullable<double> FinalCompensationDayAfterFactor { get; set; }
        public Nullable<System.DateTime> FinalApprovalDate { get; set; }
        public string FinalApprovalDateHijri { get; set; }
        public Nullable<byte> Period { get; set; }
        public Nullable<short> PYear { get; set; }
        public string CostCenter { get; set; }
    
        public virtual Employee Employees { get; set; }
        /// <summary>
        /// Both signature collections have public setters, so a caller can replace or null them
        /// after the constructor has filled them.
        /// </summary>
        public virtual ICollection<WF_CompensationRequestFinalDayRestSignature> WF_CompensationRequestFinalDayRestSignature { get; set; }
        public virtual ICollection<WF_CompensationRequestForADayOfRestSignature> WF_CompensationRequestForADayOfRestSignature { get; set; }
        public virtual WF_CompensationAllowanceTypes WF_CompensationAllowanceTypes { get; set; }
    }
}
