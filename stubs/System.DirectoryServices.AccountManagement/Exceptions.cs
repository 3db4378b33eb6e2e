// Stand-in for System.DirectoryServices.AccountManagement's exceptions (Mono has no such assembly).
// MultipleMatchesException is what FindByIdentity throws when more than one entry has the identity;
// BLL.TransferData recognises it by its message text "Multiple principals contain a matching Identity".
namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalException : Exception
    {
        public PrincipalException(string message) : base(message) { }
        public PrincipalException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MultipleMatchesException : PrincipalException
    {
        public MultipleMatchesException() : base("Multiple principals contain a matching Identity.") { }
        public MultipleMatchesException(string message) : base(message) { }
    }
}
