/*
 * Holds one staff room type: an int code, which StaffRoomsModel stores as a byte, and English and
 * Arabic names.
 */
namespace BLL.TransferData
{
    public class StaffRoomsTypesModel
{
	public int RoomTypeCode { get; set; }
	public string Name { get; set; }
	public string Arabic_Name { get; set; }
}
}
