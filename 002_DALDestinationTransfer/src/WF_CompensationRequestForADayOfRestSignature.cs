/*
 * Holds one signature step for a compensation request, tied to its parent by both
 * CompensationRequestForADayOfRestId and the WF_CompensationRequestForADayOfRest reference.
 * Setting one of the two does not update the other, since both are plain auto-properties.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_CompensationRequestForADayOfRestSignature
    {
        public long CompensationRequestForADayOfRestSignatureId { get; set; }
        public long CompensationRequestForADayOfRestId { get; set; }
        public int StepNumber { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Approved is a non-nullable byte, so an unsigned row reads as 0 until a value is set.
        /// </summary>
        public byte Approved { get; set; }
        public Nullable<System.DateTime> SignatureDate { get; set; }
        public string SignatureTime { get; set; }
        public string SignatureComment { get; set; }
        public Nullable<int> Turn { get; set; }
        public string SignatureDateHijri { get; set; }
        public Nullable<int> OldUserCode { get; set; }
        public Nullable<int> ChangedBy { get; set; }
        public Nullable<System.DateTime> ChangeDate { get; set; }
        public Nullable<int> UserTypeCode { get; set; }
        public string SignatureCommentInverse { get; set; }
    
        public virtual WF_CompensationRequestForADayOfRest WF_CompensationRequestForADayOfRest { get; set; }
    }
}
