/*
 * Stores an employee's labor office details. Every property except EmployeeCode is nullable, so a
 * default instance holds only a zero EmployeeCode and nulls.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class EmployeeLaborOffice
    {
        public int EmployeeCode { get; set; }
        public bool? LaborOfficeExist { get; set; }
        public string LaborOfficeNumber { get; set; }
        public int? NationalityStandardCode { get; set; }
        public int? JobCode { get; set; }
        public int? OccupationCode { get; set; }
        public int? EducationStatusCode { get; set; }
        public int? QualifiedCode { get; set; }
        public int? EstablishmentCode { get; set; }
        public DateTime? MDT { get; set; }
    }
}
