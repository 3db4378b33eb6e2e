// Stand-in for System.DirectoryServices.AccountManagement (PrincipalContext, ContextType, IdentityType).
// Why: Mono has no System.DirectoryServices.AccountManagement. This assembly holds only the members that
// BLL.TransferData calls and works through Mono's System.DirectoryServices against an LDAP server
// (here Debian's slapd with a small Active Directory schema).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.DirectoryServices.AccountManagement
{
    /// <summary>The kind of store a context binds to; only a domain (an LDAP directory) is served.</summary>
    public enum ContextType
    {
        Domain = 1
    }

    /// <summary>How FindByIdentity reads its identity value.</summary>
    public enum IdentityType
    {
        SamAccountName = 0
    }

    /// <summary>
    /// A connection to a directory. <c>name</c> is "host[:port]/baseDN" (e.g. "127.0.0.1:3389/dc=example,dc=local"),
    /// or a DNS domain name such as "corp.example.com", read as host "corp.example.com" and base
    /// "DC=corp,DC=example,DC=com". <c>userName</c> is the DN to bind as (an LDAP simple bind).
    /// </summary>
    public class PrincipalContext : IDisposable
    {
        private DirectoryEntry _root;
        private HashSet<string> _schemaAttributes;
        private bool _schemaRead;
        private bool _disposed;

        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            if (contextType != ContextType.Domain)
                throw new ArgumentException("Only ContextType.Domain is supported.", nameof(contextType));
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("A domain context needs a name (host[:port]/baseDN).", nameof(name));

            ContextType = contextType;
            Name = name;
            UserName = userName;
            Password = password;

            int slash = name.IndexOf('/');
            if (slash >= 0)
            {
                Server = name.Substring(0, slash);
                BaseDn = name.Substring(slash + 1);
                RootPath = "LDAP://" + name;
            }
            else
            {
                Server = name;
                BaseDn = "DC=" + string.Join(",DC=", name.Split('.'));
                RootPath = "LDAP://" + name + "/" + BaseDn;
            }
        }

        public ContextType ContextType { get; }
        public string Name { get; }
        public string UserName { get; }

        internal string Password { get; }
        internal string Server { get; }
        internal string BaseDn { get; }
        internal string RootPath { get; }

        /// <summary>The entry at the base DN, bound with the context's credentials (opened once, kept until Dispose).</summary>
        internal DirectoryEntry Root
        {
            get
            {
                ThrowIfDisposed();
                return _root ?? (_root = Open(RootPath));
            }
        }

        internal DirectoryEntry Open(string path)
        {
            return UserName == null
                ? new DirectoryEntry(path)
                : new DirectoryEntry(path, UserName, Password, AuthenticationTypes.None);
        }

        /// <summary>
        /// Whether the server's schema defines the attribute. Read once from the subschema entry
        /// (cn=Subschema, where slapd publishes it); when that cannot be read, every attribute is assumed known.
        /// Principals keep attributes the server does not know in memory only.
        /// </summary>
        internal bool ServerHasAttribute(string ldapName)
        {
            ThrowIfDisposed();
            if (!_schemaRead)
            {
                _schemaRead = true;
                _schemaAttributes = ReadSchemaAttributes();
            }
            return _schemaAttributes == null || _schemaAttributes.Contains(ldapName);
        }

        private HashSet<string> ReadSchemaAttributes()
        {
            try
            {
                // Not disposed: see Dispose.
                var schema = Open("LDAP://" + Server + "/cn=Subschema");
                var searcher = new DirectorySearcher(schema, "(objectClass=subschema)", new[] { "attributeTypes" }, SearchScope.Base);
                {
                    SearchResult result = searcher.FindOne();
                    if (result == null) return null;
                    var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string key in result.Properties.PropertyNames)
                    {
                        if (!string.Equals(key, "attributeTypes", StringComparison.OrdinalIgnoreCase)) continue;
                        foreach (object definition in result.Properties[key])
                            AddNames(names, definition as string ?? Convert.ToString(definition));
                    }
                    return names.Count == 0 ? null : names;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // An attribute type definition names itself as NAME 'x' or NAME ( 'x' 'y' ).
        private static readonly Regex NamePart = new Regex(@"\bNAME\s+(\(([^)]*)\)|'([^']*)')", RegexOptions.CultureInvariant);
        private static readonly Regex Quoted = new Regex(@"'([^']*)'", RegexOptions.CultureInvariant);

        private static void AddNames(HashSet<string> names, string definition)
        {
            if (definition == null) return;
            Match m = NamePart.Match(definition);
            if (!m.Success) return;
            if (m.Groups[3].Success)
                names.Add(m.Groups[3].Value);
            else
                foreach (Match q in Quoted.Matches(m.Groups[2].Value))
                    names.Add(q.Groups[1].Value);
        }

        internal void ThrowIfDisposed()
        {
            if (_disposed) throw new ObjectDisposedException(nameof(PrincipalContext));
        }

        /// <summary>
        /// Lets go of the context's connections without closing them. Under Mono 6.8, closing an LDAP
        /// connection explicitly (DirectoryEntry/DirectorySearcher.Dispose) races with the connection's
        /// reader thread, which then dies with an unhandled ObjectDisposedException and ends the process
        /// (seen about once in a few hundred closes); connections left to the garbage collector are closed
        /// by finalization without that crash. So the stand-in never disposes them itself.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            _root = null;
        }
    }
}
