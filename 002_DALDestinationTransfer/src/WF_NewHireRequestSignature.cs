/*
 * Holds one signature step for a new hire request. It is keyed to that request only by the integer
 * NewHireRequestCode, since the class has no navigation reference back to a request object.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WF_NewHireRequestSignature
    {
        public int NewHireRequestSignatureCode { get; set; }
        public int NewHireRequestCode { get; set; }
        public int UserCode { get; set; }
        public int StepNumber { get; set; }
        /// <summary>
        /// Approved and StepNumber are non-nullable, so both read as 0 on a row where they were
        /// never set.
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
    }
}
