/*
 * Pairs a SecurityUserId with a SecurityGroupId; both are plain ints that default to 0.
 */
namespace BLL.TransferData
{
    public partial class SecurityUserGroup
    {
        public int SecurityUserId { get; set; }
        public int SecurityGroupId { get; set; }
    }
}
