/*
 * Holds one promotion request with old and new placement, decimal salaries, and a collection of
 * PromotionDetails rows. The six Org codes have internal setters, so only code in this assembly
 * can assign them. The detail collection has no initializer and is null on a new instance until
 * something assigns it.
 */
using System;
using System.Collections.Generic;
using DAL.TransferData;

namespace BLL.TransferData
{
    public class Promotion
    {
        #region Attributes

        public double Serial { get; set; }
        public Int32 PromotionRequestCode { get; set; }
        public Int32 EmployeeCode { get; set; }
        /// <summary>
        /// PromotionDate is a non-nullable DateTime, so if it is never set it reads as
        /// DateTime.MinValue rather than null; PositingDate below is nullable.
        /// </summary>
        public DateTime PromotionDate { get; set; }
        public string PromotionDateHijri { get; set; }
        public byte PromotionReasonCode { get; set; }
        public byte NewLocation { get; set; }
        public string NewSection { get; set; }
        public string NewPosition { get; set; }
        public byte NewLevel { get; set; }
        public string NewCostCenter { get; set; }
        public byte NewGeneralType { get; set; }
        public DateTime? PositingDate { get; set; }
        public string PositingDateHijri { get; set; }
        public string NewDivision { get; set; }
        public string NewDepartment { get; set; }
        public byte OldLocation { get; set; }
        public string OldSection { get; set; }
        public byte OldLevel { get; set; }
        public string OldDivision { get; set; }
        public string OldDepartment { get; set; }
        public string OldPosition { get; set; }
        public string OldCostCenter { get; set; }
        public byte OldGeneralType { get; set; }
        /// <summary>
        /// Virtual and not initialized, so enumerating it before assignment throws. Each
        /// PromotionDetails entry has PromotionRequestCode, EmployeeCode and Serial with the same
        /// types as here, so those values can be compared without conversion.
        /// </summary>
        public virtual ICollection<PromotionDetails> WF_PromotionRequestDetail { get; set; }

        public decimal OldBasicSalary { get; set; }
        public decimal NewBasicSalary { get; set; }
        public decimal OldSalary { get; set; }
        public decimal NewSalary { get; set; }
        public decimal IncreasesAmount { get; set; }
        public DateTime? MDT { get; set; }
        /// <summary>
        /// WebLinkSerial is decimal here, while LoanRequest uses int? and Transactions uses double?
        /// for the same name.
        /// </summary>
        public decimal WebLinkSerial { get; set; }

        /// <summary>
        /// Outside this assembly these are read-only, so an object initializer there cannot set
        /// them.
        /// </summary>
        public string Org4Code { get; internal set; }
        public string Org5Code { get; internal set; }
        public string Org6Code { get; internal set; }
        public string Org7Code { get; internal set; }
        public string Org8Code { get; internal set; }
        public string Org9Code { get; internal set; }
        #endregion

}
}
