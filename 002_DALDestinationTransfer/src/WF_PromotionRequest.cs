/*
 * Holds one promotion request recording an employee's old and new location, section, level,
 * division and department codes, plus position codes, approvals and audit fields. The new codes
 * have matching navigation references, while the Old codes are plain values only. The constructor
 * creates empty hash sets for the self-link collection and for the detail rows, so new detail
 * lines can be added at once.
 */
using System;
using System.Collections.Generic;

namespace DAL.DestinationTransfer
{
    public partial class WF_PromotionRequest
    {
        public WF_PromotionRequest()
        {
            this.WF_PromotionRequest1 = new HashSet<WF_PromotionRequest>();
            this.WF_PromotionRequestDetail = new HashSet<WF_PromotionRequestDetail>();
        }
    
        public int PromotionRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public string CurrentPositionCode { get; set; }
        public System.DateTime EffectDate { get; set; }
        public string EffectDateHijri { get; set; }
        public byte PromotionReasonCode { get; set; }
        /// <summary>
        /// LocationCode and LevelCode and their Old pairs are non-nullable bytes, so an unset one
        /// reads 0 and values run from 0 to 255.
        /// </summary>
        public byte LocationCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public byte LevelCode { get; set; }
        public string Comment { get; set; }
        public int TrackCode { get; set; }
        public byte DepartmentApproval { get; set; }
        public Nullable<int> CancelRequestNumber { get; set; }
        public byte HRApproval { get; set; }
        public Nullable<int> HRApprovalUserCode { get; set; }
        public Nullable<System.DateTime> HRApprovalDate { get; set; }
        public string HRApprovalComment { get; set; }
        public string HRApprovalDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public Nullable<bool> Closed { get; set; }
        public byte MainType { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public byte OldLocationCode { get; set; }
        public string OldSectionCode { get; set; }
        public byte OldLevelCode { get; set; }
        public string OldDivisionCode { get; set; }
        public string OldDepartmentCode { get; set; }
    
        public virtual Department Departments { get; set; }
        public virtual Division Divisions { get; set; }
        public virtual Employee Employees { get; set; }
        public virtual Level Levels { get; set; }
        public virtual Location Location { get; set; }
        public virtual Position Positions { get; set; }
        public virtual Section Sections { get; set; }
        /// <summary>
        /// WF_PromotionRequest1 and WF_PromotionRequest2 are the two sides of a link between
        /// promotion requests. Adding to the collection does not set the single reference on the
        /// added item.
        /// </summary>
        public virtual ICollection<WF_PromotionRequest> WF_PromotionRequest1 { get; set; }
        public virtual WF_PromotionRequest WF_PromotionRequest2 { get; set; }
        /// <summary>
        /// Each detail row also holds its own PromotionRequestCode, which is not set when the row
        /// is only added to this collection.
        /// </summary>
        public virtual ICollection<WF_PromotionRequestDetail> WF_PromotionRequestDetail { get; set; }
    }
}
