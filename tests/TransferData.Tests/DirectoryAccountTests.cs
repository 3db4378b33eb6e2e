/*
 * These tests create directory accounts through the repository against DirectoryFixture's slapd
 * directory. They then read the new entry's attributes back as the directory admin and try a bind
 * with the account's own password. The databases from the collection fixture only supply the
 * connection strings the repository's constructor needs.
 */
using BLL.TransferData;
using DAL.DestinationTransfer;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "create accounts": GenerateActivDirectory(emp) and GenerateActivDirectory() (public calls; the service
    /// has no loop for them) create an account named first name + surname through UserPrincipal.
    /// </summary>
    [Collection("databases")]
    public class DirectoryAccountTests : IClassFixture<DirectoryFixture>
    {
        private readonly DatabaseFixture _fixture;
        private readonly DirectoryFixture _directory;

        public DirectoryAccountTests(DatabaseFixture fixture, DirectoryFixture directory)
        {
            _fixture = fixture;
            _directory = directory;
        }

        [Fact]
        public void GenerateActivDirectoryCreatesTheEmployeesAccount()
        {
            var databases = _fixture.NewDatabases();
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // From "Huda Karim Saad" the account name is HudaSaad: first word plus last word, with
            // the middle word dropped.
            repository.GenerateActivDirectory(new Employee { EmployeeCode = 1010, Name = "Huda Karim Saad", EMail = "huda@example.local" });

            // The entry sits directly under dc=example,dc=local, with the account name as its cn.
            const string dn = "cn=HudaSaad,dc=example,dc=local";
            Assert.Equal(new[] { "HudaSaad" }, _directory.Read(dn, "sAMAccountName"));
            Assert.Equal(new[] { "Huda" }, _directory.Read(dn, "givenName"));
            Assert.Equal(new[] { "Saad" }, _directory.Read(dn, "sn"));
            Assert.Equal(new[] { "Huda Karim Saad" }, _directory.Read(dn, "displayName"));
            Assert.Equal(new[] { "huda@example.local" }, _directory.Read(dn, "mail"));
            // employeeID holds EmployeeCode as text.
            Assert.Equal(new[] { "1010" }, _directory.Read(dn, "employeeID"));
            // A successful bind shows the account was created with that password.
            Assert.True(_directory.CanBind(dn, "<DEFAULT_PASSWORD>"));
        }

        [Fact]
        public void GenerateActivDirectoryWithoutAnEmployeeCreatesTheSampleAccount()
        {
            var databases = _fixture.NewDatabases();
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            repository.GenerateActivDirectory();

            Assert.Equal(new[] { "Jane Example Doe" }, _directory.Read("cn=JaneDoe,dc=example,dc=local", "displayName"));
            // Called without an employee, the method creates the sample account with employeeID
            // "0".
            Assert.Equal(new[] { "0" }, _directory.Read("cn=JaneDoe,dc=example,dc=local", "employeeID"));
        }
    }
}
