// Stand-in for System.DirectoryServices.AccountManagement.UserPrincipal (Mono has no AccountManagement).
// A user is an LDAP entry of objectClass "user" (the small AD schema's class, SUP inetOrgPerson).
// Properties map to givenName, sn, mail, employeeID, displayName, sAMAccountName, userPrincipalName and cn.
// SetPassword writes userPassword as a salted SHA-1 hash ({SSHA}, which slapd checks on bind).
// Enabled is kept in memory only: a plain LDAP server has no account-disabled flag (AD's
// userAccountControl is not in the schema), so it is neither written nor read back (a found user has null).
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace System.DirectoryServices.AccountManagement
{
    public class UserPrincipal : Principal
    {
        private static readonly string[] UserAttributes =
        {
            "cn", "sAMAccountName", "userPrincipalName", "displayName",
            "givenName", "sn", "mail", "employeeID"
        };

        private string _pendingPassword;

        public UserPrincipal(PrincipalContext context) : base(context) { }

        public string GivenName { get => Get("givenName"); set => Set("givenName", value); }
        public string Surname { get => Get("sn"); set => Set("sn", value); }
        public string EmailAddress { get => Get("mail"); set => Set("mail", value); }
        public string EmployeeId { get => Get("employeeID"); set => Set("employeeID", value); }

        /// <summary>In memory only (see the top of this file); null until set.</summary>
        public bool? Enabled { get; set; }

        /// <summary>
        /// Sets the account's password: on a saved or found user at once, on a new one at Save().
        /// </summary>
        public void SetPassword(string newPassword)
        {
            ThrowIfDisposed();
            if (newPassword == null) throw new ArgumentNullException(nameof(newPassword));
            _pendingPassword = newPassword;
            if (IsPersisted)
            {
                BeforeCommit(Entry);
                Entry.CommitChanges();
            }
        }

        /// <summary>
        /// The one user whose identity matches, or null when none does.
        /// Throws MultipleMatchesException when more than one does.
        /// </summary>
        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            if (identityValue == null) throw new ArgumentNullException(nameof(identityValue));
            string attribute;
            switch (identityType)
            {
                case IdentityType.SamAccountName: attribute = "sAMAccountName"; break;
                default: throw new ArgumentOutOfRangeException(nameof(identityType), identityType, "Not supported.");
            }

            string filter = "(&(objectClass=user)(" + attribute + "=" + LdapFilter.Escape(identityValue, false) + "))";
            List<SearchResult> found = LdapFilter.Search(context, filter, 2, out DirectorySearcher searcher);
            if (found.Count == 0) return null;
            if (found.Count > 1) throw new MultipleMatchesException();
            var user = new UserPrincipal(context);
            user.Load(found[0], searcher);
            return user;
        }

        internal override string ObjectClass => "user";

        internal override IEnumerable<string> Attributes => UserAttributes;

        internal override Principal CreateFound(PrincipalContext context, SearchResult result, DirectorySearcher searcher)
        {
            var user = new UserPrincipal(context);
            user.Load(result, searcher);
            return user;
        }

        internal override IEnumerable<KeyValuePair<string, string>> AttributesForInsert()
        {
            foreach (KeyValuePair<string, string> pair in base.AttributesForInsert())
                yield return pair;
            // The stand-in's class "user" derives from inetOrgPerson, which (unlike AD) requires sn:
            // a user created without a surname gets its Name as sn.
            if (Surname == null)
                yield return new KeyValuePair<string, string>("sn", Name);
        }

        internal override bool BeforeCommit(DirectoryEntry entry)
        {
            if (_pendingPassword == null) return false;
            entry.Properties["userPassword"].Value = HashPassword(_pendingPassword);
            _pendingPassword = null;
            return true;
        }

        // {SSHA}: Base64(SHA-1(password bytes + salt) + salt), with an 8-byte random salt.
        private static string HashPassword(string password)
        {
            byte[] salt = new byte[8];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            byte[] pw = Encoding.UTF8.GetBytes(password);
            byte[] input = new byte[pw.Length + salt.Length];
            Buffer.BlockCopy(pw, 0, input, 0, pw.Length);
            Buffer.BlockCopy(salt, 0, input, pw.Length, salt.Length);
            byte[] digest;
            using (var sha = SHA1.Create()) digest = sha.ComputeHash(input);
            byte[] stored = new byte[digest.Length + salt.Length];
            Buffer.BlockCopy(digest, 0, stored, 0, digest.Length);
            Buffer.BlockCopy(salt, 0, stored, digest.Length, salt.Length);
            return "{SSHA}" + Convert.ToBase64String(stored);
        }
    }
}
