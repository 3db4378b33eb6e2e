namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class Results201612
    {
        /// <summary>
        /// One payroll result line per employee, period and band. The payroll database keeps one
        /// Results table per month; 201612 only names the type.
        /// </summary>
        public int SerialAuto { get; set; }
        public Nullable<double> Serial { get; set; }
        public int EmployeeCode { get; set; }
        public byte Period { get; set; }
        public short PYear { get; set; }
        public Nullable<double> LineValue { get; set; }
        public string Description_E { get; set; }
        public string Description_A { get; set; }
        public int BandCode { get; set; }
        public Nullable<int> Type { get; set; }
        public Nullable<double> ConsumeDayes { get; set; }
        public Nullable<double> NotsNumber { get; set; }
        public string NotsStreing { get; set; }
        public Nullable<int> PayWay { get; set; }
        public Nullable<double> LE_Share { get; set; }
        public Nullable<double> Curr_Share { get; set; }
        public Nullable<byte> LocationCode { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public Nullable<byte> LevelCode { get; set; }
        public Nullable<byte> CurrencyCode { get; set; }
        public Nullable<byte> GuestCode { get; set; }
        public Nullable<double> CheekSerial { get; set; }
        public Nullable<byte> GeneralTypeCode { get; set; }
        public Nullable<byte> GS { get; set; }
        public Nullable<double> MyLine { get; set; }
        public Nullable<double> ActualMaony { get; set; }
        public Nullable<byte> CalculateNumber { get; set; }
        public string CommentEnglish { get; set; }
        public string CommentArabic { get; set; }
        public Nullable<double> TaxableAmount { get; set; }
        public Nullable<double> SCAmount { get; set; }
        public Nullable<double> SCAmountReturn { get; set; }
        public Nullable<byte> RegisterCol { get; set; }
        public Nullable<int> CollectInBand { get; set; }
        public string CostCenter { get; set; }
        public Nullable<byte> EmployeeType { get; set; }
        public Nullable<double> LinkSerial { get; set; }
        public Nullable<int> CalculateType { get; set; }
        public Nullable<double> PureValue { get; set; }
        public Nullable<bool> Frozen { get; set; }
    }
}
