namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class ResultNet2016
    {
        /// <summary>
        /// One net salary line per employee and period. The payroll database keeps one ResultNet
        /// table per year; 2016 only names the type.
        /// </summary>
        public int SerialAuto { get; set; }
        public int EmployeeCode { get; set; }
        public byte Period { get; set; }
        public short PYear { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<byte> GuestCode { get; set; }
        public Nullable<double> Net { get; set; }
        public Nullable<double> WorkDays { get; set; }
        public Nullable<byte> CurrencyCode { get; set; }
        public string StringE { get; set; }
        public string StringA { get; set; }
        public Nullable<double> LEShare { get; set; }
        public Nullable<double> CurrShare { get; set; }
        public string StringLE { get; set; }
        public string StringCurr { get; set; }
        public Nullable<byte> MaritalCode { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public Nullable<byte> LocationCode { get; set; }
        public Nullable<byte> LevelCode { get; set; }
        public string CheekSerial { get; set; }
        public Nullable<int> Annual { get; set; }
        public Nullable<int> DayOff { get; set; }
        public Nullable<int> Holidays { get; set; }
        public Nullable<int> SickLeave { get; set; }
        public string BankAccountNumber { get; set; }
        public Nullable<byte> BankCode { get; set; }
        public Nullable<byte> Active { get; set; }
        public string DivisionName { get; set; }
        public string DepartmentName { get; set; }
        public string SectionName { get; set; }
        public string PositionName { get; set; }
        public string LocationName { get; set; }
        public string LevelName { get; set; }
        public string DivisionArabicName { get; set; }
        public string DepartmentArabicName { get; set; }
        public string SectionArabicName { get; set; }
        public string PositionArabicName { get; set; }
        public string LocationArabicName { get; set; }
        public string LevelArabicName { get; set; }
        public Nullable<double> BasicEmployeeShare { get; set; }
        public Nullable<double> BasicCompanyShare { get; set; }
        public Nullable<double> VariableEmployeeShare { get; set; }
        public Nullable<double> VariableCompanyShare { get; set; }
        public Nullable<double> MaxBasic { get; set; }
        public Nullable<double> MaxVariable { get; set; }
        public Nullable<short> PageGroup { get; set; }
        public Nullable<byte> GeneralTypeCode { get; set; }
        public Nullable<bool> HappyBirthDay { get; set; }
        public string CostCenter { get; set; }
        public Nullable<double> BasicSalary { get; set; }
        public string AccountCode { get; set; }
        public Nullable<double> SCPoll { get; set; }
        public Nullable<double> TaxesPoll { get; set; }
        public Nullable<double> Taxes { get; set; }
        public Nullable<double> ExSalary { get; set; }
        public Nullable<double> TotalSalary { get; set; }
        public Nullable<double> LocalNet { get; set; }
        public Nullable<byte> Security { get; set; }
        public string StopSalaryReason { get; set; }
        public Nullable<bool> StopSalary { get; set; }
        public Nullable<byte> EmployeeType { get; set; }
        public Nullable<double> Dissolved { get; set; }
        public Nullable<bool> Frozen { get; set; }
        public Nullable<int> EstablishmentCode { get; set; }
    }
}
