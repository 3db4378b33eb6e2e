/*
 * Entity Framework entity for a currency: a byte code, names, a single rate, piaster wording in
 * Arabic and English, a salaries account, and linked salary detail rows.
 */
namespace DAL.DestinationTransfer
{
    using System;
    using System.Collections.Generic;
    
    public partial class Currency
    {
        public Currency()
        {
            this.WF_SalaryDetail = new HashSet<WF_SalaryDetail>();
        }
    
        public byte CurrencyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// One rate per currency; CurrenciesRates stores its rates per year and period separately.
        /// </summary>
        public Nullable<double> Rate { get; set; }
        public string ArabicPiaster { get; set; }
        public string EnglishAPiaster { get; set; }
        public string NetSalariesAccount { get; set; }
    
        public virtual ICollection<WF_SalaryDetail> WF_SalaryDetail { get; set; }
    }
}
