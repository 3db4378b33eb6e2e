/*
 * Holds one employee grade with a code, English and Arabic names, and an optional closed flag and
 * MDT.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class EmployeeGrades // WF_EmployeeGrades
    {
        public int EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }
    }
}
