/*
 * Holds an email template for input checked through data annotations, with every label and error
 * message drawn from the EmailTemplateRes resource type. Both names and the subject are required
 * and capped at 100 characters, the body is required with no length cap, and the type code must be
 * at least 1. The template code is nullable, and the type name and the IsDefault flag carry no
 * validation attributes.
 */
using Models.Admin.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class EmailTemplateModel
    {
        public int? EmailTemplateCode { get; set; }
        [Display(ResourceType = typeof(EmailTemplateRes), Name = "NameEnLabel")]
        [Required(ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "NameEnRequired")]
        [MaxLength(100, ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "NameEnExceededMaxLength")]
        public string NameEn { get; set; }
        [Display(ResourceType = typeof(EmailTemplateRes), Name = "NameArLabel")]
        [Required(ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "NameArRequired")]
        [MaxLength(100, ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "NameArExceededMaxLength")]
        public string NameAr { get; set; }
        /// <summary>
        /// Required alone cannot reject an unset int, which defaults to 0; the Range lower bound of
        /// 1 does that, and both attributes report the same TemplateTypeRequired message.
        /// </summary>
        [Display(ResourceType = typeof(EmailTemplateRes), Name = "TemplateTypeNameLabel")]
        [Required(ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "TemplateTypeRequired")]
        [Range(1, Int32.MaxValue, ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "TemplateTypeRequired")]
        public int EmailTemplateTypeCode { get; set; }
        public string EmailTemplateTypeName { get; set; }
        [Display(ResourceType = typeof(EmailTemplateRes), Name = "SubjectLabel")]
        [Required(ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "SubjectRequired")]
        [MaxLength(100, ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "SubjectExceededMaxLength")]
        public string Subject { get; set; }
        [Display(ResourceType = typeof(EmailTemplateRes), Name = "BodyLabel")]
        [Required(ErrorMessageResourceType = typeof(EmailTemplateRes), ErrorMessageResourceName = "BodyRequired")]
        public string Body { get; set; }
        public bool IsDefault { get; set; }

    }
}
