/*
 * Carries three integer identifiers together as a plain property bag with no behavior.
 */
namespace BLL.TransferData
{
    public partial class EmployeeTrack
    {
        public int EmployeeId { get; set; }
        public int RequestTypeId { get; set; }
        public int TrackId { get; set; }
    }
}
