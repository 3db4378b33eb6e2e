/*
 * Describes one overtime type: an int code, two name strings and a double Factor that defaults to
 * 0 when not set.
 */
namespace BLL.TransferData
{
    public class OverTimeType
    {
        public int OvertimeTypeCode { get; set; } //OvertimeTypeCode
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public double Factor { get; set; }
    }
}
