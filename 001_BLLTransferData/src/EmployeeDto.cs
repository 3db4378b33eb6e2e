/*
 * Flat carrier of one employee's data for transfer between layers. It combines identity, English
 * and Arabic display names, organisation codes and names, the names of each kind of manager, dates
 * with Hijri strings, and contact, bank and residence details. It has no logic: every property is
 * a plain auto-property, and no value is derived from another.
 */
using System;

namespace BLL.TransferData
{
    public class EmployeeDto
    {
        /// <summary>
        /// EmployeeCode is a non-nullable int, so an unset object reports 0, not null.
        /// </summary>
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Name, Arabic_Name, English_Name and UserFullName are separate properties, and none of
        /// them is filled in from the others.
        /// </summary>
        public string Arabic_Name { get; set; }
        public string EMail { get; set; }
        public string English_Name { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentNameAr { get; set; }
        public string SectionName { get; set; }
        public string SectionNameAr { get; set; }
        /// <summary>
        /// LocationCode, BankCode, MaritalCode and NationalityCode are nullable bytes (0 to 255),
        /// while EstablishmentCode is a nullable int.
        /// </summary>
        public byte? LocationCode { get; set; }
        public int UserTypeCode { get; set; }
        public string PositionName { get; set; }
        public string NationalityName { get; set; }
        public string PositionNameAr { get; set; }
        public string DirectManagerName { get; set; }
        public string DirectManagerNameAr { get; set; }
        public string SectionManagerName { get; set; }
        public string DepartmentManagerName { get; set; }
        public string DivisionManagerName { get; set; }
        public string PersonalManagerName { get; set; }
        public string HRManagerName { get; set; }
        public string ChiefAccountantName { get; set; }
        public string FinancialControlerName { get; set; }
        public string GeneralManagerName { get; set; }
        public string LocationManagerName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Each DateTime here is independent of its Hijri string counterpart, such as
        /// HiringDateHijri, so both must be set if both are needed.
        /// </summary>
        public DateTime? HiringDate { get; set; }
        public DateTime? ResignationDate { get; set; }
        public string HiringDateHijri { get; set; }
        /// <summary>
        /// The organisation codes are strings, not numbers. DivisionCode has the same type as
        /// DivisionModel.DivisionCode.
        /// </summary>
        public string PositionCode { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string LocationName { get; set; }
        public string DivisionName { get; set; }
        public string LevelName { get; set; }
        public DateTime? BirthDate { get; set; }
        public byte? BankCode { get; set; }
        /// <summary>
        /// Sex is a nullable bool, so it can also be unset.
        /// </summary>
        public bool? Sex { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        /// <summary>
        /// IsSelected is a plain bool with no link to any other property here.
        /// </summary>
        public bool IsSelected { get; set; }
        public double? TotalSalary { get; set; }
        public bool OutofattendanceMachine { get; set; }
        /// <summary>
        /// Active is a nullable byte rather than a bool, so values other than 0 and 1 can be
        /// stored.
        /// </summary>
        public byte? Active { get; set; }
        public string UserImage { get; set; }
        public string UserFullName { get; set; }
        public int DelegationId { get; set; }
        /// <summary>
        /// Org4Code through Org9Code are strings. Org4Code to Org7Code have the same type as the
        /// codes in Org4Model to Org7Model.
        /// </summary>
        public string Org4Code { get; set; }
        public string Org5Code { get; set; }
        public string Org6Code { get; set; }
        public string Org7Code { get; set; }
        public string Org8Code { get; set; }
        public string Org9Code { get; set; }
        public string ExtensionNumber { get; set; }
        public byte? MaritalCode { get; set; }
        public string Mobile { get; set; }
        public string EngFullAddress { get; set; }
        public string ArabicFullAddress { get; set; }
        public string BankAccountNumber { get; set; }
        /// <summary>
        /// EstablishmentCode is a nullable int; ResidenceExpireDate and its Hijri string are kept
        /// separately.
        /// </summary>
        public int? EstablishmentCode { get; set; }
        public string ResidenceExpireDateHijiri { get; set; }
        public DateTime? ResidenceExpireDate { get; set; }
        public string ResidenceNumber { get; set; }
        public byte? NationalityCode { get; set; }


    }
}
