/*
 * Holds one penalty request in its approval flow: employee, date and penalty code, track,
 * department and HR approval data, audit fields, and how the discount is split between this month
 * and the next.
 */
using System;

namespace BLL.TransferData
{
    public class PenaltyRequest
    {

        public int PenaltyRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime PenaltyDate { get; set; }
        public string PenaltyDateHijri { get; set; }
        /// <summary>
        /// PenaltyCode is a short here but an int in PenaltiesList, so values copied from
        /// PenaltiesList must fit in a short.
        /// </summary>
        public short PenaltyCode { get; set; }
        public string Comment { get; set; }
        public int TrackCode { get; set; }
        public byte DepartmentApproval { get; set; }
        public int? CancelRequestNumber { get; set; }
        public byte HRApproval { get; set; }
        public int? HRApprovalUserCode { get; set; }
        public DateTime? HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public bool? Closed { get; set; }
        public byte MainType { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public int? PenaltyRepeat { get; set; }
        /// <summary>
        /// DiscountByDay and DiscountByValue hold this month's part, and the NextMonth pair holds
        /// the part moved when MovePenaltyToNextMonth is set. The class does not compute any of
        /// them.
        /// </summary>
        public decimal? DiscountByDay { get; set; }
        public decimal? DiscountByValue { get; set; }
        public bool? MovePenaltyToNextMonth { get; set; }
        public decimal? DiscountByDayNextMonth { get; set; }
        public decimal? DiscountByValueNextMonth { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Month and Year are nullable ints, unlike the byte Period used in Penalties.
        /// </summary>
        public int? Month { get; set; }
        public int? Year { get; set; }
        public DateTime? MDT { get; set; }
    }


}
