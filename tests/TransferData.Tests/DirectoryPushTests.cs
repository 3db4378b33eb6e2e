/*
 * This test pushes the SeedEmployees data to the seed.ldif accounts. It runs the push through
 * ErrorsLoggedByPass, which repeats a pass hit by Mono's connection-shutdown error. SyncTitle is
 * off for the run, so the employee's position must not reach the title attribute while the other
 * synced attributes are written. Afterwards every attribute is read back as the admin, and
 * Kareem's unsplittable name must appear in the log.
 */
using BLL.TransferData;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "push to the directory": TransferDataService.AddUserToActivDirectory -> AddUserToActivDirectory
    /// writes each payroll employee's data to the account with its employeeID, each attribute only when its
    /// Sync* setting is on, and links each account to its manager's.
    /// </summary>
    [Collection("databases")]
    public class DirectoryPushTests : IClassFixture<DirectoryFixture>
    {
        /// <summary>
        /// Accounts are found by employeeID, so an entry's cn is the seed name, not the full
        /// payroll name.
        /// </summary>
        private const string Sami = "cn=Sami Omar,dc=example,dc=local";
        private const string Lina = "cn=Lina Hassan,dc=example,dc=local";
        private readonly DatabaseFixture _fixture;
        private readonly DirectoryFixture _directory;

        public DirectoryPushTests(DatabaseFixture fixture, DirectoryFixture directory)
        {
            _fixture = fixture;
            _directory = directory;
        }

        [Fact]
        public void AddUserToActivDirectoryWritesEmployeesToTheirAccounts()
        {
            var databases = _fixture.NewDatabases();
            DirectoryFixture.SeedEmployees(databases);
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = null;
            // The title setting is restored when the pass ends, even if it throws.
            DirectoryFixture.WithSettings(() => errors = DirectoryFixture.ErrorsLoggedByPass(repository.AddUserToActivDirectory), ("SyncTitle", "false"));

            Assert.Equal(new[] { "Sami" }, _directory.Read(Sami, "givenName"));
            // The four-word name gives SOKhanA, and its last word, Ali, becomes sn.
            Assert.Equal(new[] { "SOKhanA" }, _directory.Read(Sami, "initials"));
            Assert.Equal(new[] { "Ali" }, _directory.Read(Sami, "sn"));
            Assert.Equal(new[] { "Sami Omar Khan Ali" }, _directory.Read(Sami, "displayName"));
            Assert.Equal(new[] { "Riyadh" }, _directory.Read(Sami, "physicalDeliveryOfficeName"));
            Assert.Equal(new[] { "0500000001" }, _directory.Read(Sami, "mobile"));
            Assert.Equal(new[] { "Finance" }, _directory.Read(Sami, "department"));
            Assert.Equal(new[] { "Staff" }, _directory.Read(Sami, "company"));
            // With SyncTitle false, the position Accountant is not written.
            Assert.Empty(_directory.Read(Sami, "title"));
            // Abd Allah Nasser Saleh gives ANSaleh.
            Assert.Equal(new[] { "ANSaleh" }, _directory.Read("cn=Abd Allah Nasser,dc=example,dc=local", "initials"));
            // manager holds Sami's full DN, taken from Lina's ManagerCode 1001.
            Assert.Equal(new[] { Sami }, _directory.Read(Lina, "manager"));
            // The two-word name Lina Hassan gives LH.
            Assert.Equal(new[] { "LH" }, _directory.Read(Lina, "initials"));
            // Kareem's one-word name can't be split: logged and skipped.
            Assert.Contains("ANother Way", errors);
        }
    }
}
