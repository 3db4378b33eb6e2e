namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class EmployeeEducationData
    {
        /// <summary>
        /// Keyed by EmployeeCode alone, so an employee has at most one education row here.
        /// </summary>
        public int EmployeeCode { get; set; }
        public Nullable<int> UniversityCode { get; set; }
        public Nullable<int> FacultyCode { get; set; }
        public Nullable<int> QualificationCode { get; set; }
        public Nullable<int> SpecializationCode { get; set; }
        public Nullable<int> GradeCode { get; set; }
        public Nullable<int> gradeYear { get; set; }
        public string EducationDescription { get; set; }
    }
}
