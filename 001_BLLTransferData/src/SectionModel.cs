/*
 * Describes one section, keyed by a string SectionCode and linked by a string DepartmentCode. It
 * holds budget and actual counts and a SecurityUserCode. It carries no behavior. SecurityUserCode
 * is the only non-nullable value member and reads 0 when not set.
 */
using System;

namespace BLL.TransferData
{
    public partial class SectionModel 
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DepartmentCode { get; set; }
        public string CostCenter { get; set; }
        /// <summary>
        /// Budget, Actual and their Manager/Normal variants are nullable ints. BudgetLocal,
        /// BudgetForeigner, ActualLocal and ActualForeigner are nullable doubles, so the two groups
        /// differ in type and only the latter can hold fractions.
        /// </summary>
        public Nullable<int> Budget { get; set; }
        public Nullable<int> Actual { get; set; }
        public Nullable<int> Cagual_Actual { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<int> ActualManager { get; set; }
        public Nullable<int> ActualNormal { get; set; }
        public string TempSort { get; set; }
        public Nullable<int> MandatoryLocation { get; set; }
        public Nullable<int> BudgetManager { get; set; }
        public Nullable<int> BudgetNormal { get; set; }
        public Nullable<int> ManagerCode { get; set; }
        /// <summary>
        /// LastTimeCheckDate is a nullable DateTime, so null means no date is recorded.
        /// </summary>
        public Nullable<System.DateTime> LastTimeCheckDate { get; set; }
        public Nullable<bool> AllowedCreditHours { get; set; }
        public Nullable<int> OccupancyTypeCode { get; set; }
        public Nullable<double> BudgetLocal { get; set; }
        public Nullable<double> BudgetForeigner { get; set; }
        public Nullable<double> ActualLocal { get; set; }
        public Nullable<double> ActualForeigner { get; set; }
        public Nullable<int> FPCode { get; set; }
        public string WDName { get; set; }
        public int SecurityUserCode { get; set; }
    }
}
