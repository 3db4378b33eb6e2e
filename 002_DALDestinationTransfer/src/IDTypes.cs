/*
 * Holds an IDTypes entry: its byte code, name and Arabic name.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class IDTypes
    {
        public byte IDTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
