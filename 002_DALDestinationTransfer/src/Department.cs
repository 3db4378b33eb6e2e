/*
 * Entity Framework entity for a department: a string code, names, division code, manager code and
 * flags, together with its division, sections and promotion requests.
 */
namespace DAL.DestinationTransfer
{
    using System;
    using System.Collections.Generic;
    
    public partial class Department
    {
        public Department()
        {
            // Both collections start empty so items can be added before any load.
            Sections = new HashSet<Section>();
            this.WF_PromotionRequest = new HashSet<WF_PromotionRequest>();
        }
    
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DivisionCode { get; set; }
        public Nullable<bool> Closed { get; set; }
        public string TempSort { get; set; }
        /// <summary>
        /// ManagerCode is a plain nullable int with no navigation property.
        /// </summary>
        public Nullable<int> ManagerCode { get; set; }
    
        public virtual Division Division { get; set; }
        public virtual ICollection<Section> Sections { get; set; }
        public virtual ICollection<WF_PromotionRequest> WF_PromotionRequest { get; set; }
    }
}
