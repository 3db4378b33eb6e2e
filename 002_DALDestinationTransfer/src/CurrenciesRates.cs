/*
 * Entity Framework entity for a currency rate per year and period, with audit stamps.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class CurrenciesRates
    {
        public int SerialAuto { get; set; }
        /// <summary>
        /// PYear is a short here but an int in Budget.
        /// </summary>
        public Nullable<short> PYear { get; set; }
        public Nullable<byte> Period { get; set; }
        public Nullable<byte> CurrencyCode { get; set; }
        public Nullable<double> Rate { get; set; }
        public string RecordAddBy { get; set; }
        public Nullable<System.DateTime> RecordAddDate { get; set; }
        public string RecordLastChangeBy { get; set; }
        public Nullable<System.DateTime> RecordChangeDate { get; set; }
    }
}
