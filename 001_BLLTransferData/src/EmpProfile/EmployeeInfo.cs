/*
 * Holds display data for one employee: the names of location, position, general type, manager and
 * department, plus mobile and an optional numeric manager code.
 */
namespace BLL.TransferData.EmpProfile
{
    public class EmployeeInfo
    {
        public string Name { get; set; }
        public string EmployeeCode { get; set; }
        public string LocationName { get; set; }
        public string PositionName { get; set; }
        public string GeneralTypeName { get; set; }
        public string ManagerName { get; set; }
        public string DepartmentName { get; set; }
        public string Mobile { get; set; }
        public int? ManagerCode { get; set; }
    }
}
