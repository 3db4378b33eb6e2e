/*
 * Holds a user type's identifier with two name strings.
 */
namespace Models.Admin
{
    public class UserTypeModel
    {
        public int UserTypeId { get; set; }
        public string UserTypeName { get; set; }
        public string UserTypeNameEn { get; set; }
    }
}
