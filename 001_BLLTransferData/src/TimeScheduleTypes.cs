/*
 * Describes a schedule type keyed by an int code. DayoffNumber1 and DayoffNumber2 are bytes
 * limited to 0 to 255, and every value member defaults to 0 or false.
 */
namespace BLL.TransferData
{
    public partial class TimeScheduleTypes
    {
        public int TimeScheduleTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte DayoffNumber1 { get; set; }
        public byte DayoffNumber2 { get; set; }
        public bool OutOfAutomaticSetWeekendDayInAttendanceSheet { get; set; }
    }
}
