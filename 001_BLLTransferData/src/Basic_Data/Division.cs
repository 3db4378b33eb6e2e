/*
 * Holds one division row with its code, names, closed flag, a FatherCode string and a set of
 * nullable integer codes, one for each managerial or finance role.
 */
namespace BLL.TransferData.Basic_Data
{
    public class Division
    {
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public short? MandatoryLocation { get; set; }
        /// <summary>
        /// Each role code from here on is a nullable int, so an unfilled role is null rather than
        /// zero.
        /// </summary>
        public int? ManagerCode { get; set; }
        public int? PersonalManagerCode { get; set; }
        public int? HRManagerCode { get; set; }
        public int? ChiefAccountantCode { get; set; }
        public int? FinancialControlerCode { get; set; }
        public int? GeneralManagerCode { get; set; }
        public int? GovernmentRelationsOfficer { get; set; }
        public int? DirectorOfHumanResourcesCode { get; set; }
        public string FatherCode { get; set; }
        public int? AccountantCode { get; set; }
        public int? PayrollCode { get; set; }
        public int? AccountsPayable1Code { get; set; }
        public int? AccountsPayable2Code { get; set; }
    }

}
