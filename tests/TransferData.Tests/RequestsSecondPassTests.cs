/*
 * Checks that RequstPostSecond() copies a resignation, together with its signature, and a punch
 * correction into payroll, and that two passes still leave one row each. With WFStopSalary set to
 * '1', the resignation also turns on StopSalary for employee 7, who starts at 0 in payroll.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "requests, second pass": the ProcessTransferRequestPostSecond loop's RequstPostSecond()
    /// moves the other approved portal requests into payroll.
    /// </summary>
    [Collection("databases")]
    public class RequestsSecondPassTests
    {
        private readonly DatabaseFixture _fixture;

        public RequestsSecondPassTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        [Fact]
        public void RequstPostSecondPostsResignationsWithSignaturesAndPunchCorrectionsOnce()
        {
            var databases = _fixture.NewDatabases();
            using (var portal = databases.OpenDestination())
            {
                portal.Execute("INSERT INTO SecurityUser (EmployeeCode, UserName, Name) VALUES (7, 'ali', 'Ali')");
                portal.Execute("UPDATE ConfigParameter SET ConfigValue = '1' WHERE ConfigKey = 'WFStopSalary'");
                portal.Execute(@"INSERT INTO WF_ResignationRequest (ResignationRequestCode, EmployeeCode, ResignationDate, Comment, ResignationCode, TrackCode, DepartmentApproval, CreatedBy, CreationDate, MainType)
                    VALUES (5, 7, @Day, 'moving', 1, 1, 1, 1, @Day, 0)", new { Day });
                // A signature for resignation 5 by user 1, expected in
                // ResignationRequestsSignatures with LinkSerial 5 and the user name 'ali'.
                portal.Execute("INSERT INTO WF_ResignationRequestSignature (ResignationRequestCode, StepNumber, UserCode, Approved, SignatureDate, SignatureComment) VALUES (5, 1, 1, 1, @Day, 'agreed')", new { Day });
                // A clock-in correction at 08:05 for employee 7, expected in payroll's
                // TimeCheckInOutPureData.
                portal.Execute(@"INSERT INTO WF_FingerPrintRequest (FingerPrintRequestId, EmployeeId, RecordAddDate, DepartmentApproval, RequestDate, RequestTime, Direction)
                    VALUES (6, 7, @Day, 1, @Day, '08:05:00', 1)", new { Day });
            }
            using (var payroll = databases.OpenSource())
                payroll.Execute("INSERT INTO Employees (EmployeeCode, StopSalary) VALUES (7, 0)");
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.RequstPostSecond();
                repository.RequstPostSecond();
            });

            Assert.Equal("", errors);
            using (var payroll = databases.OpenSource())
            {
                // CreatedByUserName 'ali' resolves from the SecurityUser row seeded above.
                Assert.Equal(new[] { (7, "moving", "ali") }, payroll.Query<(int, string, string)>("SELECT EmployeeCode, Comment, CreatedByUserName FROM WF_ResignationRequest").ToArray());
                Assert.Equal(new[] { (5, "ali", "agreed") }, payroll.Query<(int, string, string)>("SELECT LinkSerial, UserName, SignComment FROM ResignationRequestsSignatures").ToArray());
                // StopSalary was seeded as 0 in payroll; with WFStopSalary set to '1', the
                // resignation is expected to set it.
                Assert.True(payroll.QuerySingle<bool>("SELECT StopSalary FROM Employees"));
                // MyTime keeps its seconds here, unlike the overtime and permission times, and
                // MachineNumber arrives as '0'.
                Assert.Equal(new[] { (7, "08:05:00", "0") }, payroll.Query<(int, string, string)>("SELECT EmployeeCode, MyTime, MachineNumber FROM TimeCheckInOutPureData").ToArray());
            }
        }
    }
}
