/*
 * Holds a level record keyed by a byte LevelCode, with two name strings and a set of nullable byte
 * and boolean flags.
 */
using Models.Admin.Resources;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class LevelModel
    {
        public byte LevelCode { get; set; }

        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Acc { get; set; }
        /// <summary>
        /// These flags are nullable, so each may be absent rather than false or zero.
        /// </summary>
        public byte? FollowGm { get; set; }
        public byte? NoSick { get; set; }
        public bool? Manager { get; set; }
        public bool? HideinAttendant { get; set; }
        public bool? NotApplicableToHolidayAllowanceInLevel { get; set; }
        public bool? OutofattendanceMachine { get; set; }
        public bool? NotApplicableToCalculateExtraHours { get; set; }
        public string JvClass { get; set; }
        public bool? OutOfJvHours { get; set; }
    }
}
