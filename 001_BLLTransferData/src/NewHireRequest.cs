/*
 * Gathers everything for one new-hire request into a single flat object: tracking and audit data,
 * personal details, organisational placement, salary, insurance, identity papers, ticket counts,
 * residence and contact data. It has only auto-properties, so nothing validates the values or
 * checks that they agree with each other. Most dates appear twice, as a nullable DateTime and a
 * separate Hijri string, and nothing keeps each pair in step. Non-nullable byte and int codes
 * default to 0 on a new instance, which looks the same as an explicit 0.
 */
using System;

namespace BLL.TransferData
{
    public class NewHireRequest
    {
        /// <summary>
        /// NewHireRequestCode and TrackCode are non-nullable, unlike CancelRequestNumber below, so
        /// a request built without them carries 0 rather than null.
        /// </summary>
        public int NewHireRequestCode { get; set; }
        public int TrackCode { get; set; }
        public byte DepartmentApproval { get; set; }
        public int? CancelRequestNumber { get; set; }
        /// <summary>
        /// CreatedBy is an int and CreatedByUserName a string, stored separately, so the id and the
        /// name can disagree unless the caller fills both from one source.
        /// </summary>
        public int CreatedBy { get; set; }
        public string CreatedByUserName { get; set; }
        /// <summary>
        /// CreationDate is nullable here, while ResignationRequest.CreationDate is a plain
        /// DateTime, so copying from here to there needs a rule for null.
        /// </summary>
        public DateTime? CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public bool? Closed { get; set; }
        public byte MainType { get; set; }
        public int? ModifiedBy { get; set; }
        public string ModifiedByUserName { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthDateHijri { get; set; }
        /// <summary>
        /// These codes are bytes and accept only 0 to 255; assigning an int needs an explicit cast,
        /// which wraps silently in an unchecked context (300 becomes 44) and throws in a checked
        /// one.
        /// </summary>
        public byte NationalityCode { get; set; }
        public byte MaritalCode { get; set; }
        public byte GenderCode { get; set; }
        public byte LocationCode { get; set; }
        /// <summary>
        /// Organisation units and position are text codes, while the location and level beside them
        /// are byte codes.
        /// </summary>
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public byte LevelCode { get; set; }
        public byte SecurityLevel { get; set; }
        public byte CurrencyCode { get; set; }
        public byte VacationCalcCode { get; set; }
        public byte ContractCode { get; set; }
        public byte GeneralTypeCode { get; set; }
        public int HRStatusCode { get; set; }
        public DateTime? HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public DateTime? ContractDate { get; set; }
        public string ContractDateHijri { get; set; }
        public DateTime? ProbationEndDate { get; set; }
        public string ProbationEndDateHijri { get; set; }
        public DateTime? ContractEndDate { get; set; }
        public string ContractEndDateHijri { get; set; }
        /// <summary>
        /// TotalSalary and TotalSalaryLocal are non-nullable decimals, so an object built without
        /// them reports a salary of 0 rather than a missing value.
        /// </summary>
        public decimal TotalSalary { get; set; }
        public decimal TotalSalaryLocal { get; set; }
        public byte? InsuranceCode { get; set; }
        public int? InsurerCode { get; set; }
        public string InsuranceNumber { get; set; }
        public DateTime? InsuranceDate { get; set; }
        public string InsuranceDateHijri { get; set; }
        /// <summary>
        /// Contribution amounts and limits are nullable decimals, so null and 0 are different
        /// states here.
        /// </summary>
        public decimal? EmployeeBasic { get; set; }
        public decimal? CompanyBasic { get; set; }
        public decimal? EmployeeVariable { get; set; }
        public decimal? CompanyVariable { get; set; }
        public decimal? EmployeeTotal { get; set; }
        public decimal? CompanyTotal { get; set; }
        public decimal? BasicMaxLimit { get; set; }
        public decimal? VariableMaxLimit { get; set; }
        /// <summary>
        /// Identity document fields are all optional: type and city are nullable numbers, and the
        /// rest are nullable dates or strings.
        /// </summary>
        public byte? IDTypeCode { get; set; }
        public int? IDCityCode { get; set; }
        public string PassportNumber { get; set; }
        public string PassportIssueFromAR { get; set; }
        public string PassportIssueFromEN { get; set; }
        public DateTime? PassportIssueDate { get; set; }
        public string PassportIssueDateHijri { get; set; }
        public DateTime? PassportExpireDate { get; set; }
        public string PassportExpireDateHijri { get; set; }
        public string IDPoliceStation { get; set; }
        /// <summary>
        /// Ticket counts and codes are nullable ints, so null keeps a count unknown while 0 is a
        /// separate, stated value.
        /// </summary>
        public int? AirTicketAdultCount { get; set; }
        public int? AirTicketChildCount { get; set; }
        public int? AirTicketInfantCount { get; set; }
        public int? AirTicketForEveryYearCode { get; set; }
        public int? TicketTypeCode { get; set; }
        public int? ClassTypeCode { get; set; }
        public int? EmploymentStatusCode { get; set; }
        /// <summary>
        /// HousingAmount and EducationAllowanceAmount are doubles, unlike the decimal salary fields
        /// above, and C# has no implicit conversion between double and decimal, so arithmetic that
        /// mixes them needs a cast.
        /// </summary>
        public double? HousingAmount { get; set; }
        public double? EducationAllowanceAmount { get; set; }
        public int? NoEligibleDependent { get; set; }
        public bool? OvertimeEligibility { get; set; }
        public int? DestinationAirlineCode { get; set; }
        public int? TicketReservationTypeCode { get; set; }
        /// <summary>
        /// ReligionCode is an int? here, while HolidyMap.OnlyReligionCode is a byte?, so assigning
        /// this value there needs an explicit cast.
        /// </summary>
        public int? ReligionCode { get; set; }
        public string CurrentAddress { get; set; }
        public string IDAddress { get; set; }
        public DateTime? CubeIssueDate { get; set; }
        public string CubeIssuePlace { get; set; }
        public DateTime? CubeSavedDate { get; set; }
        public int? MilitaryCityCode { get; set; }
        public DateTime? MilitaryDate { get; set; }
        public DateTime? MilitaryExpireDate { get; set; }
        public string District { get; set; }
        public string CertificationNumber { get; set; }
        public DateTime? StandbyExpireDate { get; set; }
        /// <summary>
        /// MilitaryCode is a byte?, while MilitaryCityCode above is an int?.
        /// </summary>
        public byte? MilitaryCode { get; set; }
        public string IdNumber { get; set; }
        public string IdIssueFromArabic { get; set; }
        public DateTime? IdIssueDate { get; set; }
        public DateTime? IdExpireDate { get; set; }
        public int? BirthCityCode { get; set; }
        public string BirthDestination { get; set; }
        public string BirthDestinationArabic { get; set; }
        public string IdIssueDateHijri { get; set; }
        public string IdExpireDateHijri { get; set; }
        public string IdIssueFrom { get; set; }
        public string CurrentAddressAr { get; set; }
        public int? CityCode { get; set; }
        public string CubeCardNo { get; set; }
        public int? ForeignerUserCode { get; set; }
        /// <summary>
        /// EmployeeImage is a string, so any image travels as text rather than as a byte array.
        /// </summary>
        public string EmployeeImage { get; set; }
        public string CardNumber { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? IssueDate { get; set; }
        public string IssueDateHijri { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateHijri { get; set; }
        /// <summary>
        /// HealthInsuranceTypeCode is a string, unlike the numeric type codes elsewhere in this
        /// class.
        /// </summary>
        public string HealthInsuranceTypeCode { get; set; }
        /// <summary>
        /// ResidenceCode has the same name and int type as ResidenceTypes.ResidenceCode, but here
        /// it is nullable.
        /// </summary>
        public int? ResidenceCode { get; set; }
        public string ResidenceNumber { get; set; }
        public string ResidenceJob { get; set; }
        public string ResidenceSource { get; set; }
        public DateTime? ResidenceIssueDate { get; set; }
        public string ResidenceIssueDateHijri { get; set; }
        public DateTime? ResidenceExpireDate { get; set; }
        public string ResidenceExpireDateHijri { get; set; }
        public string EntryNumber { get; set; }
        public string EntryPort { get; set; }
        public DateTime? EntryDate { get; set; }
        public string EntryDateHijri { get; set; }
        public int? EstablishmentCode { get; set; }
        public string VisaNumber { get; set; }
        /// <summary>
        /// Email and Mobile are plain strings, and this class does no format check on them.
        /// </summary>
        public string Email { get; set; }
        public string Mobile { get; set; }
    }
}
