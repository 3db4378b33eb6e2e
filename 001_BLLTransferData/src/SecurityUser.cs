/*
 * Holds one user's account fields, including a Password string, several flags and a
 * SecurityGroupCode. Every value member is non-nullable, so unset bools read false and ints read
 * 0. Lang and MobileLang are separate strings with no link between them.
 */
namespace BLL.TransferData
{
    public partial class SecurityUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public int EmployeeCode { get; set; }
        public bool IsAdmin { get; set; }
        public string Lang { get; set; }
        public string Skin { get; set; }
        public string Arabic_Name { get; set; }
        public string Name { get; set; }
        public int SecurityGroupCode { get; set; }
        public bool IsEditable { get; set; }
        public bool RecieveEmailNotifications { get; set; }
        public string MobileLang { get; set; }
    }
}
