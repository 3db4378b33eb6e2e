/*
 * Holds one project: its string code, English and Arabic names, an optional closed flag and an
 * optional manager code.
 */
namespace BLL.TransferData.Basic_Data
{
    public class Projects
    {
        public string ProjectCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public int? ManagerCode { get; set; }
    }

}
