/*
 * Holds one promotion record as old/new pairs of guest codes, section, position, level, location,
 * salaries, project and grade, plus approval flags and audit fields. It has only auto-properties,
 * so nothing checks how an old value relates to its new one. Money amounts are nullable floats,
 * while Promotion uses decimals for the same kind of fields.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.CompilerServices;
using DAL.TransferData;

namespace BLL.TransferData
{
    public class Pormotions
    {
        /// <summary>
        /// Serial is a float, which holds every whole number exactly only up to 16,777,216; past
        /// that, neighbouring integers can collapse to the same value.
        /// </summary>
        public float Serial { get; set; }
        public int? EmployeeCode { get; set; }
        public byte? PromotionReasonCode { get; set; }
        public DateTime? PromotionDate { get; set; }
        /// <summary>
        /// Salary amounts are float?, with about seven significant digits: 12345678.9 is stored as
        /// 12345679, so converting later to Promotion's decimal fields cannot bring back the lost
        /// fraction.
        /// </summary>
        public float? OldSalary { get; set; }
        public float? NewSalary { get; set; }
        public byte? Oldguest { get; set; }
        public string OldSection { get; set; }
        public string OldPosition { get; set; }
        public byte? OldLevel { get; set; }
        public byte? Newguest { get; set; }
        public string NewSection { get; set; }
        public string NewPosition { get; set; }
        public byte? NewLevel { get; set; }
        /// <summary>
        /// Closed and the approval flags are bool?, so each has three states: true, false and null.
        /// </summary>
        public bool? Closed { get; set; }
        public byte? OldLocation { get; set; }
        public byte? NewLocation { get; set; }
        public float? OldBasicSalary { get; set; }
        public float? NewBasicSalary { get; set; }
        public DateTime? PositingDate { get; set; }
        public float? IncreasesAmount { get; set; }
        public float? Fixedinsurance { get; set; }
        public float? OldExSalary { get; set; }
        public float? NewExSalary { get; set; }
        public byte? CurrencyCode { get; set; }
        public float? IncreasesCurrencyAmount { get; set; }
        public float? OldBasicCurrency { get; set; }
        public float? NewBasicCurrency { get; set; }
        public int? SystemType { get; set; }
        public string PositingDateHijri { get; set; }
        public string PromotionDateHijri { get; set; }
        public string RecordAddBy { get; set; }
        public DateTime? RecordAddDate { get; set; }
        public string RecordLastChangeBy { get; set; }
        public DateTime? RecordChangeDate { get; set; }
        public string Comment { get; set; }
        public int? OldProjectCode { get; set; }
        public int? NewProjectCode { get; set; }
        public int? OldEmployeeGradeCode { get; set; }
        public int? NewEmployeeGradeCode { get; set; }
        public int? ChangeTypeCode { get; set; }
        /// <summary>
        /// Each approval has a progress number next to its flag; both are nullable and set
        /// independently.
        /// </summary>
        public int? LocationApprovedProgressNumber { get; set; }
        public bool? LocationApproved { get; set; }
        public int? DepartmentalProgressNumber { get; set; }
        public bool? DepartmentalApproved { get; set; }
        public bool? SalaryApproved { get; set; }
        /// <summary>
        /// IndemnityAmount through BHolidays are also float? and share the salary fields' precision
        /// limit.
        /// </summary>
        public float? IndemnityAmount { get; set; }
        public float? VacationsAmount { get; set; }
        public float? BAnnual { get; set; }
        public float? BDayOff { get; set; }
        public float? BHolidays { get; set; }
        public DateTime? MDT { get; set; }
    }
}
