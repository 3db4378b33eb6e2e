/*
 * Entity Framework entity for a contract type with names, period, probation settings and flags.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Contract
    {
        public byte ContractCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<byte> Period { get; set; }
        /// <summary>
        /// Probation is a double and ProbationDurationByDays is an int; nothing here keeps the two
        /// consistent.
        /// </summary>
        public Nullable<double> Probation { get; set; }
        public Nullable<int> ProbationDurationByDays { get; set; }
        public string WDName { get; set; }
        public Nullable<bool> FixedTerm { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<int> ContractGroupCode { get; set; }
    }
}
