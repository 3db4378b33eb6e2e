/*
 * Seeds one portal request of each kind that RequstPostSecond() handles, along with the payroll
 * rows its posts read, then runs two passes and checks that each request lands in payroll once.
 * Master requests are told apart by RequestTypeCode and joined to their detail rows by
 * MasterRequestCode. Penalties, promotions, air tickets and day-of-rest compensations come from
 * their own tables. A second phase turns on WFSyncPenaltyRequestToPenaltyRequest and runs two more
 * passes over the same data.
 */
using System;
using System.Linq;
using BLL.TransferData;
using Dapper;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// Job "requests, second pass": the other posts RequstPostSecond() runs (master requests by
    /// type, penalties, promotions, air tickets, compensation for a day of rest).
    /// </summary>
    [Collection("databases")]
    public class RequestsSecondPassPostsTests
    {
        private readonly DatabaseFixture _fixture;

        public RequestsSecondPassPostsTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        /// <summary>
        /// Adds a department-approved, unsynced master request for employee 7 with the given code
        /// and RequestTypeCode; its detail row is seeded separately under the same code.
        /// </summary>
        private static void SeedMaster(System.Data.IDbConnection portal, int code, int type)
        {
            portal.Execute("INSERT INTO WF_MasterRequests (MasterRequestCode, EmployeeCode, RequestDate, DepartmentApproval, IsSynced, RequestTypeCode) VALUES (@code, 7, @Day, 1, 0, @type)", new { code, type, Day });
        }

        [Fact]
        public void RequstPostSecondPostsMasterRequestsOfEachTypeOnce()
        {
            var databases = _fixture.NewDatabases();
            // These are shared parameters: To lies a year after Day and Before lies a day ahead of
            // it. They supply the contract end, the air-ticket dates and the promotion's effect
            // date.
            var p = new { Day, Year = Day.Year, Period = Day.Month, To = Day.AddYears(1), Before = Day.AddDays(-1) };
            using (var portal = databases.OpenDestination())
            {
                // Employee 7's portal user; the CreatedByUserName 'ali' asserted on the copied air
                // ticket resolves from this row.
                portal.Execute("INSERT INTO SecurityUser (EmployeeCode, UserName, Name) VALUES (7, 'ali', 'Ali')");
                SeedMaster(portal, 21, 27);
                portal.Execute("INSERT INTO WF_MonthlyEffectsRequest (MasterRequestCode, Amount, BandCode, CalculatedByCode, ClosingNumber, CostCenter, CurrencyCode, IsFixed, PYear, Period) VALUES (21, 300, 61, 1, 1, 'CC', 0, 0, @Year, @Period)", p);
                SeedMaster(portal, 22, 15);
                SeedMaster(portal, 23, 15);
                portal.Execute("INSERT INTO WF_BonusType (BonusTypeCode, BandCode) VALUES (1, 62)");
                // Bonus 22 is not from an appraisal and is expected as a WebTransactions row with
                // the type's band 62. Bonus 23 is from an appraisal, with a month and year, and is
                // expected as a BonusHead and BonusDetails pair instead.
                portal.Execute("INSERT INTO WF_BonusesRequest (MasterRequestCode, BonusAmount, IsFromAppraisal, BonusTypeCode, BonusMonth, BonusYear) VALUES (22, 500, 0, 1, NULL, NULL), (23, 700, 1, 1, @Period, @Year)", p);
                SeedMaster(portal, 24, 26);
                // The new job 'Analyst' is expected in payroll's Positions with the next code
                // after the seeded '5'.
                portal.Execute("INSERT INTO WF_NewJobRequest (MasterRequestCode, Name, Arabic_Name, LevelCode, SectionCode, EmployeeGradeCode) VALUES (24, 'Analyst', 'A', 1, 'S1', 2)");
                SeedMaster(portal, 25, 42);
                portal.Execute("INSERT INTO WF_EmployeeDataType (EmployeeDataTypeCode, ColumnName, DataType, IsFromEmployeeExtend) VALUES (1, 'MaritalCode', 1, 0)");
                // Data type 1 maps to the MaritalCode column rather than the extend table. The old
                // value '1' and new value '2' are expected in ChangeMaritalStatus and in employee
                // 7's MaritalCode.
                portal.Execute("INSERT INTO WF_ChangeEmployeeDataRequest (MasterRequestCode, EmployeeDataTypeCode, NewValue, OldValue) VALUES (25, 1, '2', '1')");
                SeedMaster(portal, 26, 60);
                // The new contract 3 runs from Day to To, and payroll is expected to record the
                // employee's old contract 2 in ContractsRenewal.
                portal.Execute("INSERT INTO WF_RenewContractRequests (MasterRequestCode, ContractCode, ContractFromDate, ContractToDate) VALUES (26, 3, @Day, @To)", p);
                SeedMaster(portal, 27, 55);
                portal.Execute("INSERT INTO WF_TimeSheetRequestDetail (MasterRequestCode, Amount, BandCode, CalculatedByCode, ClosingNumber, CurrencyCode, IsFixed) VALUES (27, 100, 63, 1, 1, 0, 0)");
                SeedMaster(portal, 28, 25);
                // This transfer to section S2 and position P2 is expected to add a Promotions row
                // with NewPosition P2.
                portal.Execute("INSERT INTO WF_TransferRequest (MasterRequestCode, OldSectionCode, NewSectionCode, OldPositionCode, NewPositionCode, NewDivisionCode, TransferType) VALUES (28, 'S1', 'S2', 'P1', 'P2', 'D2', 4)");
                // This penalty of 50 is expected as a payroll Transactions row in the first phase
                // and as a PenaltiesRequests row in the second.
                portal.Execute(@"INSERT INTO WF_PenaltyRequest (PenaltyRequestCode, EmployeeCode, PenaltyDate, PenaltyCode, Comment, TrackCode, DepartmentApproval, HRApproval, CreatedBy, CreationDate, Closed, MainType, PenaltyRepeat, DiscountByValue, MovePenaltyToNextMonth)
                    VALUES (31, 7, @Day, 1, 'late', 1, 1, 0, 1, @Day, 0, 0, 1, 50, 0)", p);
                portal.Execute(@"INSERT INTO WF_PromotionRequest (PromotionRequestCode, EmployeeCode, EffectDate, PromotionReasonCode, SectionCode, OldSectionCode, PositionCode, CurrentPositionCode, LevelCode, OldLevelCode, DepartmentApproval, HRApproval, Closed)
                    VALUES (32, 7, @Before, 2, 'S3', 'S2', 'P3', 'P2', 2, 1, 1, 0, 0)", p);
                portal.Execute(@"INSERT INTO WF_AirTicketRequest (AirTicketRequestCode, EmployeeCode, TicketFromDate, TicketToDate, Comment, TrackCode, DepartmentApproval, CreatedBy, CreationDate, Closed, PYear, Period, MainType, IsVoucher)
                    VALUES (33, 7, @To, @To, 'home', 1, 1, 1, @Day, 0, @Year, @Period, 0, 0)", p);
                portal.Execute("INSERT INTO WF_AirTicketOffer (AirTicketRequestCode, IsSelected, AdultPrice) VALUES (33, 1, 900)");
                portal.Execute("INSERT INTO WF_CompensationAllowanceTypes (CompensationAllowanceTypeCode, VacationType, ItemNumber, CalculationNumber) VALUES (1, 2, 70, 1)");
                // FinalCompensationDayAfterFactor 2 is expected as the WebTransactions Amount, and
                // the allowance type's ItemNumber 70 as its BandCode.
                portal.Execute(@"INSERT INTO WF_CompensationRequestForADayOfRest (CompensationRequestForADayOfRestId, EmployeeCode, DepartmentApproval, FinalApproval, AllowanceType, FactorTypeCode, CompensationAllowanceTypeCode, FinalCompensationDayAfterFactor, RequestDate, PYear, Period, RecordAddBy, RecordAddDate, MainType, TrackCode)
                    VALUES (34, 7, 1, 1, 0, 1, 1, 2, @Day, @Year, @Period, 1, @Day, 0, 1)", p);
                // A band line for promotion 32 going from 1000 to 1200; no assertion reads it
                // back.
                portal.Execute("INSERT INTO WF_PromotionRequestDetail (PromotionRequestCode, BandCode, OldAmount, NewAmount) VALUES (32, 1, 1000, 1200)");
            }
            using (var payroll = databases.OpenSource())
            {
                // Both posts number from max(...) of a table payroll never has empty.
                payroll.Execute("INSERT INTO Positions (PositionCode, Name) VALUES ('5', 'Clerk')");
                // Sets the existing maximum Serial in Penalties to 40, so the posted penalty is
                // asserted with LinkSerial 41.
                payroll.Execute("INSERT INTO Penalties (Serial, EmployeeCode, Date) VALUES (40, 8, '2020-01-01')");
                // These are employee 7's starting values. The old contract 2 is expected in
                // ContractsRenewal, while the position, contract and marital code are overwritten
                // by the posts.
                payroll.Execute("INSERT INTO Employees (EmployeeCode, StopSalary, SectionCode, PositionCode, ContractCode, ContractDate, ContractExpireDate, MaritalCode) VALUES (7, 0, 'S1', 'P1', 2, '2020-01-01', '2021-01-01', 1)");
            }
            var repository = new TransferBasicDataRepositry(databases.Source, databases.Destination);

            string errors = DatabaseFixture.ErrorsLoggedDuring(() =>
            {
                repository.RequstPostSecond();
                repository.RequstPostSecond();
            });

            // This check is strict, so any logged error line fails the test.
            Assert.Equal("", errors);
            using (var payroll = databases.OpenSource())
            {
                // The rows are ordered by WebLinkSerial, which equals the master request code (21,
                // 22, 27) or the compensation id 34. Appraisal bonus 23 does not appear here.
                Assert.Equal(new[] { (21.0, 61, 300), (22.0, 62, 500), (27.0, 63, 100), (34.0, 70, 2) },
                    payroll.Query<(double, int, int)>("SELECT WebLinkSerial, BandCode, Amount FROM WebTransactions ORDER BY WebLinkSerial").ToArray());
                // LinkSerial 41 is the seeded maximum Serial of 40 plus 1.
                Assert.Equal(new[] { (7, 50, 41) }, payroll.Query<(int, int, int)>("SELECT EmployeeCode, Amount, LinkSerial FROM Transactions").ToArray());
                // One head a date and period for the appraisal bonuses, however many passes.
                Assert.Equal(new[] { (1, 700) }, payroll.Query<(int, int)>("SELECT h.BonusNumber, Amount FROM BonusHead h JOIN BonusDetails d ON d.BonusNumber = h.BonusNumber").ToArray());
                // Code '6' follows the seeded '5'.
                Assert.Equal("6", payroll.QuerySingle<string>("SELECT PositionCode FROM Positions WHERE Name = 'Analyst'"));
                Assert.Equal(new[] { ("1", "2") }, payroll.Query<(string, string)>("SELECT OldStatus, NewStatus FROM ChangeMaritalStatus").ToArray());
                Assert.Equal(new[] { (2, 3) }, payroll.Query<(int, int)>("SELECT ContractCodeOld, ContractCodeNew FROM ContractsRenewal").ToArray());
                // P2 comes from transfer request 28 and P3 from promotion 32, listed in Serial
                // order.
                Assert.Equal(new[] { (2528m, "P2"), (1032m, "P3") }, payroll.Query<(decimal, string)>("SELECT WebLinkSerial, NewPosition FROM Promotions ORDER BY Serial").ToArray());
                // The employee row ends with the promotion's position P3, the renewed contract 3
                // and the marital code 2.
                Assert.Equal(("P3", 3, 2), payroll.QuerySingle<(string, int, int)>("SELECT PositionCode, ContractCode, MaritalCode FROM Employees"));
                Assert.Equal(new[] { (7, "home", "ali") }, payroll.Query<(int, string, string)>("SELECT EmployeeCode, Comment, CreatedByUserName FROM WF_AirTicketRequest").ToArray());
            }
            using (var portal = databases.OpenDestination())
            {
                // Only the data-change request (25) and the contract-renewal request (26) are
                // marked synced. The other master requests stay unsynced, yet each was posted only
                // once across the two passes.
                Assert.Equal(new[] { 25, 26 }, portal.Query<int>("SELECT MasterRequestCode FROM WF_MasterRequests WHERE IsSynced = 1 ORDER BY 1").ToArray());
                // WFSyncPenaltyRequestToPenaltyRequest sends penalties to payroll's requests instead.
                portal.Execute("UPDATE ConfigParameter SET ConfigValue = 'true' WHERE ConfigKey = 'WFSyncPenaltyRequestToPenaltyRequest'");
            }
            // Runs two more passes over the same portal rows with the penalty setting turned on.
            Assert.Equal("", DatabaseFixture.ErrorsLoggedDuring(() => { repository.RequstPostSecond(); repository.RequstPostSecond(); }));
            using (var payroll = databases.OpenSource())
            {
                // Penalty 31 now also appears as a payroll penalty request, with the same amount
                // and comment.
                Assert.Equal(new[] { (7, 50m, "late") }, payroll.Query<(int, decimal, string)>("SELECT EmployeeCode, DeductionAmount, EventDescription FROM PenaltiesRequests").ToArray());
                // The count is still 2: the seeded row 40 and row 41 from the first phase. Turning
                // on the new setting adds no Penalties row.
                Assert.Equal(2, payroll.QuerySingle<int>("SELECT COUNT(*) FROM Penalties"));
            }
        }
    }
}
