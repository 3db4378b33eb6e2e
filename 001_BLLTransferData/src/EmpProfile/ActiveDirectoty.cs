/*
 * Holds a flat set of string fields for one directory user: names, initials, employee code,
 * office, mobile, department, company, manager and direct reports.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace BLL.TransferData.EmpProfile
{
    public class ActiveDirectoty
    {
        public string GivenName { get; set; }
        public string Initials { get; set; }
        public string SN { get; set; }
        public string DisplayName { get; set; }
        public string EmployeeCode { get; set; }
        public string PhysicalDeliveryOfficeName { get; set; }
        public string Mobile { get; set; }
        public string Department { get; set; }
        public string Company { get; set; }
        public string Manager { get; set; }
        public string Directreports { get; set; }
    }
}
