/*
 * Carries one vacation request and what a screen or report needs around it: dates in Gregorian and
 * Hijri form, balances, approval data from the department, HR, disclaimer and signature steps, the
 * workflow track and step, and display names of the employee, approvers and organisation units.
 * Most members are plain settable properties with no validation or defaults. Three values are
 * computed on every read: CanTakeAction comes from IsEdit and HaveAnyApproval, and
 * VacationTypeName and VacationTypeNameAr are built by joining their name lists. Every other value
 * is whatever the caller last set.
 */
using System;

using System.Collections.Generic;


namespace BLL.TransferData
{
    internal class CombinedVacationRequestDto
	{
		public long? VacationRequestId { get; set; }
		public int EmployeeId { get; set; }
		/// <summary>
		/// VacationTypeId and DaysCount are bytes, so each holds 0 to 255. SumDaysCount further
		/// down is an int that this class never derives from DaysCount.
		/// </summary>
		public byte VacationTypeId { get; set; }
		public byte DaysCount { get; set; }
		public string Comment { get; set; }
		public int AddBy { get; set; }
		public DateTime AddDate { get; set; }
		public byte DepartmentApproval { get; set; }
		public byte Hrapproval { get; set; }
		public int? HrapprovalUserId { get; set; }
		public DateTime? HrapprovalDate { get; set; }
		public string HrapprovalComment { get; set; }
		public byte MainType { get; set; }
		public bool IsFromMobile { get; set; }
		public byte? Status { get; set; }
		public double? CalcelLink { get; set; }
		public long? CancelRequestNumber { get; set; }
		/// <summary>
		/// CurrentBalance and NewBalance are independent nullable doubles. Nothing here computes
		/// one from the other or from DaysCount.
		/// </summary>
		public double? CurrentBalance { get; set; }
		public double? NewBalance { get; set; }
		public string AddDateHijri { get; set; }
		public string HrapprovalDateHijri { get; set; }
		public int? ReplacementEmployeeCode { get; set; }
		public int? RequesStatus { get; set; }
		public int TrackCode { get; set; }
		public int? StepNumber { get; set; }
		public bool SalaryAdvanceRequired { get; set; }
		public bool AirTicketRequired { get; set; }
		public bool VisaRequired { get; set; }
		public bool? Canceled { get; set; }
		public bool IsBridge { get; set; }
		public bool IsCombined { get; set; }
		/// <summary>
		/// FromDate and ToDate are kept separately from FromDateHijri and ToDateHijri. Setting one
		/// form does not update the other.
		/// </summary>
		public DateTime? FromDate { get; set; }
		public DateTime? ToDate { get; set; }
		public string FromDateHijri { get; set; }
		public string ToDateHijri { get; set; }
		public double UnitNumber { get; set; }
		public bool IsHaveDisclaimer { get; set; }
		public byte? DisclaimerDepartmentApproval { get; set; }
		public int? DisclaimerTrackCode { get; set; }
		public string MissionPlace { get; set; }
		public DateTime? DisclaimerSignatureDate { get; set; }
		public string DisclaimerSignatureDateHijri { get; set; }
		public TimeSpan? TimeFrom { get; set; }
		public TimeSpan? TimeTo { get; set; }
		public bool ShowVacationTime { get; set; }
		public bool IsEdit { get; set; }
		public bool HaveAnyApproval { get; set; }
		/// <summary>
		/// Read-only and evaluated on each access. It is true only when IsEdit is true and
		/// HaveAnyApproval is false. For example, IsEdit=true with HaveAnyApproval=false gives
		/// true, and every other combination gives false.
		/// </summary>
		public bool CanTakeAction { get => IsEdit && !HaveAnyApproval; }
		public int? MissionPlaceCode { get; set; }
		public int? Period { get; set; }
		public int? Pyear { get; set; }
		public int? ModifiedBy { get; set; }
		public DateTime? ModificationDate { get; set; }
		public int VacationTypeCount { get; set; }
		public bool TrackCanceledExist { get; set; }
		public string DisclaimerApprovalName { get; set; }
		public string DisclaimerApprovalState { get; set; }
		public double? SumEffectDaysCount { get; set; }
		public double? EffectDaysCount { get; set; }
		public string HRApprovalName { get; set; }
		public string EmployeeName { get; set; }
		public string AddByName { get; set; }
		public string ReplacementEmployeeName { get; set; }
		public string DepartmentApprovalName { get; set; }
		public string UserPendingName { get; set; }
		public string TrackName { get; set; }
		public string FileName { get; set; }
		public bool CantEdit { get; set; }
		public bool TrackIsOrdered { get; set; }
		public int FirstStepNumber { get; set; }
		public DateTime? CompensationDate { get; set; }
		public string EmployeeCodes { get; set; }
		public bool DisplayFromSig { get; set; }
		public string SignatureComment { get; set; }
		public string SignatureCommentInverse { get; set; }
		public byte SignatureApprove { get; set; }
		public long VacationRequestSignatureId { get; set; }
		public int SumDaysCount { get; set; }
		public bool ShowEstimatedBalance { get; set; }
		/// <summary>
		/// The joined name is not stored. Changing or replacing this list changes VacationTypeName
		/// on the next read.
		/// </summary>
		public List<string> VacationTypeNameList { get; set; }
		/// <summary>
		/// Returns an empty string for a null list. Otherwise it joins the items with "-":
		/// ["Annual", "Sick"] gives "Annual-Sick", an empty list gives an empty string, and null
		/// items count as empty text.
		/// </summary>
		public string VacationTypeName { get { if (VacationTypeNameList == null) return string.Empty; else return string.Join("-", VacationTypeNameList); } }
		public List<string> VacationTypeNameArList { get; set; }
		/// <summary>
		/// Follows the same rule as VacationTypeName, applied to VacationTypeNameArList: null gives
		/// an empty string, and otherwise the items are joined with "-".
		/// </summary>
		public string VacationTypeNameAr { get { if (VacationTypeNameArList == null) return string.Empty; else return string.Join("-", VacationTypeNameArList); } }
		public bool ProvideWorkflowAtAnyTime { get; set; }
		public int BranchId { get; set; }
		public string BranchName { get; set; }
		public string PositionName { get; set; }
		public string SectionName { get; set; }
		public string DepartmentName { get; set; }
		public string LocationName { get; set; }
	}
}
