/*
 * Entity Framework entity for a configuration setting: a string key, names, a string value,
 * category, order, type, visibility and modification stamps.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class ConfigParameter
    {
        public string ConfigKey { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ConfigValue { get; set; }
        public int ConfigCategoryCode { get; set; }
        public int OrderNo { get; set; }
        public byte ConfigType { get; set; }
        public bool IsVisible { get; set; }
        /// <summary>
        /// ModifiedBy is an int, unlike the string audit fields on other entities.
        /// </summary>
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModificationDate { get; set; }
        public Nullable<int> RequestTypeId { get; set; }
    }
}
