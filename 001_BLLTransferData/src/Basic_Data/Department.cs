/*
 * Holds one department row: its code, English and Arabic names, the code of its division, a
 * nullable closed flag, a sort value and a nullable manager code.
 */
namespace BLL.TransferData.Basic_Data
{
    public class Department
    {
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DivisionCode { get; set; }
        public bool? Closed { get; set; }
        public string TempSort { get; set; }
        public int? ManagerCode { get; set; }
    }
}
