using System;
using System.Configuration;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Dapper;

namespace TransferData.Tests
{
    /// <summary>
    /// Debian's slapd standing in for the domain (stubs/ldap/start-slapd.sh), on the port that App.config's
    /// DomainName names, with a fresh directory holding seed.ldif's entries; stopped after the test class.
    /// </summary>
    public sealed class DirectoryFixture : IDisposable
    {
        private const string Url = "LDAP://127.0.0.1:3389/";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "transferdata-ldap-" + Guid.NewGuid().ToString("N"));

        public DirectoryFixture()
        {
            Run("bash", Quote(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldap", "start-slapd.sh")) + " " + Quote(_folder));
        }

        /// <summary>The values of an entry's attribute, read as the directory's admin.</summary>
        public string[] Read(string dn, string attribute)
        {
            SearchResult entry = Search(dn, "cn=admin,dc=example,dc=local", "admin", attribute);
            return entry.Properties.Contains(attribute) ? entry.Properties[attribute].Cast<object>().Select(v => v.ToString()).ToArray() : new string[0];
        }

        /// <summary>Whether a simple bind as dn with the password succeeds.</summary>
        public bool CanBind(string dn, string password)
        {
            try { return Search(dn, dn, password, "cn") != null; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Reads through Mono's System.DirectoryServices, in the test process: no ldapsearch child processes while Mono's
        /// LDAP connections close (see ErrorsLoggedByPass). Nothing here is disposed, as in the AccountManagement stand-in.
        /// </summary>
        private static SearchResult Search(string dn, string user, string password, string attribute)
        {
            var entry = new DirectoryEntry(Url + dn, user, password, AuthenticationTypes.None);
            return new DirectorySearcher(entry, "(objectClass=*)", new[] { attribute }, SearchScope.Base).FindOne();
        }

        /// <summary>
        /// Payroll employees for seed.ldif's accounts, changed today: Sami Omar (1001) manages Lina Hassan (1002) and
        /// Abd Allah Nasser (1003); Kareem (1005) has a one-word name and no account.
        /// </summary>
        public static void SeedEmployees(Databases databases)
        {
            using (var source = databases.OpenSource())
            {
                source.Execute("INSERT INTO Location (LocationCode, Name) VALUES (1, 'Riyadh')");
                source.Execute("INSERT INTO Departments (DepartmentCode, Name) VALUES ('D1', 'Finance')");
                source.Execute("INSERT INTO Positions (PositionCode, Name) VALUES ('P1', 'Accountant')");
                source.Execute("INSERT INTO GeneralTypes (GeneralTypeCode, Name) VALUES (1, 'Staff')");
                source.Execute("INSERT INTO Employees (EmployeeCode, Name, Mobile, EMail, LocationCode, DepartmentCode, PositionCode, GeneralTypeCode, MDT) VALUES (@Code, @Name, @Mobile, @EMail, 1, 'D1', 'P1', 1, @MDT)",
                    new[]
                    {
                        new { Code = 1001, Name = "Sami Omar Khan Ali", Mobile = "0500000001", EMail = "sami@payroll.local", MDT = DateTime.Now },
                        new { Code = 1002, Name = "Lina Hassan", Mobile = "0500000002", EMail = "lina@payroll.local", MDT = DateTime.Now },
                        new { Code = 1003, Name = "Abd Allah Nasser Saleh", Mobile = "0500000003", EMail = "abdallah@payroll.local", MDT = DateTime.Now },
                        new { Code = 1005, Name = "Kareem", Mobile = "0500000005", EMail = "", MDT = DateTime.Now }
                    });
                source.Execute("INSERT INTO EmployeesExtend (EmployeeExtendCode, ManagerCode) VALUES (@Code, @ManagerCode)",
                    new[] { new { Code = 1001, ManagerCode = (int?)null }, new { Code = 1002, ManagerCode = (int?)1001 }, new { Code = 1003, ManagerCode = (int?)1001 }, new { Code = 1005, ManagerCode = (int?)null } });
            }
        }

        /// <summary>
        /// What a directory pass logged to Error\. Under Mono 6.8, closing a DirectoryEntry's connection now and then finds
        /// the connection's reader thread already gone (NullReferenceException in Novell's Connection.shutdown, about one
        /// close in fifty); the employee it hits keeps the rest of its attributes for the next pass, as in the service. So a
        /// pass hit by it is run again (up to five passes).
        /// </summary>
        public static string ErrorsLoggedByPass(Action pass)
        {
            string errors = DatabaseFixture.ErrorsLoggedDuring(pass);
            for (int i = 1; i < 5 && errors.Contains("Novell.Directory.Ldap.Connection.shutdown"); i++)
                errors = DatabaseFixture.ErrorsLoggedDuring(pass);
            return errors;
        }

        /// <summary>
        /// Runs the action with app settings changed, then puts them back. ConfigurationManager.AppSettings is made
        /// afresh from the loaded configuration at each read, so the change goes there (Mono's ClientConfigurationSystem).
        /// </summary>
        public static void WithSettings(Action action, params (string Key, string Value)[] settings)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var configuration = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(system);
            KeyValueConfigurationCollection appSettings = configuration.AppSettings.Settings;
            var old = settings.Select(s => (s.Key, Value: appSettings[s.Key].Value)).ToList();
            try
            {
                foreach (var s in settings) appSettings[s.Key].Value = s.Value;
                action();
            }
            finally
            {
                foreach (var s in old) appSettings[s.Key].Value = s.Value;
            }
        }

        private static string Quote(string text) => "\"" + text + "\"";

        private static void Run(string program, string arguments)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException(program + " " + arguments + ": " + error);
            }
        }

        public void Dispose()
        {
            string pid = File.ReadAllText(Path.Combine(_folder, "slapd.pid")).Trim();
            Run("kill", pid);
            for (int i = 0; i < 50 && Directory.Exists("/proc/" + pid); i++) Thread.Sleep(100);
            Directory.Delete(_folder, true);
        }
    }
}
