/*
 * These tests run EmployeeTransfer with directory settings switched on. They seed payroll
 * employees 1001, 1002, 1003 and 1005, and portal SecurityUser rows. Settings are changed only for
 * the duration of each call through WithSettings, so other tests keep App.config's values. The
 * first test checks the user names linked in the portal and the mail and extension written back to
 * payroll. The second test gives a wrong LdapPassword and expects the failed directory read to be
 * logged, not thrown.
 */
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "pull from the directory": with WorkedByActiveDirectory on, the ProcessTransferEmployee loop's
    /// EmployeeTransfer() first links each account's user name to the portal user of its employeeID and, with
    /// IsSyncTwoWayWithActivDirectory on, writes the account's mail and ipPhone back to the payroll employee.
    /// </summary>
    [Collection("databases")]
    public class DirectoryPullTests : IClassFixture<DirectoryFixture>
    {
        private readonly DatabaseFixture _fixture;

        /// <summary>
        /// The directory argument is never stored. Asking for it makes xUnit start slapd before
        /// these tests run.
        /// </summary>
        public DirectoryPullTests(DatabaseFixture fixture, DirectoryFixture directory)
        {
            _fixture = fixture;
        }

        [Fact]
        public void EmployeeTransferLinksUserNamesAndWritesMailAndExtensionBack()
        {
            var databases = _fixture.NewDatabases();
            DirectoryFixture.SeedEmployees(databases);
            // 1004 has no payroll employee in SeedEmployees, and 1006 already holds lina.hassan.
            using (var destination = databases.OpenDestination())
                destination.Execute("INSERT INTO SecurityUser (EmployeeCode, UserName) VALUES (@EmployeeCode, @UserName)",
                    new[] { new { EmployeeCode = 1001, UserName = (string)null }, new { EmployeeCode = 1002, UserName = (string)null }, new { EmployeeCode = 1004, UserName = (string)null }, new { EmployeeCode = 1006, UserName = "lina.hassan" } });
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = null;
            // Errors are read inside WithSettings so that the changed settings are active during
            // the pass. The result leaves the lambda through the captured variable.
            DirectoryFixture.WithSettings(() => errors = DatabaseFixture.ErrorsLoggedDuring(repository.EmployeeTransfer),
                ("WorkedByActiveDirectory", "true"), ("IsSyncTwoWayWithActivDirectory", "true"));

            using (var destination = databases.OpenDestination())
            {
                var users = destination.Query<(int, string)>("SELECT EmployeeCode, UserName FROM SecurityUser WHERE EmployeeCode IN (1001, 1002, 1004, 1006) ORDER BY EmployeeCode");
                // lina.hassan already belongs to 1006; Kareem's account has employeeID "1OO4", not a number.
                Assert.Equal(new[] { (1001, "sami.omar"), (1002, null), (1004, null), (1006, "lina.hassan") }, users);
            }
            // The bad employeeID is logged, and the pass continues, as 1001's link shows.
            Assert.Contains("FormatException", errors);
            using (var source = databases.OpenSource())
            {
                Assert.Equal("sami.omar@example.local", source.QuerySingle<string>("SELECT EMail FROM Employees WHERE EmployeeCode = 1001"));
                Assert.Equal(2101, source.QuerySingle<int>("SELECT ExtensionNumber FROM EmployeesExtend WHERE EmployeeExtendCode = 1001"));
            }
        }

        [Fact]
        public void AWrongPasswordIsLogged()
        {
            var databases = _fixture.NewDatabases();
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = null;
            DirectoryFixture.WithSettings(() => errors = DatabaseFixture.ErrorsLoggedDuring(repository.EmployeeTransfer),
                ("WorkedByActiveDirectory", "true"), ("LdapPassword", "wrong"));

            // The log line names the method and a time, followed by the LDAP error text.
            Assert.Contains("In UpdateUserFromActivDirectory on Time", errors);
            Assert.Contains("Invalid Credentials", errors);
        }
    }
}
