/*
 * Checks which overtime source RequstPost() posts from as two portal settings change. With
 * WFOverTimeFinalRequired set to true, a finally approved WF_OverTimeRequest becomes one payroll
 * WebTransactions row, while the WF_OverTimeSymphonyRequest row is left alone. Once
 * WFOvertimeTable is set to '2', the symphony request goes into payroll's OverTimeRequests
 * instead. Each phase calls RequstPost() twice on one repository and expects single rows, so a
 * repeated pass must not post anything again.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "requests": the overtime path RequstPost() takes is chosen by the portal's
    /// ConfigParameter rows WFOvertimeTable and WFOverTimeFinalRequired.
    /// </summary>
    [Collection("databases")]
    public class RequestsOvertimePathsTests
    {
        private readonly DatabaseFixture _fixture;

        public RequestsOvertimePathsTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Three days back, so the seeded requests fall on a past day; the PYear and Period
        /// parameters below are taken from this same date.
        /// </summary>
        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        [Fact]
        public void OvertimeTableSettingChoosesFinalOrSymphonyPathAndPostsOnce()
        {
            var databases = _fixture.NewDatabases();
            using (var portal = databases.OpenDestination())
            {
                portal.Execute("UPDATE ConfigParameter SET ConfigValue = 'true' WHERE ConfigKey = 'WFOverTimeFinalRequired'");
                // Overtime type 3 carries band 55, which the WebTransactions row is expected to
                // carry.
                portal.Execute("INSERT INTO WF_OvertimeType (OvertimeTypeCode, Name, BandCode, BalanceFactor) VALUES (3, 'Holiday', 55, '0')");
                // Final approval, effect code 3: a transaction of the final signature's minutes only.
                portal.Execute(@"INSERT INTO WF_OverTimeRequest (OverTimeRequestId, EmployeeId, RecordAddBy, RecordAddDate, DepartmentApproval, HRApproval, TrackCode, RequestDate, PYear, Period, MainType, OvertimeTypeCode, FinalApproval, OvertimeEffectCode, CostCenter, IsNextDay)
                    VALUES (8, 7, 1, @Day, 1, 0, 1, @Day, @Year, @Period, 0, 3, 1, 3, 'CC1', 0)", new { Day, Year = Day.Year, Period = Day.Month });
                // There are two final signatures, of 90 and 150 minutes; the expected Amount is
                // 150, not their sum of 240.
                portal.Execute("INSERT INTO WF_OverTimeRequestFinalSignature (OverTimeRequestFinalSignatureId, OverTimeRequestId, ActualMinutes) VALUES (1, 8, 90), (2, 8, 150)");
                // This row is seeded from the start but is expected to stay out of payroll until
                // WFOvertimeTable changes.
                portal.Execute(@"INSERT INTO WF_OverTimeSymphonyRequest (OverTimeRequestId, EmployeeId, RecordAddBy, RecordAddDate, DepartmentApproval, HRApproval, TrackCode, RequestReason, RequestDate, MinutesCount, PYear, Period, MainType, TimeFrom, TimeTo, OvertimeTypeCode, IsNextDay)
                    VALUES (9, 7, 1, @Day, 1, 0, 1, 'event', @Day, 240, @Year, @Period, 0, '18:00:00', '22:00:00', 3, 0)", new { Day, Year = Day.Year, Period = Day.Month });
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.RequstPost();
                repository.RequstPost();
            });

            // This check only rules out exception text, so other logged lines do not fail the
            // test.
            Assert.DoesNotContain("Exception", errors);
            using (var payroll = databases.OpenSource())
            {
                // WebLinkSerial 8.0 is the portal's OverTimeRequestId 8; employee 7 comes from the
                // request and band 55 from its overtime type.
                Assert.Equal(new[] { (7, 150, 55, 8.0) }, payroll.Query<(int, int, int, double)>("SELECT EmployeeCode, Amount, BandCode, WebLinkSerial FROM WebTransactions").ToArray());
                // Symphony request 9 is not posted while WFOvertimeTable keeps its seeded value.
                Assert.Equal(0, payroll.QuerySingle<int>("SELECT COUNT(*) FROM OverTimeRequests"));
            }

            using (var portal = databases.OpenDestination())
                portal.Execute("UPDATE ConfigParameter SET ConfigValue = '2' WHERE ConfigKey = 'WFOvertimeTable'");
            errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.RequstPost();
                repository.RequstPost();
            });

            Assert.DoesNotContain("Exception", errors);
            using (var payroll = databases.OpenSource())
            {
                // Serial 9 is the symphony request's id, and its TimeFrom of '18:00:00' arrives as
                // '18:00'.
                Assert.Equal(new[] { (9, 7, "event", "18:00", 0) }, payroll.Query<(int, int, string, string, int)>("SELECT Serial, EmployeeCode, RequestReason, TimeFrom, Approved2 FROM OverTimeRequests").ToArray());
                Assert.Equal(new[] { (9, true) }, payroll.Query<(int, bool)>("SELECT OverTimeRequestId, Closed FROM WF_OverTimeSymphonyRequest").ToArray());
                // There is still one row, so the final-approval request is not posted again after
                // the switch.
                Assert.Equal(1, payroll.QuerySingle<int>("SELECT COUNT(*) FROM WebTransactions"));
            }
        }
    }
}
