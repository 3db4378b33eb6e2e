/*
 * Holds a resignation reason under a byte code: its names, an optional GeneralTerminatedCode and
 * an optional NotCalculatedWithTurnover flag.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class ResignationReasons
    {
        public byte ResignationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<int> GeneralTerminatedCode { get; set; }
        public Nullable<bool> NotCalculatedWithTurnover { get; set; }
    }
}
