/*
 * Carries a category's integer identifier together with its Arabic and English names, as plain
 * settable properties with no logic.
 */
using Models.Admin.Resources;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class ConfigCategoryModel
    {
        public int CategoryId { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
    }
}
