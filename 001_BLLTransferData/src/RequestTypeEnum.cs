/*
 * The two request kinds carry fixed codes 161 and 162, so 0 matches neither.
 */
namespace BLL.TransferData
{
    public enum RequestTypeEnum
    {
        OverTimeRequest = 161,
        CompensitionRequest = 162
    }
}
