/*
 * Holds a Position entry under a string code, with a name, an Arabic name, an optional salary
 * range, level and group codes and a central code.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Position
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<double> MaximumSalary { get; set; }
        public Nullable<double> MinimumSalary { get; set; }
        public Nullable<byte> LevelCode { get; set; }
        public Nullable<int> PositionGroupCode { get; set; }
        public string CentralCode { get; set; }
    }
}
