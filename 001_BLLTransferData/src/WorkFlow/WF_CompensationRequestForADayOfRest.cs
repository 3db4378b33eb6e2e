/*
 * Holds one compensation-for-rest-day request with its approval chain: department, HR and final
 * approval bytes, dates stored both as Gregorian values and as Hijri text, audit fields, and
 * factor-based results. The HR and final stages each have a non-nullable approval byte, but their
 * user, track code and date fields are nullable, so a request can exist before either stage
 * records them.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class WF_CompensationRequestForADayOfRest //WF_CompensationRequestFinal
    {
        /// <summary>
        /// The id is a long, and CancelRequestNumber is long? to match it.
        /// </summary>
        public long CompensationRequestForADayOfRestId { get; set; } //bigint(8)
        public int EmployeeCode { get; set; } //int(4)
        public byte DepartmentApproval { get; set; } //tinyint(1)
        public byte HRApproval { get; set; } //tinyint(1)
        public int? HRApprovalUserId { get; set; } //int(4)
        public DateTime? HRApprovalDate { get; set; } //smalldatetime(4)
        public string HRApprovalComment { get; set; } //nvarchar(200)
        /// <summary>
        /// Nullable, so an unset status reads as null rather than 0.
        /// </summary>
        public byte? RequesStatus { get; set; } //tinyint(1)
        public long? CancelRequestNumber { get; set; } //bigint(8)
        public string AddDateHijri { get; set; } //nvarchar(10)
        public string HRApprovalDateHijri { get; set; } //nvarchar(10)
        public int TrackCode { get; set; } //int(4)
        public DateTime RequestDate { get; set; } //smalldatetime(4)
        public string RequestDateHijri { get; set; } //nvarchar(10)
        public string RequestReason { get; set; } //nvarchar(200)
        public int AllowanceType { get; set; } //int(4)
        /// <summary>
        /// Factor and FactorTypeCode are plain stored values; the AfterFactor fields below are
        /// stored as well and are not computed from them here.
        /// </summary>
        public double Factor { get; set; } //float(8)
        public byte FactorTypeCode { get; set; } //tinyint(1)
        /// <summary>
        /// RecordAddBy and RecordAddDate are required, while the last-change user and date are
        /// nullable.
        /// </summary>
        public int RecordAddBy { get; set; } //int(4)
        public DateTime RecordAddDate { get; set; } //smalldatetime(4)
        public int? RecordLastChangeBy { get; set; } //int(4)
        public DateTime? RecordChangeDate { get; set; } //smalldatetime(4)
        public bool? Closed { get; set; } //bit(1)
        public byte MainType { get; set; } //tinyint(1)
        public int? ItemNumber { get; set; } //int(4)
        public int CompensationAllowanceTypeCode { get; set; } //int(4)
        public byte FinalApproval { get; set; } //tinyint(1)
        public int? FinalApprovalTrackCode { get; set; } //int(4)
        public double? FinalCompensationDayAfterFactor { get; set; } //float(8)
        public DateTime? FinalApprovalDate { get; set; } //datetime(8)
        public string FinalApprovalDateHijri { get; set; } //nvarchar(10)
        /// <summary>
        /// Period and PYear are nullable here, unlike in VacationsBalances and
        /// MonthlyEffectsRequest, so a request may have no period set.
        /// </summary>
        public byte? Period { get; set; } //smallint(2)
        public short? PYear { get; set; } //smallint(2)
        public string CostCenter { get; set; } //nvarchar(20)
        public double? CompensationBalanceAfterFactor { get; set; } //float(8)
        public double? CompensationMoneyAfterFactor { get; set; } //float(8)
        public double? CompensationOverTimeAfterFactor { get; set; } //float(8)


    }
}
