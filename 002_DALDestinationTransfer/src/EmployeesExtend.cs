/*
 * Holds extra per-employee data keyed by EmployeeExtendCode: up to two manager codes, schedule and
 * shift codes, residence and passport details, contact extras and payroll-related flags.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class EmployeesExtend
    {
        /// <summary>
        /// Holds the EmployeeCode of the employee this row extends.
        /// </summary>
        public int EmployeeExtendCode { get; set; }
        /// <summary>
        /// ManagerCode and ManagerCode2 are separate nullable ints, so either one or both may be
        /// absent.
        /// </summary>
        public Nullable<int> ManagerCode { get; set; }
        public Nullable<int> ManagerCode2 { get; set; }
        public Nullable<int> TimeScheduleTypeCode { get; set; }
        public string ResidenceNumber { get; set; }
        public Nullable<System.DateTime> ResidenceExpireDate { get; set; }
        /// <summary>
        /// Hijri dates are plain strings kept beside their DateTime fields; the class does not
        /// convert between them or compare them.
        /// </summary>
        public string ResidenceExpireDateHijri { get; set; }
        public string ResidenceJob { get; set; }
        public string ExtensionNumber { get; set; }
        public string EMail2 { get; set; }
        public Nullable<System.DateTime> LastStartDate { get; set; }
        public string LastStartDateHijri { get; set; }
        public string DefaultShiftCode { get; set; }
        public Nullable<double> StandardNet { get; set; }
        public Nullable<bool> OutOfTimePenaltiesActions { get; set; }
        public Nullable<bool> HeHasNoRightToReceiveTheSalaryReceipt { get; set; }
        public string PassportNumber { get; set; }
        public Nullable<System.DateTime> PassportIssueDate { get; set; }
        public Nullable<System.DateTime> PassportExpireDate { get; set; }
    }
}
