/*
 * Holds the same three integer identifiers as EmployeeTrack, plus four optional codes. The codes
 * are nullable, so null marks a code that is not set.
 */
using System;

namespace BLL.TransferData
{
    public partial class OtherEmployeeTrack
    {
        public int EmployeeId { get; set; }
        public int RequestTypeId { get; set; }
        public int TrackId { get; set; }
        public Nullable<byte> VacationCode { get; set; }
        public Nullable<int> GeneralRequestTypeCode { get; set; }
        public Nullable<byte> TimePermissionCode { get; set; }
        public Nullable<int> LetterAuthenticationCode { get; set; }
    }
}
