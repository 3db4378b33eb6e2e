/*
 * Groups a user name, a password and two name strings as plain properties.
 */
namespace Models.Admin
{
    public class SecurityUserFields
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
