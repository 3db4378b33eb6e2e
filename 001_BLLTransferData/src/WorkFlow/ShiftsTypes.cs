/*
 * Describes a shift type whose times are held as strings, with an optional second time range and
 * several nullable settings.
 */
namespace BLL.TransferData.WorkFlow
{
    public class ShiftsTypes
    {
        public int ShiftCode { get; set; }//  int
        public string Name { get; set; }//  NVARCHAR(50),
        public string Arabic_Name { get; set; }//  NVARCHAR(50),
        public int? TimeRuleCode { get; set; }//  int,
        /// <summary>
        /// Times are strings, so parsing and format checks are left to callers.
        /// </summary>
        public string ShiftTimeFrom { get; set; }//  NVARCHAR(20),
        public string ShiftTimeTo { get; set; }//  NVARCHAR(20),
        public double ShiftColor { get; set; }//  int,
        public int? Over { get; set; }//  int,
        public int? Short { get; set; }//  int,
        public int? IgnoreShort { get; set; }//  int,
        public bool? Closed { get; set; }//  bit,
        /// <summary>
        /// ShiftTimeFrom2 and ShiftTimeTo2 are separate properties; nothing here requires them to
        /// be set when SplitShift is true or empty when it is false.
        /// </summary>
        public bool? SplitShift { get; set; }//  bit,
        public string ShiftTimeFrom2 { get; set; }//  NVARCHAR(20),
        public string ShiftTimeTo2 { get; set; }//  NVARCHAR(20),
        public double? WorkingHours { get; set; }//  float,
        public bool? ExtendToNextDay { get; set; }//  bit,
        public byte? CalculateExtraHoursWayCode { get; set; }//  tinyint,
        public byte? ShiftTimeTypeCode { get; set; }//  tinyint
    }
}
