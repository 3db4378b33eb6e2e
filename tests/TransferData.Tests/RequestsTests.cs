/*
 * Covers RequstPost() moving department-approved portal requests into payroll and marking them
 * synced. The first test seeds a signed vacation, a permission, a loan, a social-care master
 * request and an overtime request, then runs two passes and expects one payroll row for each. The
 * second test shows that one failing vacation does not stop another. The third covers
 * back-to-work, assignment and new-hire requests. Each test starts from fresh fixture databases
 * and seeds them through small helpers.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "requests": the ProcessTransferRequestPost loop's RequstPost() moves the portal's
    /// department-approved requests into payroll.
    /// </summary>
    [Collection("databases")]
    public class RequestsTests
    {
        private readonly DatabaseFixture _fixture;

        public RequestsTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Three days back; each request's PYear and Period are taken from this date.
        /// </summary>
        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        /// <summary>
        /// A portal user (code 1, employee 7) and employee 7 in the portal.
        /// </summary>
        private static void SeedPortalUser(Databases databases)
        {
            using (var portal = databases.OpenDestination())
            {
                // The Name 'Ali' is what VacationRequest's Approved1UserFullName is expected to
                // carry, and the UserName 'ali' is expected on signatures and on the copied
                // CreatedByUserName.
                portal.Execute("INSERT INTO SecurityUser (EmployeeCode, UserName, Name, Arabic_Name) VALUES (7, 'ali', 'Ali', 'Ali A')");
                portal.Execute("INSERT INTO Employees (EmployeeCode, LevelCode) VALUES (7, 1)");
            }
        }

        /// <summary>
        /// Adds a department-approved vacation for employee 7 with an approved step-1 signature.
        /// unitNumber sets UnitNumber and spaces the dates ten days apart, so unit 1 covers Day+10
        /// to Day+11 and unit 2 covers Day+20 to Day+21.
        /// </summary>
        private static void SeedVacation(Databases databases, int unitNumber)
        {
            using (var portal = databases.OpenDestination())
            {
                // SCOPE_IDENTITY() returns the id generated in this same batch, so the signature
                // inserted below links to this request.
                long id = portal.QuerySingle<long>(@"INSERT INTO WF_VacationRequest (EmployeeId, VacationTypeId, FromDate, ToDate, DaysCount, EffectDaysCount, Comment, AddBy, AddDate, DepartmentApproval, HRApproval, MainType, UnitNumber, ShowVacationTime, PYear, Period)
                    VALUES (7, 1, @From, @To, 2, 2, 'trip', 1, @Added, 1, 0, 0, @Unit, 0, @Year, @Period); SELECT CAST(SCOPE_IDENTITY() AS BIGINT)",
                    new { From = Day.AddDays(unitNumber * 10), To = Day.AddDays(unitNumber * 10 + 1), Added = DateTime.Now, Unit = (double)unitNumber, Year = Day.Year, Period = Day.Month });
                portal.Execute("INSERT INTO WF_VacationRequestSignature (VacationRequestId, StepNumber, UserId, Approved, SignatureDate, SignatureComment) VALUES (@id, 1, 1, 1, @Day, 'ok')", new { id, Day });
            }
        }

        [Fact]
        public void RequstPostMovesApprovedPortalRequestsIntoPayrollOnce()
        {
            var databases = _fixture.NewDatabases();
            SeedPortalUser(databases);
            SeedVacation(databases, 1);
            using (var portal = databases.OpenDestination())
            {
                // A 90-minute permission; payroll's TimePermissions is expected to hold the times
                // trimmed to '08:30' and '10:00'.
                portal.Execute(@"INSERT INTO WF_PermissionRequest (EmployeeId, AddDate, DepartmentApproval, HRApproval, MainType, Reason, PermissionsDate, TimeFrom, TimeTo, TotalMinutes, PYear, Period)
                    VALUES (7, @Day, 1, 0, 0, 'doctor', @Day, '08:30:00', '10:00:00', 90, @Year, @Period)", new { Day, Year = Day.Year, Period = Day.Month });
                portal.Execute("INSERT INTO WF_LoanType (LoanTypeCode) VALUES (1)");
                // Loan 4 of 1200 is expected in LoansRequests with InstallmentTypeCode 1 and
                // WebLinkSerial 4.
                portal.Execute(@"INSERT INTO WF_LoanRequest (LoanRequestId, EmployeeId, DepartmentApproval, RequestDate, RecordAddDate, RequestReason, LoanAmount, NumberOfInstallments, IsSplitLoan, LoanTypeCode, LoanBandCode)
                    VALUES (4, 7, 1, @Day, @Day, 'car', 1200, 12, 0, 1, 30)", new { Day });
                // A two-day overtime request of 120 minutes, expected as one OverTimeRequests row
                // per day, each of 120 minutes.
                portal.Execute(@"INSERT INTO WF_OverTimeRequest (OverTimeRequestId, EmployeeId, DepartmentApproval, RecordAddDate, RequestDate, RequestDateTo, MinutesCount, TimeFrom, TimeTo, OvertimeTypeCode)
                    VALUES (5, 7, 1, @Day, @Day, @To, 120, '17:00:00', '19:00:00', 1)", new { Day, To = Day.AddDays(1) });
                portal.Execute(@"INSERT INTO WF_MasterRequests (MasterRequestCode, EmployeeCode, RequestDate, DepartmentApproval, IsSynced, RequestTypeCode) VALUES (6, 7, @Day, 1, 0, 65)", new { Day });
                portal.Execute("INSERT INTO WF_SocialCareTypes (SocialCareTypeCode, BandCode, CalculateNumber, EmployeePercentage) VALUES (2, 40, 1, 25)");
                // The care cost of 1000 and the type's EmployeePercentage of 25 give the expected
                // loan: 1000 × 25 / 100 = 250. It is expected with InstallmentTypeCode 2 and with
                // WebLinkSerial 6 taken from master request 6.
                portal.Execute("INSERT INTO WF_SocialCareRequest (MasterRequestCode, SocialCareTypeCode, Cost, LoanInstallments, Notes) VALUES (6, 2, 1000, 4, 'school')");
                // Expected to be copied into payroll's WF_OvertimeType with its name and factor
                // unchanged.
                portal.Execute("INSERT INTO WF_OvertimeType (OvertimeTypeCode, Name, Arabic_Name, Factor) VALUES (1, 'Normal', 'N', 1.5)");
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.RequstPost();
                repository.RequstPost();
            });

            // This check is strict, so any logged error fails the test.
            Assert.Equal("", errors);
            using (var payroll = databases.OpenSource())
            {
                // WebLinkSerial 1.0 is the portal vacation's generated id.
                Assert.Equal(new[] { (7, 1, "trip", "Ali", 1.0) },
                    payroll.Query<(int, int, string, string, double)>("SELECT EmployeeCode, VacationCode, Comment, Approved1UserFullName, WebLinkSerial FROM VacationRequest").ToArray());
                Assert.Equal(new[] { (1, "ali", "ok") },
                    payroll.Query<(int, string, string)>("SELECT LinkSerial, UserName, SignComment FROM VacationsRequestsSignatures").ToArray());
                Assert.Equal(new[] { (7, "08:30", "10:00", 1) },
                    payroll.Query<(int, string, string, int)>("SELECT EmployeeCode, TimeFrom, TimeTo, WebLinkSerial FROM TimePermissions").ToArray());
                // Ordered by Serial, so the social-care loan of 250 comes before the plain loan of
                // 1200.
                Assert.Equal(new[] { (250.0, 2, 6), (1200.0, 1, 4) },
                    payroll.Query<(double, int, int)>("SELECT LoanAmount, InstallmentTypeCode, WebLinkSerial FROM LoansRequests ORDER BY Serial").ToArray());
                Assert.Equal(new[] { (Day, 120.0), (Day.AddDays(1), 120.0) },
                    payroll.Query<(DateTime, double)>("SELECT RequestDate, MinutesCount FROM OverTimeRequests ORDER BY RequestDate").ToArray());
                Assert.Equal(new[] { ("Normal", 1.5) }, payroll.Query<(string, double)>("SELECT Name, Factor FROM WF_OvertimeType").ToArray());
            }
            using (var portal = databases.OpenDestination())
            {
                // After posting, both the vacation and the master request are flagged as synced.
                Assert.True(portal.QuerySingle<bool>("SELECT IsSynced FROM WF_VacationRequest"));
                Assert.True(portal.QuerySingle<bool>("SELECT IsSynced FROM WF_MasterRequests"));
            }
        }

        /// <summary>
        /// A vacation request whose unit has no signature is logged and left out; the other
        /// requests of the batch go through.
        /// </summary>
        [Fact]
        public void UnsignedVacationIsLoggedWhileTheOthersGoThrough()
        {
            var databases = _fixture.NewDatabases();
            SeedPortalUser(databases);
            SeedVacation(databases, 1);
            SeedVacation(databases, 2);
            using (var portal = databases.OpenDestination())
                portal.Execute("DELETE FROM WF_VacationRequestSignature WHERE VacationRequestId = 1");
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            // This test runs a single pass.
            string errors = DatabaseFixture.ErrorsLoggedDuring(() => repository.RequstPost());

            // The logged error names RequestVacationPostList, while unit 2 is still posted.
            Assert.Contains("In RequestVacationPostList", errors);
            using (var payroll = databases.OpenSource())
                Assert.Equal(new[] { 2.0 }, payroll.Query<double>("SELECT UnitNumber FROM VacationRequest").ToArray());
        }

        /// <summary>
        /// Back-to-work, assignment and new-hire posts commit through a TransactionScope.
        /// </summary>
        [Fact]
        public void RequstPostPostsBackToWorkAssignmentAndNewHireOnce()
        {
            var databases = _fixture.NewDatabases();
            SeedPortalUser(databases);
            using (var portal = databases.OpenDestination())
            {
                // Master request 8 is the back-to-work request and 9 is the assignment; both are
                // expected to be marked synced at the end.
                portal.Execute(@"INSERT INTO WF_MasterRequests (MasterRequestCode, EmployeeCode, RequestDate, DepartmentApproval, IsSynced, RequestTypeCode) VALUES (8, 7, @Day, 1, 0, 49)", new { Day });
                portal.Execute("INSERT INTO WF_BackToWorkRequest (MasterRequestCode, BackToWorkDate, Notes, CreationDate) VALUES (8, @Day, 'back', @Day)", new { Day });
                portal.Execute(@"INSERT INTO WF_MasterRequests (MasterRequestCode, EmployeeCode, RequestDate, DepartmentApproval, IsSynced, RequestTypeCode) VALUES (9, 7, @Day, 1, 0, 59)", new { Day });
                portal.Execute(@"INSERT INTO WF_AssignmentRequests (MasterRequestCode, ContractStartDate, ContractEndDate, SubContractCode, CurrencyCode, BandCode, Amount, Notes)
                    VALUES (9, @Day, @End, 1, 1, 50, 300, 'site')", new { Day, End = Day.AddMonths(6) });
                portal.Execute(@"INSERT INTO WF_NewHireRequest (NewHireRequestCode, TrackCode, DepartmentApproval, CreatedBy, CreationDate, MainType, EmployeeCode, Name, NationalityCode, MaritalCode, GenderCode, LocationCode, LevelCode, SecurityLevel, CurrencyCode, VacationCalcCode, ContractCode, GeneralTypeCode, HRStatusCode)
                    VALUES (3, 1, 1, 1, @Day, 0, 77, 'Omar', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1)", new { Day });
                portal.Execute("INSERT INTO WF_SalaryDetail (NewHireRequestCode, BandCode, Amount) VALUES (3, 1, 5000)");
            }
            using (var payroll = databases.OpenSource())
            {
                // Employee 7 starts with HRStatusCode 2, which the back-to-work post is expected
                // to change to 1, recording the change from 2 to 1 in ChangeHRStatus.
                payroll.Execute("INSERT INTO Employees (EmployeeCode, HRStatusCode) VALUES (7, 2)");
                // This extend row is keyed by the employee code, and its LastStartDate is expected
                // to take the back-to-work date.
                payroll.Execute("INSERT INTO EmployeesExtend (EmployeeExtendCode, TempResignationDateUse) VALUES (7, 1)");
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.RequstPost();
                repository.RequstPost();
            });

            Assert.Equal("", errors);
            using (var payroll = databases.OpenSource())
            {
                // Expects HRStatusCode 1 and a LastStartDate equal to the BackToWorkDate, Day.
                Assert.Equal((1, Day), payroll.QuerySingle<(int, DateTime)>("SELECT e.HRStatusCode, x.LastStartDate FROM Employees e JOIN EmployeesExtend x ON x.EmployeeExtendCode = e.EmployeeCode"));
                // ResignationRequestNumber 8 is the back-to-work master request's code.
                Assert.Equal(new[] { (2, 1, 8) }, payroll.Query<(int, int, int)>("SELECT OldStatus, NewStatus, ResignationRequestNumber FROM ChangeHRStatus").ToArray());
                // Band 50 comes from the assignment, and its Notes 'site' become the
                // AssignmentTitle.
                Assert.Equal(new[] { (50, "site") }, payroll.Query<(int, string)>("SELECT BandCode, AssignmentTitle FROM EmployeesSubContracts").ToArray());
                // The new hire is copied with its own employee code 77, and CreatedByUserName
                // resolves to 'ali'.
                Assert.Equal(new[] { (77, "ali") }, payroll.Query<(int, string)>("SELECT EmployeeCode, CreatedByUserName FROM WF_NewHireRequest").ToArray());
                // The new hire's salary line of 5000 is copied too.
                Assert.Equal(new[] { 5000.0 }, payroll.Query<double>("SELECT Amount FROM WF_SalaryDetail").ToArray());
            }
            using (var portal = databases.OpenDestination())
                Assert.Equal(new[] { true, true }, portal.Query<bool>("SELECT IsSynced FROM WF_MasterRequests").ToArray());
        }
    }
}
