/*
 * Holds one resignation request with its dates, approvals, audit fields, a disclaimer step and a
 * self link to other resignation requests, plus references to the employee and the resignation
 * reason. The constructor gives the WF_ResignationRequest1 collection an empty hash set. The
 * single WF_ResignationRequest2 reference starts null.
 */
using System;
using System.Collections.Generic;

namespace DAL.DestinationTransfer
{
    public partial class WF_ResignationRequest
    {
        public WF_ResignationRequest()
        {
            this.WF_ResignationRequest1 = new HashSet<WF_ResignationRequest>();
        }
    
        public int ResignationRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public System.DateTime ResignationDate { get; set; }
        public string ResignationDateHijri { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// ResignationCode is a byte beside the ResignationReasons reference, and setting one does
        /// not change the other.
        /// </summary>
        public byte ResignationCode { get; set; }
        public int TrackCode { get; set; }
        public byte DepartmentApproval { get; set; }
        public Nullable<int> CancelRequestNumber { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserCode { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public Nullable<bool> Closed { get; set; }
        public byte MainType { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        /// <summary>
        /// PostingDate is nullable and separate from ResignationDate, so a request can exist with
        /// no posting date.
        /// </summary>
        public Nullable<System.DateTime> PostingDate { get; set; }
        public string PostingDateHijri { get; set; }
        public string AttachementFilePath { get; set; }
        /// <summary>
        /// DisclaimerDepartmentApproval and DisclaimerTrackCode are nullable, unlike
        /// DepartmentApproval and TrackCode. Rows without a disclaimer step hold null rather than
        /// 0.
        /// </summary>
        public Nullable<byte> DisclaimerDepartmentApproval { get; set; }
        public Nullable<int> DisclaimerTrackCode { get; set; }
    
        public virtual Employee Employees { get; set; }
        public virtual ICollection<WF_ResignationRequest> WF_ResignationRequest1 { get; set; }
        public virtual WF_ResignationRequest WF_ResignationRequest2 { get; set; }
        public virtual ResignationReasons ResignationReasons { get; set; }
    }
}
