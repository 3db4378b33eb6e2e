/*
 * Holds an email template type's integer code, its English and Arabic names, and an IsEditable
 * flag, with no logic.
 */
using Models.Admin.Resources;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class EmailTemplateTypeModel
    {
        public int EmailTemplateTypeCode { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public bool IsEditable { get; set; }
    }
}
