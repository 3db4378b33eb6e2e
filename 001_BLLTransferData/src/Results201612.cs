/*
 * Holds a single numbered line for an employee and period: a LineValue amount, Description_E and
 * Description_A texts, a BandCode, and many optional codes and figures attached to that line. It
 * is a passive record with no logic. SerialAuto, EmployeeCode, Period, PYear and BandCode are the
 * only non-nullable value members and read 0 when not set.
 */
using System;

namespace BLL.TransferData
{
    public partial class Results201612
    {
        public int SerialAuto { get; set; }
        /// <summary>
        /// Serial is a nullable double alongside the int SerialAuto, so serial values here may be
        /// fractional or absent.
        /// </summary>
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
        /// <summary>
        /// CheekSerial is a nullable double here but a string in ResultNet2016, so values moved
        /// between the two classes need conversion.
        /// </summary>
        public Nullable<double> CheekSerial { get; set; }
        public Nullable<byte> GeneralTypeCode { get; set; }
        public Nullable<byte> GS { get; set; }
        public Nullable<double> MyLine { get; set; }
        public Nullable<double> ActualMaony { get; set; }
        public Nullable<byte> CalculateNumber { get; set; }
        /// <summary>
        /// CommentEnglish and CommentArabic are separate strings with no rule linking them; either
        /// may be null while the other is set.
        /// </summary>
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
        /// <summary>
        /// Frozen is a nullable bool, so null stays distinct from false.
        /// </summary>
        public Nullable<bool> Frozen { get; set; }
    }
}
