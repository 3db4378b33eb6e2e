/*
 * Holds one balance row keyed by Serial and EmployeeCode, with optional year, period, balance,
 * codes and date, as auto-properties.
 */
using System;
using DAL.TransferData;

namespace BLL.TransferData
{
    public class VacationSpecialBalance
    {
        public int Serial { get; set; }
        public Int32 EmployeeCode { get; set; }
        public Int32? PYear { get; set; }
        public byte? Period { get; set; }
        public double? Balance { get; set; }
        public byte? VacationCollectCode { get; set; }
        public byte? VacationEffectCode { get; set; }
        public DateTime? SpecialDate { get; set; }
        /// <summary>
        /// TType is a non-nullable Int32, while WebRequestId and WebRequestType below are double?,
        /// so whole-number ids are held here as doubles.
        /// </summary>
        public Int32 TType { get; set; }
        public string Reason { get; set; }
        public string AddBy { get; set; }
        public DateTime? MDT { get; set; }
        public double? WebRequestId { get; set; }
        public double? WebRequestType { get; set; }
    }
}
