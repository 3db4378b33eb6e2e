using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "approvals": the ProcessTransferRequestApproval loop's RequstApproval() writes payroll's
    /// HR decisions on vacation, permission and overtime requests back to the portal.
    /// </summary>
    [Collection("databases")]
    public class ApprovalsTests
    {
        private readonly DatabaseFixture _fixture;

        public ApprovalsTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void RequstApprovalWritesPayrollDecisionsToThePortalRequests()
        {
            var databases = _fixture.NewDatabases();
            DateTime day = DateTime.Today.AddDays(5), decided = DateTime.Today.AddHours(9);
            using (var portal = databases.OpenDestination())
            {
                portal.Execute(@"INSERT INTO WF_VacationRequest (EmployeeId, VacationTypeId, FromDate, ToDate, MainType, UnitNumber, DepartmentApproval, HRApproval)
                    VALUES (7, 1, @day, @to, 0, 3, 1, 0), (8, 1, @day, @to, 0, 4, 1, 0)", new { day, to = day.AddDays(1) });
                portal.Execute(@"INSERT INTO WF_PermissionRequest (EmployeeId, PermissionsDate, TimeFrom, TimeTo, DepartmentApproval, HRApproval)
                    VALUES (7, @day, '08:30:00', '10:00:00', 1, 0)", new { day });
                portal.Execute("INSERT INTO WF_OverTimeRequest (OverTimeRequestId, EmployeeId, RequestDate, RecordAddDate, DepartmentApproval, HRApproval) VALUES (1, 7, @day, @day, 1, 0)", new { day });
            }
            using (var payroll = databases.OpenSource())
            {
                payroll.Execute(@"INSERT INTO VacationRequest (Serial, EmployeeCode, VacationCode, FromDate, ToDate, MainType, UnitNumber, Approved2, Approved2Date, Approved2Comment)
                    VALUES (11, 7, 1, @day, @to, 0, 3, 2, @decided, 'no')", new { day, to = day.AddDays(1), decided });
                payroll.Execute(@"INSERT INTO TimePermissions (MySerial, EmployeeCode, PermissionsDate, TimeFrom, TimeTo, Approved2, Approved2Date, Approved2Comment)
                    VALUES (1, 7, @day, '08:30', '10:00', 1, @decided, 'fine')", new { day, decided });
                payroll.Execute("INSERT INTO OverTimeRequests (Serial, EmployeeCode, RequestDate, Approved2, Approved2Date, Approved2Comment) VALUES (1, 7, @day, 1, @decided, 'paid')", new { day, decided });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() => repository.RequstApproval());

            Assert.Equal("", errors);
            using (var portal = databases.OpenDestination())
            {
                Assert.Equal(new[] { (7, 2, 2, "no"), (8, 0, 1, (string)null) },
                    portal.Query<(int, int, int, string)>("SELECT EmployeeId, HRApproval, DepartmentApproval, HRApprovalComment FROM WF_VacationRequest ORDER BY EmployeeId").ToArray());
                Assert.Equal((1, "fine", decided), portal.QuerySingle<(int, string, DateTime)>("SELECT HRApproval, HRApprovalComment, HRApprovalDate FROM WF_PermissionRequest"));
                Assert.Equal((1, "paid"), portal.QuerySingle<(int, string)>("SELECT HRApproval, HRApprovalComment FROM WF_OverTimeRequest"));
            }
        }
    }
}
