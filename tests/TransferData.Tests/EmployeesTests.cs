/*
 * Drives the employee transfer against fresh payroll and portal databases, then checks the portal
 * tables it fills. Each test takes its own database pair from the shared fixture and seeds both
 * sides, through Seed or inline SQL. It then builds a TransferBasicDataRepositry over the two
 * connection strings and runs EmployeeTransfer one or more times inside ErrorsLoggedDuring before
 * querying the portal with Dapper. Repeated passes show that nothing is added twice, and later
 * payroll edits show that the portal follows them. The mail test points the portal's mail port at
 * SmtpReceiver, which records what the transfer sends.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "employees": the ProcessTransferEmployee loop's EmployeeTransfer() copies the payroll's
    /// employees into the portal, gives each new one a portal user, its location and the default
    /// tracks, and follows later changes (location, resignation, deletion).
    /// </summary>
    [Collection("databases")]
    public class EmployeesTests
    {
        /// <summary>
        /// Seed gives every employee this hiring date, and the first test dates the resignation six
        /// months after it.
        /// </summary>
        private static readonly DateTime Hired = new DateTime(1999, 1, 1); // on or before StartTransferDate's next day
        private readonly DatabaseFixture _fixture;

        public EmployeesTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// On the payroll side it writes two HR statuses (1 active, 2 inactive), section S1 and the
        /// given employees. On the portal side it writes locations 1 (main) and 2, default security
        /// group 5 and two default tracks. It returns the same Databases so the call can wrap
        /// NewDatabases. A tuple's Location may be null, and its Section may name a section that is
        /// never seeded.
        /// </summary>
        private static Databases Seed(Databases databases, params (int Code, string Name, string Section, int? Location, string Mail)[] employees)
        {
            using (var source = databases.OpenSource())
            {
                source.Execute("INSERT INTO HRStatus (HRStatusCode, HRActive) VALUES (1, 1), (2, 0)");
                source.Execute("INSERT INTO Sections (SectionCode, Name, MDT) VALUES ('S1', 'Sales', @now)", new { now = DateTime.Now });
                // Every employee reuses Name as Arabic_Name and is fixed at status 1, with active
                // flag, level and general type all 1. MDT is stamped with the insert time, as the
                // tests' later updates also do.
                foreach (var e in employees)
                    source.Execute("INSERT INTO Employees (EmployeeCode, Name, Arabic_Name, SectionCode, LocationCode, EMail, HiringDate, HRStatusCode, Active, LevelCode, GeneralTypeCode, MDT) " +
                                   "VALUES (@Code, @Name, @Name, @Section, @Location, @Mail, @Hired, 1, 1, 1, 1, @now)",
                        new { e.Code, e.Name, e.Section, e.Location, e.Mail, Hired, now = DateTime.Now });
            }
            using (var destination = databases.OpenDestination())
            {
                destination.Execute("INSERT INTO Location (LocationCode, Name, IsMain) VALUES (1, 'Head office', 1), (2, 'Branch', 0)");
                destination.Execute("INSERT INTO SecurityGroup (SecurityGroupCode, IsDefault) VALUES (5, 1)");
                // Every transferred employee is expected to get a WF_EmployeeTrack row for track 1
                // and a WF_OtherEmployeeTrack row for track 2 with OtherCode 1 (the vacation
                // code).
                destination.Execute("INSERT INTO WF_Track (TrackId, RequestTypeId, IsDefault) VALUES (1, 1, 1)");
                destination.Execute("INSERT INTO WF_Track (TrackId, RequestTypeId, VacationCode, IsDefault) VALUES (2, 2, 1, 1)");
            }
            return databases;
        }

        /// <summary>
        /// Two passes must leave exactly one row per employee. Then 101 moves to location 2, 102
        /// resigns and 103 leaves the payroll, and a third pass must follow all three changes. A
        /// fourth pass after 102 is reinstated must reactivate its user.
        /// </summary>
        [Fact]
        public void EmployeeTransferCreatesUsersOnceAndFollowsLaterChanges()
        {
            var databases = Seed(_fixture.NewDatabases(),
                (101, "Ann One", "S1", 1, "ann@example.local"),
                (102, "Bob Two", "S1", null, "bob@example.local"), // no location: the user gets the main one
                (103, "Cy Three", "S1", 1, "cy@example.local"),
                (104, "Dee Four", "S9", 1, "dee@example.local")); // section the payroll doesn't have: skipped
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // ErrorsLoggedDuring returns the text logged while the action runs. This test only
            // demands that no logged error mentions EmployeeMainTransfer, not an empty log.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.EmployeeTransfer();
                repository.EmployeeTransfer();
            });

            Assert.DoesNotContain("EmployeeMainTransfer", errors);
            using (var destination = databases.OpenDestination())
            {
                // Employee 104 is missing because section S9 was never seeded in the payroll.
                Assert.Equal(new[] { 101, 102, 103 }, destination.Query<int>("SELECT EmployeeCode FROM Employees ORDER BY EmployeeCode"));
                // Each user has one location row, and 102, with no payroll location, gets main
                // location 1.
                Assert.Equal(new[] { (101, 1), (102, 1), (103, 1) }, destination.Query<(int, int)>(
                    "SELECT u.EmployeeCode, l.LocationCode FROM SecurityUser u JOIN SecurityUserLocation l ON l.SecurityUserCode = u.SecurityUserCode ORDER BY u.EmployeeCode"));
                // WorkedByRandomPassword is not set to true here, unlike in the mail test, so the
                // new user's password is stored as this literal.
                Assert.Equal("ChangeMe1", destination.Query<string>("SELECT Password FROM SecurityUser WHERE EmployeeCode = 101").Single());
                // Counts of 3 rather than 6 show that the second pass added no track rows.
                Assert.Equal(3, destination.Query<int>("SELECT COUNT(*) FROM WF_EmployeeTrack WHERE TrackId = 1").Single());
                Assert.Equal(3, destination.Query<int>("SELECT COUNT(*) FROM WF_OtherEmployeeTrack WHERE TrackId = 2 AND OtherCode = 1").Single());
            }

            using (var source = databases.OpenSource())
            {
                // 101 moves to location 2, 102 resigns with inactive status 2, and 103 is removed
                // from the payroll.
                source.Execute("UPDATE Employees SET LocationCode = 2, MDT = @now WHERE EmployeeCode = 101", new { now = DateTime.Now });
                source.Execute("UPDATE Employees SET HRStatusCode = 2, ResignationDate = @resigned, MDT = @now WHERE EmployeeCode = 102", new { resigned = Hired.AddMonths(6), now = DateTime.Now });
                source.Execute("DELETE FROM Employees WHERE EmployeeCode = 103");
            }
            errors = DatabaseFixture.ErrorsLoggedDuring(repository.EmployeeTransfer);

            Assert.DoesNotContain("EmployeeMainTransfer", errors);
            using (var destination = databases.OpenDestination())
            {
                // 102 keeps its user and its location 1, but the user becomes inactive; 101's
                // location row becomes 2; 103 has no user with a location left.
                Assert.Equal(new[] { (101, 2, true), (102, 1, false) }, destination.Query<(int, int, bool)>(
                    "SELECT u.EmployeeCode, l.LocationCode, u.IsActive FROM SecurityUser u JOIN SecurityUserLocation l ON l.SecurityUserCode = u.SecurityUserCode ORDER BY u.EmployeeCode"));
                // In the portal's Employees, 102 keeps a null location, read as 0 through IFNULL,
                // and takes status 2; 103's row is gone.
                Assert.Equal(new[] { (101, 2, 1), (102, 0, 2) }, destination.Query<(int, int, int)>("SELECT EmployeeCode, IFNULL(LocationCode, 0), HRStatusCode FROM Employees ORDER BY EmployeeCode"));
                // Removing 103 from the payroll also removes its rows from both track tables.
                Assert.Equal(0, destination.Query<int>("SELECT COUNT(*) FROM WF_EmployeeTrack WHERE EmployeeId = 103").Single());
                Assert.Equal(0, destination.Query<int>("SELECT COUNT(*) FROM WF_OtherEmployeeTrack WHERE EmployeeId = 103").Single());
            }

            // Setting 102 back to active status 1 must turn IsActive back to true on the next
            // pass.
            using (var source = databases.OpenSource())
                source.Execute("UPDATE Employees SET HRStatusCode = 1, MDT = @now WHERE EmployeeCode = 102", new { now = DateTime.Now });
            repository.EmployeeTransfer();

            using (var destination = databases.OpenDestination())
                Assert.True(destination.Query<bool>("SELECT IsActive FROM SecurityUser WHERE EmployeeCode = 102").Single());
        }

        /// <summary>
        /// Section S1 is placed under department D1 of division 7, with 101 as section manager and
        /// 102 as division manager. Two passes must give 101 one section access row and 102 one
        /// authority row.
        /// </summary>
        [Fact]
        public void SectionAndDivisionManagersGetTheirUsersAccessOnce()
        {
            var databases = Seed(_fixture.NewDatabases(), (101, "Ann One", "S1", 1, "ann@example.local"), (102, "Bob Two", "S1", 1, "bob@example.local"));
            using (var source = databases.OpenSource())
            {
                // MandatoryLocation 2 reappears as the LocationCode of 101's section access row,
                // even though 101's own location is 1.
                source.Execute("INSERT INTO Divisions (DivisionCode, Name, MandatoryLocation, ManagerCode, MDT) VALUES ('7', 'Retail', 2, 102, @now)", new { now = DateTime.Now });
                source.Execute("INSERT INTO Departments (DepartmentCode, Name, DivisionCode, MDT) VALUES ('D1', 'Stores', '7', @now)", new { now = DateTime.Now });
                source.Execute("UPDATE Sections SET DepartmentCode = 'D1', ManagerCode = 101");
            }
            // Division code '7' matches this authority serial, and the division manager 102 is
            // expected to receive authority code 70.
            using (var destination = databases.OpenDestination())
                destination.Execute("INSERT INTO AC_Authority (AuthoritySerial, AuthorityCode) VALUES (7, 70)");
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.EmployeeTransfer();
                repository.EmployeeTransfer();
            });

            // Only errors from the user-access step are ruled out here, not every logged error.
            Assert.DoesNotContain("In User", errors);
            using (var destination = databases.OpenDestination())
            {
                // A single row each after two passes shows that the accesses are not added twice.
                Assert.Equal(new[] { (101, "S1", 2) }, destination.Query<(int, string, int)>(
                    "SELECT u.EmployeeCode, s.SectionCode, s.LocationCode FROM SecurityUserSection s JOIN SecurityUser u ON u.SecurityUserCode = s.SecurityUserCode"));
                Assert.Equal(new[] { (102, 70) }, destination.Query<(int, int)>(
                    "SELECT u.EmployeeCode, a.AuthorityCode FROM SecurityUserAuthority a JOIN SecurityUser u ON u.SecurityUserCode = a.SecurityUserCode"));
            }
        }

        /// <summary>
        /// With WorkedByRandomPassword true and MailPort set to the receiver's port, each new user
        /// gets a random password, which is mailed through template 496 and stored encrypted. A
        /// failed mail is logged but the user stays, and RandomPasswordStatus records the two
        /// outcomes differently.
        /// </summary>
        [Fact]
        public void RandomPasswordIsMailedAndTheOutcomeRecorded()
        {
            var databases = Seed(_fixture.NewDatabases(),
                (101, "Ann One", "S1", 1, "ann@example.local"),
                (102, "Bob Two", "S1", 1, null)); // no mail address: the mail fails, the user stays
            using (var smtp = new SmtpReceiver())
            {
                using (var destination = databases.OpenDestination())
                {
                    // Dapper runs the UPDATE once per element of the array, so both config keys
                    // are set.
                    destination.Execute("UPDATE ConfigParameter SET ConfigValue = @value WHERE ConfigKey = @key",
                        new[] { new { key = "WorkedByRandomPassword", value = "true" }, new { key = "MailPort", value = smtp.Port.ToString() } });
                    // Template 496 is the one the transfer fills in: its @Model placeholders
                    // become the name, the user name and the password. The brackets let the test
                    // cut the password out of the mail.
                    destination.Execute("INSERT INTO EmailTemplate (EmailTemplateCode, Subject, Body) VALUES (496, 'Your portal account', 'Dear @Model.Name, user @Model.UserName, password [@Model.Password].')");
                }
                var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

                string errors = DatabaseFixture.ErrorsLoggedDuring(repository.EmployeeTransfer);

                // 102's mail, which has no address, must log an error from SendMail, yet no error
                // from the main employee routine.
                Assert.Contains("In SendMail", errors);
                Assert.DoesNotContain("EmployeeMainTransfer", errors);
                string mail = smtp.Received;
                // The receiver keeps every line the client sends, so the envelope recipient and
                // the body text can both be searched.
                Assert.Contains("RCPT TO:<ann@example.local>", mail);
                // User name 101 shows that the user name is the employee code.
                Assert.Contains("Dear Ann One, user 101, password [", mail);
                // "password [" is 10 characters long, so this takes the 6 characters after it; the
                // test assumes a six-character password.
                string password = mail.Substring(mail.IndexOf("password [") + 10, 6);
                using (var destination = databases.OpenDestination())
                {
                    // Status 2 marks the user whose mail went out, and 1 the user whose mail
                    // failed.
                    Assert.Equal(new[] { (101, 2), (102, 1) }, destination.Query<(int, int)>("SELECT EmployeeCode, RandomPasswordStatus FROM SecurityUser ORDER BY EmployeeCode"));
                    string stored = destination.Query<string>("SELECT Password FROM SecurityUser WHERE EmployeeCode = 101").Single();
                    // The stored value is not the mailed password itself, but it decrypts back to
                    // it with Effortless.Net.Encryption's Strings.Decrypt at a 128-bit key size.
                    Assert.NotEqual(password, stored);
                    Assert.Equal(password, Effortless.Net.Encryption.Strings.Decrypt(stored, "PASSWORD_HASH_PLACEHOLDER", "SALT_KEY_PLACEHOLDER", "VI_KEY_PLACEHOLDER", Effortless.Net.Encryption.Bytes.KeySize.Size128, 1000));
                }
            }
        }

        /// <summary>
        /// Seeds one row in each employee side table, plus the foundation and establishment that
        /// the labour office row refers to. A single pass must copy them all.
        /// </summary>
        [Fact]
        public void EmployeeTransferCopiesTheEmployeeSideTables()
        {
            var databases = Seed(_fixture.NewDatabases(), (101, "Ann One", "S1", 1, "ann@example.local"));
            using (var source = databases.OpenSource())
            {
                var now = DateTime.Now;
                source.Execute("INSERT INTO EmployeesData (EmployeeCode, AgeText, MDT) VALUES (101, '27 years', @now)", new { now });
                // EmployeesExtend is keyed by EmployeeExtendCode, which here equals employee code
                // 101.
                source.Execute("INSERT INTO EmployeesExtend (EmployeeExtendCode, ManagerCode, MDT) VALUES (101, 7, @now)", new { now });
                source.Execute("INSERT INTO EmployeeEducationData (EmployeeCode, EducationDescription, MDT) VALUES (101, 'BSc', @now)", new { now });
                source.Execute("INSERT INTO Foundations (FoundationCode, Name, MDT) VALUES (1, 'Holding', @now)", new { now });
                // Establishment 3 belongs to foundation 1 and is named by the labour office row,
                // so the whole chain of references exists.
                source.Execute("INSERT INTO Establishments (EstablishmentCode, Name, FoundationCode, MDT) VALUES (3, 'Plant', 1, @now)", new { now });
                source.Execute("INSERT INTO EmployeeLaborOffice (EmployeeCode, LaborOfficeNumber, EstablishmentCode, MDT) VALUES (101, 'L-55', 3, @now)", new { now });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(repository.EmployeeTransfer);

            // Unlike the other tests, this one demands a completely empty error log.
            Assert.Equal("", errors);
            using (var destination = databases.OpenDestination())
            {
                Assert.Equal("27 years", destination.Query<string>("SELECT AgeText FROM EmployeesData WHERE EmployeeCode = 101").Single());
                Assert.Equal(7, destination.Query<int>("SELECT ManagerCode FROM EmployeesExtend WHERE EmployeeExtendCode = 101").Single());
                Assert.Equal("BSc", destination.Query<string>("SELECT EducationDescription FROM EmployeeEducationData WHERE EmployeeCode = 101").Single());
                Assert.Equal("Holding", destination.Query<string>("SELECT Name FROM Foundations WHERE FoundationCode = 1").Single());
                Assert.Equal("Plant", destination.Query<string>("SELECT Name FROM Establishments WHERE EstablishmentCode = 3").Single());
                Assert.Equal("L-55", destination.Query<string>("SELECT LaborOfficeNumber FROM EmployeeLaborOffice WHERE EmployeeCode = 101").Single());
            }
        }

        /// <summary>
        /// A mail server on a free loopback port that accepts every mail and keeps the dialogue's
        /// client side.
        /// </summary>
        private sealed class SmtpReceiver : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back after Start.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// The accept task writes this and the test thread reads it, so both sides lock it.
            /// </summary>
            private readonly StringBuilder _received = new StringBuilder();

            public SmtpReceiver()
            {
                _listener.Start();
                // Clients are served one at a time on a background task, and each connection is
                // closed before the next one is accepted.
                Task.Run(() =>
                {
                    // Stopping the listener makes AcceptTcpClient throw, which ends the loop; the
                    // exception is swallowed.
                    try
                    {
                        // AutoFlush sends each reply at once, and the CRLF line ending is what
                        // SMTP uses.
                        while (true)
                            using (var client = _listener.AcceptTcpClient())
                                Serve(new StreamReader(client.GetStream()), new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" });
                    }
                    catch (Exception) { } // stopped
                });
            }

            public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

            /// <summary>
            /// The text is copied under the lock, so a read never sees a half-appended line.
            /// </summary>
            public string Received { get { lock (_received) return _received.ToString(); } }

            /// <summary>
            /// Greets with 220 and records every client line. DATA gets 354, and body lines get no
            /// reply until a lone '.', which gets 250. QUIT gets 221 and ends the session, and any
            /// other command gets 250. It also returns when the client closes the stream.
            /// </summary>
            private void Serve(StreamReader reader, StreamWriter writer)
            {
                writer.WriteLine("220 ready");
                // True between DATA and the closing '.', while lines are body text.
                bool data = false;
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    lock (_received) _received.AppendLine(line);
                    if (data) { if (line == ".") { data = false; writer.WriteLine("250 queued"); } }
                    else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); return; }
                    else writer.WriteLine("250 ok");
                }
            }

            /// <summary>
            /// Stopping the listener also ends the accept task through the swallowed exception.
            /// </summary>
            public void Dispose() => _listener.Stop();
        }
    }
}
