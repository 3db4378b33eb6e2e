/*
 * Entity Framework entity for a budget row per year, period, section and position, with budget and
 * actual counts and local and foreign amounts.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Budget
    {
        public int SerialAuto { get; set; }
        public Nullable<int> PYear { get; set; }
        public Nullable<byte> Period { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        /// <summary>
        /// A member cannot share the name of its class, so this property is named Budget1 rather
        /// than Budget.
        /// </summary>
        public Nullable<int> Budget1 { get; set; }
        public string Acc { get; set; }
        public string Center { get; set; }
        public string ACCHours { get; set; }
        public Nullable<int> Actual { get; set; }
        public Nullable<int> Cagual_Actual { get; set; }
        public Nullable<double> BudgetLocal { get; set; }
        public Nullable<double> BudgetForeigner { get; set; }
        public Nullable<double> ActualLocal { get; set; }
        public Nullable<double> ActualForeigner { get; set; }
    }
}
