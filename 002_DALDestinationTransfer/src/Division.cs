/*
 * Entity Framework entity for a division: a string code, names, a closed flag, location and
 * manager codes, together with its departments and promotion requests.
 */
namespace DAL.DestinationTransfer
{
    using System;
    using System.Collections.Generic;
    
    public partial class Division
    {
        public Division()
        {
            // Both collections start empty so items can be added before any load.
            Departments = new HashSet<Department>();
            this.WF_PromotionRequest = new HashSet<WF_PromotionRequest>();
        }
    
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<short> MandatoryLocation { get; set; }
        public Nullable<int> ManagerCode { get; set; }
    
        public virtual ICollection<Department> Departments { get; set; }
        public virtual ICollection<WF_PromotionRequest> WF_PromotionRequest { get; set; }
    }
}
