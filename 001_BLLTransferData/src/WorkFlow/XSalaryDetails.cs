using System;

namespace BLL.TransferData.WorkFlow
{
    /// <summary>
    /// One salary line for an employee and pay band.
    /// </summary>
    public class XSalaryDetails
    {
        public int EmployeeCode { get; set; }//  INT,
        public int BandCode { get; set; }//  INT,
        /// <summary>
        /// Amount is in local currency. CurrencyAmount is the same value in the salary currency.
        /// </summary>
        public double Amount { get; set; }//  FLOAT,
        public byte? CurrencyCode { get; set; }//  TINYINT  , --  عملة الراتب
        public double? CurrencyAmount { get; set; }//  FLOAT    , --  المبلغ بالعملة
        /// <summary>
        /// Once approved, AmountAcc equals the local amount and CurrencyAmountAcc equals the amount
        /// in the salary currency.
        /// </summary>
        public double? AmountAcc { get; set; }//  FLOAT, --  بعد الاعتماد القيمة تساوي المبلغ بالريال
        public double? CurrencyAmountAcc { get; set; }//  FLOAT,--  بعد الاعتماد القيمة تساوي عملة الراتب
        /// <summary>
        /// Temporary value used during approved changes, which is reset to zero afterwards.
        /// </summary>
        public double? TempChangeValue { get; set; }//  FLOAT, --  قيمة مؤقتة تستخدم في التعديلات المعتمدة ، ترجع للصفر بعد ذلك
        /// <summary>
        /// The amount written out in Arabic words. EnglishAmount holds it in English.
        /// </summary>
        public string ArabicAmount { get; set; }//  NVARCHAR(100), --  القيمة المكتوبة بالأرقام بالعربية
        public int? CalculateNumber { get; set; }//  INT, --  يستخدم في نموذج متحور للحضور والانصراف

        public string EnglishAmount { get; set; }//  NVARCHAR(100), --  القيمة المكتوبة بالأرقام بالانجليزية
        /// <summary>
        /// Identity column, so its value comes from the database when the row is inserted.
        /// </summary>
        public int SerialAuto { get; set; }//  INT IDENTITY, --  مسلسل تلقائي   
        public string SpecialCostCenter { get; set; }//  NVARCHAR(20),
        public DateTime? StartDate { get; set; }//  SMALLDATETIME,
        public string StartDateHijri { get; set; }//  NVARCHAR(10),
        public DateTime? EndDate { get; set; }//  SMALLDATETIME,
        public string EndDateHijri { get; set; }//  NVARCHAR(10),
        /// <summary>
        /// Strings here, while the request classes hold RecordAddBy as an int.
        /// </summary>
        public string RecordAddBy { get; set; }//  NVARCHAR(50),
        public DateTime? RecordAddDate { get; set; }//  SMALLDATETIME,
        public string RecordLastChangeBy { get; set; }//  NVARCHAR(50),
        public DateTime? RecordChangeDate { get; set; }//  SMALLDATETIME,
        public DateTime? MDT { get; set; }//  SMALLDATETIME
    }
}
