/*
 * Holds a user account's identifier, credentials, active flag, optional employee link, company
 * identifier, database name, description and employee name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class SecurityUserModel
    {
        public int UserID { get; set; }
    
        public string UserName { get; set; }

        public string Password { get; set; }
        public bool IsActive { get; set; }
        public int? EmployeeID { get; set; }

        public int CompanyID { get; set; }
        /// <summary>
        /// IsAdmin is a Byte rather than a bool, so it can hold values other than 0 and 1.
        /// </summary>
        public Byte IsAdmin { get; set; }

        public string DatabaseName { get; set; }

        public string UserDescription { get; set; }

        public string EmployeeName { get; set; }
    }
}
