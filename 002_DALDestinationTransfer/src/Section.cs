/*
 * Holds a Section entry under a string code: names, a Closed flag, its DepartmentCode, two
 * optional manager codes, a group code and a central code.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Section
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<bool> Closed { get; set; }
        public string DepartmentCode { get; set; }
        public Nullable<int> ManagerCode { get; set; }
        public Nullable<int> ManagerCode2 { get; set; }
        public Nullable<int> SectionGroupCode { get; set; }
        public string CentralCode { get; set; }
    }
}
