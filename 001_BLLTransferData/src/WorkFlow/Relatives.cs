using System;

namespace BLL.TransferData.WorkFlow
{
    /// <summary>
    /// One relative of an employee, with medical card details.
    /// </summary>
    public class Relatives
    {
        /// <summary>
        /// SerialAuto and Serial are both here. The trailing comment pairs Serial with the value 0.
        /// </summary>
        public int SerialAuto { get; set; }
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public DateTime? RelativeBirthDate { get; set; }
        /// <summary>
        /// Hijri dates are kept as text of at most 8 characters, alongside the matching DateTime
        /// fields.
        /// </summary>
        public string RelativeBirthDateHijri { get; set; }
        /// <summary>
        /// Not nullable. An unset value is 0, not null.
        /// </summary>
        public int RelativeTypeCode { get; set; } //relativeTypeCode INT --نوع القرابة
        public string MedicalCardNumber { get; set; }   //, medicalCardNumber nvarchar(50), --رقم البطاقة الطبية
        public string MedicalIssuePlace { get; set; }   //, medicalIssuePlace nvarchar(100), --مكان اصدار البطاقة
        public DateTime? MedicalIssueDate { get; set; }    //, medicalIssueDate SMALLDATETIME, --تاريخ اصدار البطاقة
        public string MedicalIssueDateHijri { get; set; }    //, medicalIssueDateHijri NVARCHAR(8), --تاريخ اصدار البطاقة هجري
        public DateTime? MedicalExpireDate { get; set; }    //, medicalExpireDate SMALLDATETIME   ,--تاريخ انتهاء البطاقة
        public string MedicalExpireDateHijri { get; set; }    //, medicalExpireDateHijri NVARCHAR(8),   --تاريخ انتهاء البطاقة هجري
        /// <summary>
        /// Not nullable. An unset value is 0, not null.
        /// </summary>
        public int MedicalTypeCode { get; set; }    //, medicalTypeCode INT --از.د او بلس
        public int Serial { get; set; }    //, 0
    }
    /// <summary>
    /// Lookup table for the values of Relatives.RelativeTypeCode.
    /// </summary>
    public class RelativeTypes
    {
        public int RelativeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class HealthInsuranceType
    {
        /// <summary>
        /// This code is a string, while most other lookup codes are ints.
        /// </summary>
        public string HealthInsuranceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }
}
