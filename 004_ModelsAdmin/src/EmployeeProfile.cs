/*
 * Gathers an employee's personal, organisational, contract and insurance details as settable
 * properties, with dates held as nullable DateTime values and the birth date also kept as a
 * separate string. Age is the only computed member.
 */
using System;

namespace Models.Admin
{
    public class EmployeeProfile
    {
        public int? EmpCode { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthDateHijri { get; set; }
        /// <summary>
        /// Subtracts calendar years only, so month and day are ignored: a birth year 30 below the
        /// current one gives 30 even before the birthday. A null BirthDate makes both sides the
        /// current year and yields 0.
        /// </summary>
        public int Age { get { return DateTime.Now.Year - (BirthDate?.Year ?? DateTime.Now.Year); } }
        public string DivisionName { get; set; }
        public string DepartMentName { get; set; }
        public string SectioName { get; set; }
        public string LevelName { get; set; }
        public string GeneralTypeName { get; set; }
        public string Location { get; set; }
        public string Position { get; set; }
        public DateTime? HiringDate { get; set; }
        public DateTime? ContractDate { get; set; }
        public double? InsuranceNumber { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public DateTime? ProbationDate { get; set; }
        public string InsuranceType { get; set; }
        public DateTime? InsuranceDate { get; set; }
        public string Insurer { get; set; }
        public string Education { get; set; }
        public string Nationality { get; set; }
        public string Gender { get; set; }
        public string MaritalStatus { get; set; }
        public string Contract { get; set; }
        public string Currency { get; set; }
    }
}
