/*
 * Holds a lookup entry's integer identifier, its Arabic and English names, and a string key, as
 * plain settable properties.
 */
using Models.Admin.Resources;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class ConfigLookupModel
    {
        public int ConfigLookupId { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
        public string ConfigKey { get; set; }
    }
}
