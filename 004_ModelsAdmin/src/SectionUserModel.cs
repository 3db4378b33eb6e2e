/*
 * Links a security user identifier to a section with its string code and Arabic and English names,
 * plus an IsFound flag.
 */
namespace Models.Admin
{
    public class SectionUserModel
    {
        public int Id { get; set; }
        public int SecurityUserId { get; set; }
        public string SectionCode { get; set; }
        public string SectionNameAr { get; set; }
        public string SectionNameEn { get; set; }
        public bool IsFound { get; set; }
    }
}
