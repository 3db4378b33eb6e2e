/*
 * Holds a Religion entry: a byte code with its name and Arabic name.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Religion
    {
        public byte ReligionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
