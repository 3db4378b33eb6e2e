/*
 * Holds one overtime request with two approval stages as plain auto-properties and no behaviour.
 * Each stage has its own flag, approver name, date, Hijri date and comment, and all of these are
 * set independently.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.CompilerServices;
using DAL.TransferData;

namespace BLL.TransferData
{
    public class OverTimeRequest
    {
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestReason { get; set; }
        /// <summary>
        /// MinutesCount, MinutesCountAfterFactor and HoursCountAfterFactor are stored side by side,
        /// and nothing here works out one from another.
        /// </summary>
        public double? MinutesCount { get; set; }
        /// <summary>
        /// RequesStatus is an int? here but a byte? in WF_OverTimeRequestSymphony, so copying it to
        /// that class needs an explicit cast.
        /// </summary>
        public int? RequesStatus { get; set; }
        public int? StepNumber { get; set; }
        public int? TrackCode { get; set; }
        public string RecordAddBy { get; set; }
        public DateTime? RecordAddDate { get; set; }
        public string RecordLastChangeBy { get; set; }
        public DateTime? RecordChangeDate { get; set; }
        public string AddDateHijri { get; set; }
        /// <summary>
        /// Approved1 and Approved2 are nullable bytes, so null is distinct from 0.
        /// </summary>
        public byte? Approved1 { get; set; }
        public string Approved1UserFullName { get; set; }
        public DateTime? Approved1Date { get; set; }
        public string Approved1DateHijri { get; set; }
        public string Approved1Comment { get; set; }
        public byte? Approved2 { get; set; }
        public string Approved2UserFullName { get; set; }
        public DateTime? Approved2Date { get; set; }
        public string Approved2DateHijri { get; set; }
        public string Approved2Comment { get; set; }
        /// <summary>
        /// TimeFrom and TimeTo are strings here, while WF_OverTimeRequestSymphony holds them as
        /// TimeSpan?, so copying between the two needs parsing or formatting.
        /// </summary>
        public string TimeFrom { get; set; }
        public string TimeTo { get; set; }
        public int? OvertimeTypeCode { get; set; }
        public double? MinutesCountAfterFactor { get; set; }
        public double? Cost { get; set; }
        public double? HoursCountAfterFactor { get; set; }
        /// <summary>
        /// SectionCode and SectionCodeRequest are two separate string codes, and this class does
        /// not compare them.
        /// </summary>
        public string SectionCode { get; set; }
        public string SectionCodeRequest { get; set; }
        public DateTime? MDT { get; set; }
    }
}
