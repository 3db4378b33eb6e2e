/*
 * Defines a prefix type with full and short names in English and Arabic, an optional OnlyFor byte
 * and an optional closed flag.
 */
namespace BLL.TransferData.WorkFlow
{
    /**AMS_PrefixTypes*/
    public  class PrefixTypes
    {
        public int PrefixTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ShortName { get; set; }
        public string ShortArabicName { get; set; }
        public byte? OnlyFor { get; set; }
        public bool? Closed { get; set; }


    }/*End of ///**AMS_PrefixTypes*/

}
