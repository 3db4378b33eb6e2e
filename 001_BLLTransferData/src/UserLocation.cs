/*
 * Pairs a SecurityUserCode with a byte LocationCode; both are non-nullable and default to 0.
 */
namespace BLL.TransferData
{
    public partial class UserLocation
    {
        public int SecurityUserCode { get; set; }
        public byte LocationCode { get; set; }
    }
}
