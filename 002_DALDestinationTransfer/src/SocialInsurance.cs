/*
 * Holds one EmployeeCode's social insurance figures: basic and variable shares for employee and
 * company, their maximums, and the insurance date.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class SocialInsurance
    {
        public int EmployeeCode { get; set; }
        public Nullable<double> BasicEmployeeShare { get; set; }
        public Nullable<double> BasicCompanyShare { get; set; }
        public Nullable<double> VariableEmployeeShare { get; set; }
        public Nullable<double> VariableCompanyShare { get; set; }
        public Nullable<double> MaxBasic { get; set; }
        public Nullable<double> MaxVariable { get; set; }
        /// <summary>
        /// InsuranceDate and InsuranceDateHijri are two separate values; setting one does not
        /// change the other.
        /// </summary>
        public Nullable<System.DateTime> InsuranceDate { get; set; }
        public string InsuranceDateHijri { get; set; }
        /// <summary>
        /// Written on insert only; an update leaves the first transferred value.
        /// </summary>
        public Nullable<double> Pension { get; set; }
    }
}
