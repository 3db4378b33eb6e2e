/*
 * Holds a new job request with a level, names, an optional grade, section and position codes, and
 * a non-nullable MDT that is DateTime.MinValue when not set.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class NewJobRequest
    {
        public byte LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? EmployeeGradeCode { get; set; }
        public string SectionCode { get; set; }
        public DateTime MDT { get; set; }
        public string PositionCode { get; set; }

    }/*End of ///**AMS_NewJobRequest*/

}
