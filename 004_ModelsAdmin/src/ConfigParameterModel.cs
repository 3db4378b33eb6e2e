/*
 * Carries one configuration parameter: a string key and string value, Arabic and English names, a
 * category identifier, a byte type, an ordering number and a visibility flag.
 */
using Models.Admin.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class ConfigParameterModel
    {
        public string ConfigKey { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
        public string ConfigValue { get; set; }
        public int CategoryId { get; set; } 
        public byte ConfigType { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// ModifiedBy and ModificationDate are nullable and may stay unset, unlike the other
        /// value-type fields here.
        /// </summary>
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public bool IsVisible { get; set; }
    }
}
