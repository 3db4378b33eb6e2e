/*
 * Holds one insurance type's settings under a byte code: employee and company shares with their
 * maximums, the same figures for open insurance, medical, support, pension and risk shares,
 * minimums, and office and address details as text. Every figure is a nullable double, so an unset
 * share reads as null rather than zero, and code reading it must handle that. Codes such as
 * InsuranceForm and MandatoryNationality are plain bytes whose values are not fixed here.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class InsuranceType
    {
        public byte InsuranceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Basic (B) and variable (V) shares for employee (E) and company (C) with their maximums,
        /// then the same figures for open insurance.
        /// </summary>
        public Nullable<double> BE { get; set; }
        public Nullable<double> BC { get; set; }
        public Nullable<double> BMAX { get; set; }
        public Nullable<double> VE { get; set; }
        public Nullable<double> VC { get; set; }
        public Nullable<double> VMAX { get; set; }
        public Nullable<double> BEOpen { get; set; }
        public Nullable<double> BCOpen { get; set; }
        public Nullable<double> BMAXOpen { get; set; }
        public Nullable<double> VEOpen { get; set; }
        public Nullable<double> VCOpen { get; set; }
        public Nullable<double> VMAXOpen { get; set; }
        /// <summary>
        /// PercentOfSC and PercentOfPool are plain nullable doubles with no range set on them here.
        /// </summary>
        public Nullable<double> PercentOfSC { get; set; }
        public string Area { get; set; }
        public string Office { get; set; }
        public string CompanyName { get; set; }
        public string HrManager { get; set; }
        public string LowStatus { get; set; }
        public string BuildingNumber { get; set; }
        public string StreetName { get; set; }
        public string Village { get; set; }
        public string Section { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Insurnumber is text, so leading zeros or letters stay exactly as given.
        /// </summary>
        public string Insurnumber { get; set; }
        public Nullable<System.DateTime> MyDate { get; set; }
        public string AsBe { get; set; }
        public string Confess { get; set; }
        /// <summary>
        /// A whole count of days as an int, unlike the double shares around it.
        /// </summary>
        public Nullable<int> MinimumDaysToCalculateInCaseOfResignation { get; set; }
        public Nullable<double> MedicalBasicEmployee { get; set; }
        public Nullable<double> MedicalBasicCompany { get; set; }
        public Nullable<double> MedicalVariableEmployee { get; set; }
        public Nullable<double> MedicalVariableCompany { get; set; }
        public Nullable<double> PercentOfPool { get; set; }
        public Nullable<byte> InsuranceForm { get; set; }
        /// <summary>
        /// MinimumBasic and MinimumTotalInsurance are nullable doubles kept beside the BMAX and
        /// VMAX maximums.
        /// </summary>
        public Nullable<double> MinimumBasic { get; set; }
        public Nullable<double> MinimumTotalInsurance { get; set; }
        public Nullable<byte> MandatoryNationality { get; set; }
        /// <summary>
        /// Support, pension and risk each come as an employee and a company figure, in that order,
        /// like the basic and variable shares.
        /// </summary>
        public Nullable<double> SupportEmployee { get; set; }
        public Nullable<double> SupportCompany { get; set; }
        public Nullable<double> PensionEmployee { get; set; }
        public Nullable<double> PensionCompany { get; set; }
        public Nullable<double> RiskEmployee { get; set; }
        public Nullable<double> RiskCompany { get; set; }
    }
}
