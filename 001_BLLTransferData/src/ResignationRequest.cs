/*
 * Holds one resignation request with its department and HR approval state, audit users and Hijri
 * date strings, as auto-properties. ResignationDate and CreationDate are plain DateTime values
 * that read as DateTime.MinValue when unset, while the HR approval details and modification fields
 * are nullable.
 */
using System;

namespace BLL.TransferData
{
    public class ResignationRequest
    {
        public  int     ResignationRequestCode {get; set;}
        public  int     EmployeeCode {get; set;}
        public  DateTime     ResignationDate {get; set;}
        public  string     ResignationDateHijri {get; set;}
        public  string     Comment {get; set;}
        public  byte     ResignationCode {get; set;}
        public  int     TrackCode {get; set;}
        public  byte     DepartmentApproval {get; set;}
        public  int?     CancelRequestNumber {get; set;}
        /// <summary>
        /// HRApproval itself is a non-nullable byte with 0 as its unset value, while the approving
        /// user, date and comment can be null.
        /// </summary>
        public  byte     HRApproval {get; set;}
        public  int?     HRApprovalUserCode {get; set;}
        public  DateTime?     HRApprovalDate {get; set;}
        public  string     HRApprovalComment {get; set;}
        public  string     HRApprovalDateHijri {get; set;}
        public  int     CreatedBy {get; set;}
        public  DateTime     CreationDate {get; set;}
        public  string     CreationDateHijri {get; set;}
        public  bool?     Closed {get; set;}
        public  byte     MainType {get; set;}
        public  int?     ModifiedBy {get; set;}
        public  DateTime?     ModificationDate {get; set;}
        public  string     ModificationDateHijri {get; set;}
        public  DateTime?     PostingDate {get; set;}
        public  string     PostingDateHijri {get; set;}
        /// <summary>
        /// The attachment is held only as a path string, and this class reads no file.
        /// </summary>
        public  string     AttachementFilePath {get; set;}
        public  string     CreatedByUserName {get; set;}
        public  string     ModifiedByUserName { get; set; }
        public DateTime? MDT { get; set; }
    }
}
