/*
 * Entity Framework entity for a city: an integer code, English and Arabic names, an optional
 * transportation allowance, and bus-related settings.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Cities
    {
        public int CityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<double> TransportationAllowance { get; set; }
        public Nullable<bool> OutofBusSystem { get; set; }
        public Nullable<bool> Transportation2 { get; set; }
        public Nullable<byte> BusDirectionCode { get; set; }
    }
}
