/*
 * Carries mail-sending settings; Port and IsEnableSSL are held as strings, while CanWorkBy465 is a
 * real bool.
 */
namespace Models.Admin
{
    public class MailConfig
    {
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Port { get; set; }
        public string DisplayName { get; set; }
        public string IsEnableSSL { get; set; }
        public bool CanWorkBy465 { get; set; }
        public string FromAddress { get; set; }
    }
}
