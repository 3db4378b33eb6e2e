// Stand-in for System.DirectoryServices.AccountManagement.PrincipalSearcher and PrincipalSearchResult<T>
// (Mono has no AccountManagement). Query by example: FindAll() returns the principals of the query's
// kind (its LDAP objectClass) whose attributes equal every property set on the query principal
// ('*' in a value is a wildcard), found by a subtree DirectorySearcher under the context's base DN.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearcher : IDisposable
    {
        private bool _disposed;

        public PrincipalSearcher(Principal queryFilter)
        {
            QueryFilter = queryFilter ?? throw new ArgumentNullException(nameof(queryFilter));
        }

        public Principal QueryFilter { get; }

        public PrincipalSearchResult<Principal> FindAll()
        {
            if (_disposed) throw new ObjectDisposedException(nameof(PrincipalSearcher));
            if (QueryFilter is UserPrincipal user && user.Enabled.HasValue)
                throw new NotSupportedException("This stand-in cannot search on Enabled: it is not stored in the directory.");

            var filter = new StringBuilder("(&(objectClass=" + LdapFilter.Escape(QueryFilter.ObjectClass, false) + ")");
            foreach (KeyValuePair<string, string> set in QueryFilter.SetValues)
            {
                if (set.Value == null)
                    filter.Append("(!(" + set.Key + "=*))");
                else
                    filter.Append("(" + set.Key + "=" + LdapFilter.Escape(set.Value, true) + ")");
            }
            filter.Append(")");

            var found = new List<Principal>();
            foreach (SearchResult result in LdapFilter.Search(QueryFilter.Context, filter.ToString(), 0, out DirectorySearcher searcher))
                found.Add(QueryFilter.CreateFound(QueryFilter.Context, result, searcher));
            return new PrincipalSearchResult<Principal>(found);
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable where T : Principal
    {
        private readonly List<T> _items;

        internal PrincipalSearchResult(List<T> items)
        {
            _items = items;
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            foreach (T item in _items) item.Dispose();
        }
    }

    internal static class LdapFilter
    {
        /// <summary>RFC 4515 escaping; with <paramref name="keepWildcards"/> a '*' stays a wildcard.</summary>
        internal static string Escape(string value, bool keepWildcards)
        {
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    case '*': sb.Append(keepWildcards ? "*" : "\\2a"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>The entries under the context's base DN matching the filter (at most <paramref name="limit"/>; 0 is no limit).</summary>
        internal static List<SearchResult> Search(PrincipalContext context, string filter, int limit, out DirectorySearcher searcher)
        {
            context.ThrowIfDisposed();
            // A new searcher each time: a DirectorySearcher caches its results, so a reused one would not see
            // a commit. Under Mono each searcher has its own connection, bound as the context's user, and the
            // entries of its results (SearchResult.GetDirectoryEntry()) ride on it: the caller keeps the
            // searcher as long as it needs them. It is never disposed (see PrincipalContext.Dispose).
            searcher = new DirectorySearcher(context.Root, filter);
            searcher.SearchScope = SearchScope.Subtree;
            searcher.SizeLimit = 0;
            var results = new List<SearchResult>();
            foreach (SearchResult result in searcher.FindAll())
            {
                results.Add(result);
                if (limit > 0 && results.Count >= limit) break;
            }
            return results;
        }
    }
}
