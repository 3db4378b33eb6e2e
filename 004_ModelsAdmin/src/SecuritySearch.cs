/*
 * Holds optional user, group, type, admin and employee fields; each is nullable or a string
 * reference, so any may be left unset.
 */
using System;

namespace Models.Admin
{
    public class SecuritySearch
    {
        public int? UserId { get; set; }
        public int? GroupId { get; set; }
        public String UserName { get; set; }
        public Int32? UserTypeId { get; set; }
        public bool? IsAdmin { get; set; }
        public int? EmpCode { get; set; }
        public String EmpName { get; set; }
    }
}
