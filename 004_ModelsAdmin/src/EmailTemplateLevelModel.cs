/*
 * Ties an email template code and a byte level code under their own integer code, and carries the
 * template type's code alongside its display name.
 */
using Models.Admin.Resources;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class EmailTemplateLevelModel
    {
        public int EmailTemplateLevelCode { get; set; }
        public int EmailTemplateCode { get; set; }
        public byte LevelCode { get; set; }
        public int EmailTemplateTypeCode { get; set; }
        public string EmailTemplateTypeName { get; set; }
    }
}
