/*
 * Entity Framework entity for one row of the Bases set. It holds a code and names plus many
 * settings, most of them three-state flags, along with numbered series of day-rate flags, day-rate
 * factors and group flags, and codes that refer to other bands. Two navigation collections tie it
 * to salary detail and promotion request detail rows.
 */
namespace DAL.DestinationTransfer
{
    using System;
    using System.Collections.Generic;
    
    public partial class Basis
    {
        /// <summary>
        /// Both collections start empty so related rows can be added before any load from the
        /// database.
        /// </summary>
        public Basis()
        {
            this.WF_SalaryDetail = new HashSet<WF_SalaryDetail>();
            this.WF_PromotionRequestDetail = new HashSet<WF_PromotionRequestDetail>();
        }
    
        /// <summary>
        /// Integer code of the row; the class is named Basis while its set on the context is named
        /// Bases.
        /// </summary>
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Nearly every flag here is Nullable&lt;bool&gt;, so null, false and true are three
        /// distinct states; test with == true or GetValueOrDefault() rather than reading .Value,
        /// which throws on null.
        /// </summary>
        public Nullable<bool> Taxable { get; set; }
        public Nullable<bool> Effect { get; set; }
        public Nullable<bool> offset { get; set; }
        public Nullable<bool> ServReturn { get; set; }
        /// <summary>
        /// Insurable is a string, not a flag like its neighbors, so compare it as text.
        /// </summary>
        public string Insurable { get; set; }
        public Nullable<bool> DayRate { get; set; }
        /// <summary>
        /// TaxFree and TaxFreePer are separate nullable doubles; nothing here ties one to the other
        /// or limits their range.
        /// </summary>
        public Nullable<double> TaxFree { get; set; }
        public Nullable<double> TaxFreePer { get; set; }
        public Nullable<bool> Basic { get; set; }
        public Nullable<bool> Free12 { get; set; }
        public Nullable<bool> Daily { get; set; }
        public Nullable<bool> Mandatory { get; set; }
        public Nullable<bool> Mandatory_E { get; set; }
        public Nullable<bool> Hide { get; set; }
        public string AccountCode { get; set; }
        public string CostCenter { get; set; }
        public Nullable<bool> OutofTotal { get; set; }
        /// <summary>
        /// CollectIn, CollectInEx and CollectInWithReg are nullable ints with no navigation
        /// property, so any link they make to other rows is by value only.
        /// </summary>
        public Nullable<int> CollectIn { get; set; }
        public Nullable<int> CollectInEx { get; set; }
        public Nullable<bool> Used { get; set; }
        public Nullable<bool> HideInRegister { get; set; }
        public Nullable<int> CollectInWithReg { get; set; }
        public Nullable<int> SortWithReg { get; set; }
        public Nullable<byte> TaxSheetCode { get; set; }
        public Nullable<bool> MonthlyAudit { get; set; }
        public Nullable<bool> OutOfJv { get; set; }
        public Nullable<bool> BelongTaxs { get; set; }
        public Nullable<int> PaySlipBox { get; set; }
        public Nullable<double> Factor { get; set; }
        public Nullable<bool> DeductInNoneWorkDaye { get; set; }
        /// <summary>
        /// DayRateNumber is a byte, so it holds 0 to 255; the flags DayRate and DayRate1 through
        /// DayRate15 are separate properties spread through the class.
        /// </summary>
        public Nullable<byte> DayRateNumber { get; set; }
        public Nullable<bool> DayRate2 { get; set; }
        public Nullable<bool> DayRate3 { get; set; }
        public Nullable<byte> SPayrollSheet { get; set; }
        public Nullable<bool> DeductInSameBandinAbsentDays { get; set; }
        public Nullable<bool> BelongToAbsentDays { get; set; }
        public Nullable<byte> MainSalaresTypeCode { get; set; }
        public Nullable<byte> SCSpecialFactor { get; set; }
        public Nullable<byte> RegisterSheet1Code { get; set; }
        public Nullable<bool> OutofTotalInSalariesRegister { get; set; }
        public Nullable<bool> SCExtras { get; set; }
        public Nullable<bool> RegisterGross { get; set; }
        public Nullable<bool> OutofGrossUp { get; set; }
        public Nullable<bool> BonusSystemOnly { get; set; }
        public Nullable<byte> DayFromBand { get; set; }
        public Nullable<bool> DeductInOtherBandinAbsentDays { get; set; }
        public Nullable<bool> GrossUpasSpecialBand { get; set; }
        public Nullable<bool> OutofStandardNet { get; set; }
        public Nullable<bool> FixedTransactionPoll { get; set; }
        public Nullable<bool> ShowinBankletter { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<bool> SeparateTaxableIfCalculatedByDays { get; set; }
        public Nullable<bool> SeparateResultToAnotherBand { get; set; }
        /// <summary>
        /// AnotherBandCode is a plain nullable int beside the SeparateResultToAnotherBand flag; no
        /// navigation or constraint here links it to a Basis row.
        /// </summary>
        public Nullable<int> AnotherBandCode { get; set; }
        public Nullable<int> SCSpecialPayCode { get; set; }
        /// <summary>
        /// DayRate4 to DayRate15 continue the series begun by DayRate2 and DayRate3; DayRate1 sits
        /// further down, so the series is not in numeric order in the class.
        /// </summary>
        public Nullable<bool> DayRate4 { get; set; }
        public Nullable<bool> DayRate5 { get; set; }
        public Nullable<bool> DayRate6 { get; set; }
        public Nullable<bool> DayRate7 { get; set; }
        public Nullable<bool> DayRate8 { get; set; }
        public Nullable<bool> DayRate9 { get; set; }
        public Nullable<bool> DayRate10 { get; set; }
        public Nullable<bool> DayRate11 { get; set; }
        public Nullable<bool> DayRate12 { get; set; }
        public Nullable<bool> DayRate13 { get; set; }
        public Nullable<bool> DayRate14 { get; set; }
        public Nullable<bool> DayRate15 { get; set; }
        public Nullable<bool> ShowInConsolidatedScreen { get; set; }
        public Nullable<bool> SeparateResultToAnotherPaycodeAccordToSC { get; set; }
        public Nullable<bool> OutOfFixedTransaction { get; set; }
        public Nullable<bool> RepeatInCalculate { get; set; }
        public Nullable<bool> InsideBasePayCodeOfRepeatCalculate { get; set; }
        public Nullable<int> SystemEffect { get; set; }
        public Nullable<bool> InsideMinimumIncome { get; set; }
        public Nullable<bool> NotApplicableToChange { get; set; }
        public Nullable<short> SystemTypeCode { get; set; }
        public Nullable<int> SystemPayCode { get; set; }
        /// <summary>
        /// MandatoryCalculateType is free text, unlike the Mandatory and Mandatory_E flags.
        /// </summary>
        public string MandatoryCalculateType { get; set; }
        public Nullable<double> MaximumCalculatedAmount { get; set; }
        public Nullable<bool> TerminalAwardApplicable { get; set; }
        public Nullable<bool> DayRate1 { get; set; }
        public Nullable<double> AlarmIfAmountMoreThan { get; set; }
        /// <summary>
        /// Group1 through Group15 are fifteen independent nullable flags, and a row can set any
        /// number of them.
        /// </summary>
        public Nullable<bool> Group1 { get; set; }
        public Nullable<bool> Group2 { get; set; }
        public Nullable<bool> Group3 { get; set; }
        public Nullable<bool> Group4 { get; set; }
        public Nullable<bool> Group5 { get; set; }
        public Nullable<bool> Group6 { get; set; }
        public Nullable<bool> Group7 { get; set; }
        public Nullable<bool> Group8 { get; set; }
        public Nullable<bool> Group9 { get; set; }
        public Nullable<bool> Group10 { get; set; }
        public Nullable<bool> Group11 { get; set; }
        public Nullable<bool> Group12 { get; set; }
        public Nullable<bool> Group13 { get; set; }
        public Nullable<bool> Group14 { get; set; }
        public Nullable<bool> Group15 { get; set; }
        public Nullable<int> NoneWowkDaysBandCode { get; set; }
        /// <summary>
        /// SName and SArabicName are a second pair of names beside Name and Arabic_Name; both pairs
        /// are nullable strings.
        /// </summary>
        public string SName { get; set; }
        public string SArabicName { get; set; }
        public Nullable<bool> Package { get; set; }
        /// <summary>
        /// DayRateFactor1 through DayRateFactor15 share the numbering of the DayRate flags, but no
        /// code here pairs a factor with its flag.
        /// </summary>
        public Nullable<double> DayRateFactor1 { get; set; }
        public Nullable<double> DayRateFactor2 { get; set; }
        public Nullable<double> DayRateFactor3 { get; set; }
        public Nullable<double> DayRateFactor4 { get; set; }
        public Nullable<double> DayRateFactor5 { get; set; }
        public Nullable<double> DayRateFactor6 { get; set; }
        public Nullable<double> DayRateFactor7 { get; set; }
        public Nullable<double> DayRateFactor8 { get; set; }
        public Nullable<double> DayRateFactor9 { get; set; }
        public Nullable<double> DayRateFactor10 { get; set; }
        public Nullable<double> DayRateFactor11 { get; set; }
        public Nullable<double> DayRateFactor12 { get; set; }
        public Nullable<double> DayRateFactor13 { get; set; }
        public Nullable<double> DayRateFactor14 { get; set; }
        public Nullable<double> DayRateFactor15 { get; set; }
        public Nullable<bool> ShowEmployeeCodeAtJV { get; set; }
        public Nullable<double> TempValue { get; set; }
        public Nullable<bool> EffectInFixedTransactionPoll { get; set; }
        public string WDName { get; set; }
        /// <summary>
        /// These four flags plus DeductInSameBandinAbsentDays make five, matching the suffixes of
        /// the five SameBand ints below.
        /// </summary>
        public Nullable<bool> DeductInSameBandinUnpaidDays { get; set; }
        public Nullable<bool> DeductInSameBandinSickDays { get; set; }
        public Nullable<bool> DeductInSameBandinPenaltyDays { get; set; }
        public Nullable<bool> DeductInSameBandinOtherDays { get; set; }
        /// <summary>
        /// SameBandAbsent to SameBandOthers are nullable ints; each shares a suffix with one
        /// DeductInSameBandin flag, though nothing here enforces that pairing.
        /// </summary>
        public Nullable<int> SameBandAbsent { get; set; }
        public Nullable<int> SameBandUnpaid { get; set; }
        public Nullable<int> SameBandSick { get; set; }
        public Nullable<int> SameBandPenalty { get; set; }
        public Nullable<int> SameBandOthers { get; set; }
        public string NameInJv { get; set; }
        public Nullable<bool> AllocationByLocation { get; set; }
    
        /// <summary>
        /// Virtual so Entity Framework can lazy-load them through a proxy, unless the context has
        /// lazy loading turned off, as the connection-string constructor of DestinationEntities
        /// does.
        /// </summary>
        public virtual ICollection<WF_SalaryDetail> WF_SalaryDetail { get; set; }
        public virtual ICollection<WF_PromotionRequestDetail> WF_PromotionRequestDetail { get; set; }
    }
}
