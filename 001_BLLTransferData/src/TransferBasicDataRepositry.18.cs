/*
 * Turns approved workflow requests into payroll and personnel rows using Dapper over SQL Server
 * connections. Day-of-rest compensation requests go to one of three handlers: a vacation balance
 * row, a money transaction, or an overtime transaction. The money and overtime handlers write
 * either to WebTransactions or to Transactions, depending on the IsWebTransaction flag. Every
 * handler and the promotion transfer first check for an existing matching row before inserting, so
 * a rerun does not add the same request twice. Band codes and configuration values are read
 * through DestinationConnection, while promotions and employee updates go through
 * SourceConnection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BLL.TransferData.WorkFlow;
using System.Data;
using System.Runtime.InteropServices;
using System.Transactions;
using Dapper;
using DAL.TransferData;
using Models.Admin;
using RestSharp;
 

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region HandlingPayWays

        /// <summary>
        /// Records a compensation request as extra vacation balance rather than pay. It uses the
        /// caller's connection for the serial lookup, the duplicate check and the insert, so all
        /// three run against the same database.
        /// </summary>
        private void HandleBalanceMode(IDbConnection db, WF_CompensationRequestForADayOfRest item)
        {
            // The next serial is the current maximum plus one, and isnull makes an empty table
            // start at 1. For example, a highest Serial of 57 gives the new row 58.
            var MaxSerial = db
                .Query<int>("SELECT  isnull(Max(Serial),0) from dbo.VacationSpecialBalance ")
                .FirstOrDefault();
            // The balance is the request's final day count after its factor has been applied.
            // WebRequestId ties the row back to the originating request, so the duplicate check
            // below can find it on a later run.
            var specialBalance = new VacationSpecialBalance
            {
                Serial = MaxSerial + 1,
                EmployeeCode = item.EmployeeCode,
                VacationEffectCode = 2,
                Balance = item.FinalCompensationDayAfterFactor,
                PYear = (int?)item.PYear,
                Period = item.Period,
                SpecialDate = item.RequestDate,
                WebRequestId = item.CompensationRequestForADayOfRestId,
                VacationCollectCode = 4,
                Reason = "This Day Is Four Balance :" + item.RequestDate,
                AddBy = "Web Request",
                MDT = DateTime.Now,
                WebRequestType = 162
            };
            // A row counts as already transferred when it has the same request id and the same
            // fixed collect, effect and request-type codes used to build it. Because the employee
            // and date are not part of this match, one request yields at most one balance row.
            var exists = db.Query<int>(
                    "SELECT  Serial from dbo.VacationSpecialBalance where WebRequestId=@requestId and VacationCollectCode=@vactionCollectcode and WebRequestType=@WebRequestType and VacationEffectCode=@VacationEffectCode ",
                    new
                    {
                        requestId = specialBalance.WebRequestId,
                        vactionCollectcode = specialBalance.VacationCollectCode,
                        WebRequestType = specialBalance.WebRequestType,
                        VacationEffectCode = specialBalance.VacationEffectCode
                    })
                .Count();
            if (exists == 0)
            {
                // TType is written as the literal 24 inside the SQL, not taken from the object.
                // Dapper fills every other value from the specialBalance properties with matching
                // names.
                var insertQueryPersonnalTransaction =
                    "INSERT INTO dbo.VacationSpecialBalance           (Serial,EmployeeCode,PYear,Period,Balance,VacationCollectCode,VacationEffectCode,SpecialDate,TType,Reason,AddBy,MDT,WebRequestType,WebRequestId) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Balance,@VacationCollectCode,@VacationEffectCode,@SpecialDate,24,@Reason,@AddBy,@MDT,@WebRequestType,@WebRequestId)";
                var ssaa = db.Execute(insertQueryPersonnalTransaction, specialBalance);
            }



        }
        /// <summary>
        /// Pays the compensation as an amount. The BandCode it resolves is part of the duplicate
        /// key, so it must be looked up before the existence check.
        /// </summary>
        private void HandleMoneyMode(IDbConnection db, WF_CompensationRequestForADayOfRest item)
        {
            var MaxSerial = 0;
            // The serial is taken from the same table the row will later be inserted into. Both
            // branches therefore need to agree with the IsWebTransaction test further down.
            if (IsWebTransaction)
            {
                MaxSerial = db
                    .Query<int>("SELECT  isnull(Max(Serial),0) from dbo.WebTransactions ")
                    .FirstOrDefault();

            }
            else
            {
                MaxSerial = db
                    .Query<int>("SELECT  isnull(Max(Serial),0) from dbo.Transactions ")
                    .FirstOrDefault();

            }
            // The same request field feeds both CalculateType and PayWay. Amount is the final
            // compensation value after its factor has been applied.
            var transaction = new Transactions
            {
                Serial = (int)MaxSerial + 1,
                PYear = (int?)item.PYear,
                Period = item.Period,
                TransactionDate = item.RequestDate,
                EmployeeCode = item.EmployeeCode,
                Amount = item.FinalCompensationDayAfterFactor,
                CalculateType = item.FactorTypeCode,
                PayWay = item.FactorTypeCode,
                WebLinkSerial = item.CompensationRequestForADayOfRestId,
                Comment = "This Amount For :" + item.RequestDate,
                AddBy = "Web Request",
                MDT = DateTime.Now,
                SpecialCostCenter = item.CostCenter,
            };
            // The allowance-type lookups open their own connection on DestinationConnection,
            // separate from the caller's connection that receives the insert.
            using (IDbConnection db1 = new SqlConnection(DestinationConnection))
            {
                // ItemNumber becomes the band code for money payments. If the allowance type has
                // no row, FirstOrDefault yields 0, and the duplicate check and insert then use
                // band 0.
                transaction.BandCode = db1.Query<int>(
                        "SELECT  ItemNumber from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode",
                        new {CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode}).FirstOrDefault();
                // CalculationNumber is read as a byte, and it defaults to 0 when the allowance
                // type is missing.
                transaction.CalculateNumber = db1.Query<byte>(
                        "SELECT  CalculationNumber from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode",
                        new {CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode}).FirstOrDefault();
            }

            // The web path and the direct path use the same four-field duplicate key but target
            // different tables and column lists.
            if (IsWebTransaction)
            {
                // A request counts as already paid when a row exists with the same request link,
                // date, employee and band. A second band for the same request is therefore still
                // inserted.
                var exists = db.Query<int>("SELECT  Serial from dbo.WebTransactions  where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode",
                     new
                     {
                         requestId = transaction.WebLinkSerial,
                         TransactionDate = transaction.TransactionDate,
                         EmployeeCode = item.EmployeeCode,
                         BandCode = transaction.BandCode
                     }).Count();
                if (exists == 0)
                {
                    // LinkType is fixed at 162 inside the SQL. LinkSerial is taken from the
                    // transaction object, which is never set here.
                    var insertQueryPersonnalTransaction =
                        "INSERT INTO dbo.WebTransactions        (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,162)";
                    var ssaa = db.Execute(insertQueryPersonnalTransaction, transaction);
                }

            }
            else
            {
                // TransactionDate is given item.RequestDate here, which is the same value assigned
                // to transaction.TransactionDate above.
                var exists = db.Query<int>("SELECT  Serial from dbo.Transactions where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and BandCode=@BandCode",
                     new
                     {
                         requestId = transaction.WebLinkSerial,
                         TransactionDate = item.RequestDate ,
                         EmployeeCode = item.EmployeeCode,
                         BandCode = transaction.BandCode
                     }).Count();
                if (exists == 0)
                {
                    {
                        // In this table LinkSerial is written as the literal 0, and
                        // CalculateNumber is included from the allowance lookup.
                        var insertQueryPersonnalTransaction =
                            "INSERT INTO dbo.Transactions           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,WebLinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,SpecialCostCenter,LinkSerial,CalculateNumber) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@WebLinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@SpecialCostCenter,0,@CalculateNumber)";
                        var ssaa = db.Execute(insertQueryPersonnalTransaction, transaction);
                    }
                }

            }
        }


        /// <summary>
        /// Handles overtime the same way as the money handler, but it takes the band from
        /// OverTimeBandCode and never sets CalculateNumber.
        /// </summary>
        private void HandleOverTime(IDbConnection db, WF_CompensationRequestForADayOfRest item)
        {
            var MaxSerial = 0;
            if (IsWebTransaction)
            {
                MaxSerial = db
                    .Query<int>("SELECT  isnull(Max(Serial),0) from dbo.WebTransactions ")
                    .FirstOrDefault();
            }
            else
            {
                MaxSerial = db
                    .Query<int>("SELECT  isnull(Max(Serial),0) from dbo.Transactions ")
                    .FirstOrDefault();
            }
            // Only the Comment prefix differs from the money handler's transaction. Amount, pay
            // way and calculate type come from the same request fields.
            var transaction = new Transactions
            {
                Serial = (int)MaxSerial + 1,
                PYear = (int?)item.PYear,
                Period = item.Period,
                TransactionDate = item.RequestDate,
                EmployeeCode = item.EmployeeCode,
                 Amount = item.FinalCompensationDayAfterFactor,
                CalculateType = item.FactorTypeCode ,
                PayWay = item.FactorTypeCode,
                WebLinkSerial = item.CompensationRequestForADayOfRestId,
                Comment = "This OverTime For :" + item.RequestDate,
                AddBy = "Web Request",
                MDT = DateTime.Now,
                SpecialCostCenter = item.CostCenter
            };
            using (IDbConnection db1 = new SqlConnection(DestinationConnection))
            {

                // A missing allowance type gives band 0, so an overtime row and a money row for
                // the same request can only be told apart by their band codes.
                transaction.BandCode = db1.Query<int>(
                    "SELECT  OverTimeBandCode from dbo.WF_CompensationAllowanceTypes where CompensationAllowanceTypeCode=@CompensationAllowanceTypeCode", new { CompensationAllowanceTypeCode = item.CompensationAllowanceTypeCode }).FirstOrDefault();

            }
            if (IsWebTransaction)
            {
                // This uses the same existence key as the money handler. If OverTimeBandCode
                // equals the money handler's ItemNumber, an earlier money row would block this
                // insert.
                var exists = db.Query<int>("SELECT  Serial from dbo.WebTransactions  where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and  BandCode=@BandCode",
                     new
                     {
                         requestId = transaction.WebLinkSerial,
                         TransactionDate = transaction.TransactionDate,
                         EmployeeCode = item.EmployeeCode,
                         BandCode = transaction.BandCode
                     }).Count();
                if (exists == 0)
                {
                    // The web insert still lists @CalculateNumber, so it writes whatever value the
                    // new Transactions object holds for that property.
                    var insertQueryPersonnalTransaction =
                        "INSERT INTO dbo.WebTransactions        (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,LinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,WebLinkSerial,SpecialCostCenter,CalculateNumber,LinkType) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@LinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@WebLinkSerial,@SpecialCostCenter,@CalculateNumber,162)";
                    var ssaa = db.Execute(insertQueryPersonnalTransaction, transaction);
                }

            }
            else
            {
                // The duplicate check on the direct table matches the web one: request link,
                // request date, employee and overtime band.
                var exists = db.Query<int>(
                        "SELECT  Serial from dbo.Transactions where WebLinkSerial=@requestId and TransactionDate=@TransactionDate and EmployeeCode=@EmployeeCode and BandCode=@BandCode ",
                        new
                        {
                            requestId = transaction.WebLinkSerial,
                            TransactionDate = item.RequestDate,
                            EmployeeCode = item.EmployeeCode,
                            BandCode = transaction.BandCode
                        })
                    .Count();
                if (exists == 0)
                {
                    {
                        // Unlike the money insert into Transactions, this statement leaves out
                        // CalculateNumber entirely. LinkSerial is fixed at 0.
                        var insertQueryPersonnalTransaction =
                            "INSERT INTO dbo.Transactions           (Serial,EmployeeCode,PYear,Period,Amount,BandCode,PayWay,WebLinkSerial,TransactionDate,Comment,AddBy,CalculateType,MDT,SpecialCostCenter,LinkSerial) VALUES(@Serial,@EmployeeCode,@PYear,@Period,@Amount,@BandCode,@PayWay,@WebLinkSerial,@TransactionDate,@Comment,@AddBy,@CalculateType,@MDT,@SpecialCostCenter,0)";
                        var ssaa = db.Execute(insertQueryPersonnalTransaction, transaction);
                    }
                }
            }
        }


        #endregion
        /// <summary>
        /// Returns a stored configuration string for the given direction. Zero selects the
        /// WFTimInValue key, and any other byte selects WFTimOutValue. If no ConfigParameter row
        /// matches, the result is null.
        /// </summary>
        private string GetTimeValue(byte inOut)
        {
            if (inOut == 0)
            {
                using (IDbConnection cn = new SqlConnection(DestinationConnection))
                {
                    return cn.Query<string>(
                          "SELECT ConfigValue FROM dbo.ConfigParameter  where  ConfigKey=@key",
                          new { key = "WFTimInValue" })
                      .FirstOrDefault();
                }
            }
            else
            {
                using (IDbConnection cn = new SqlConnection(DestinationConnection))
                {
                    return cn.Query<string>(
                          "SELECT ConfigValue FROM dbo.ConfigParameter  where  ConfigKey=@key",
                          new { key = "WFTimOutValue" })
                      .FirstOrDefault();
                }


            }
        }


        /// <summary>
        /// Copies approved transfer requests into Promotions on the source database and moves each
        /// employee to the new organisation placement. Any exception stops the whole run and is
        /// passed to CreateErrorFileAndWritErro, so requests after the failing one are not
        /// processed in that call.
        /// </summary>
        private void TransferRequestPost()
        {
            try
            {
                // The starting value of 68 is always replaced by the configuration query below. A
                // missing key makes it 0, which enables the organisation-chain lookup further
                // down.
                var AddOrganizationStructureFrom = 68;
                List<Promotion> oldPromotions;

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // Only requests with department approval, not cancelled and without a cancel
                    // request number are read. The column aliases map the transfer fields directly
                    // onto Promotion properties.
                    oldPromotions = db.Query<Promotion>(
                        @"SELECT WF_TransferRequest.MasterRequestCode as PromotionRequestCode,EmployeeCode,RequestDate as PromotionDate,RequestDateHijri as PromotionDateHijri,NewPositionCode as NewPosition,NewSectionCode as NewSection,NewDivisionCode as NewDivision,NewDepartmentCode as NewDepartment,NewCostCenter as NewCostCenter,NewLevelCode as NewLevel,NewGeneralTypeCode as NewGeneralType,OldPositionCode as OldPosition,OldSectionCode as OldSection ,OldDivisionCode as OldDivision,OldDepartmentCode as OldDepartment ,WF_TransferRequest.CostCenter as OldCostCenter,OldLevelCode as OldLevel,OldGeneralTypeCode as OldGeneralType,NewLocationCode as NewLocation,OldLocationCode as OldLocation,TransferType as PromotionReasonCode FROM dbo.WF_MasterRequests inner join WF_TransferRequest on WF_TransferRequest.MasterRequestCode=WF_MasterRequests.MasterRequestCode  where  DepartmentApproval=1   and  (Canceled is null or Canceled=0) and CancelRequestNumber is null and WF_MasterRequests.RequestTypeCode=25  ").ToList();
                    AddOrganizationStructureFrom = db.Query<int>(

                        "SELECT ConfigValue FROM dbo.ConfigParameter  where  ConfigKey=@key",
                        new { key = "AddOrganizationStructureFrom" }).FirstOrDefault();
                }
                // All writes go through SourceConnection, while the requests and configuration
                // were read through DestinationConnection.
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Adds the WebLinkSerial column before any insert uses it. Any exception, for
                    // example when the column already exists, is discarded so the loop still runs.
                    try
                    {
                        string Alter = "alter table Promotions  add   WebLinkSerial decimal(11, 0)";
                        db.Execute(Alter);
                    }
                    catch (Exception)
                    {
                    }


                    foreach (var item in oldPromotions)
                    {
                        var WFRequestType = 25;
                        // The link serial is the request type padded to two digits followed by the
                        // request code. For example, request 731 gives "25" + "731", which becomes
                        // 25731.
                        item.WebLinkSerial = Convert.ToDecimal(WFRequestType.ToString("00") + item.PromotionRequestCode.ToString());
                        item.MDT = DateTime.Now;
                        // Each promotion gets its own scope, so one item's insert and employee
                        // update are grouped together and do not depend on the other items.
                        using (var scope = new TransactionScope(TransactionScopeOption.Required))
                        {
                            // A promotion counts as already present when the same employee has one
                            // with the same date and reason code. The link serial is not part of
                            // this check.
                            var count = db.Query<int>(
                                    "SELECT  EmployeeCode from dbo.Promotions where EmployeeCode=@code and PromotionDate=@PromotionDate and PromotionReasonCode=@PromotionReasonCode",
                                    new
                                    {
                                        code = item.EmployeeCode,
                                        PromotionDate = item.PromotionDate,
                                        PromotionReasonCode = item.PromotionReasonCode
                                    })
                                .Count();
                            if (count == 0)
                            {
                                // The serial is read inside the scope, immediately before the
                                // insert, as the current maximum plus one. An empty table starts
                                // at 1.
                                var MaxSerial = db.Query<int>("SELECT isnull(max(Serial),0) from dbo.Promotions")
                                    .FirstOrDefault();
                                item.Serial = MaxSerial + 1;
                                var insertSection =
                                    "INSERT INTO dbo.Promotions           (Serial,EmployeeCode,PromotionDate,OldSection,OldPosition,NewSection,NewPosition,Closed,PromotionDateHijri,MDT,OldCostCenter,OldGeneralTypeCode,NewCostCenter,NewGeneralTypeCode,NewLocation,OldLocation,NewLevel,OldLevel,PromotionReasonCode,WebLinkSerial) VALUES(@Serial,@EmployeeCode,@PromotionDate,@OldSection,@OldPosition,@NewSection,@NewPosition,0,@PromotionDateHijri,@MDT,@OldCostCenter,@OldGeneralType,@NewCostCenter,@NewGeneralType,@NewLocation,@OldLocation,@NewLevel,@OldLevel,@PromotionReasonCode,@WebLinkSerial) ";
                                var re = db.Execute(insertSection, item);
                                // When the configured value differs from 68, the employee's higher
                                // organisation levels are derived by walking parent codes upward
                                // from the new division.
                                if (AddOrganizationStructureFrom != 68)
                                {
                                    // Divisions.FatherCode gives level 4. Each following query
                                    // feeds the previous level's code into the next table, moving
                                    // from Org4 up to Org8 to produce levels 5 through 9.
                                    item.Org4Code = db.Query<string>(
                                            "SELECT  FatherCode from dbo.Divisions where DivisionCode=@code ",
                                            new { code = Convert.ToString(item.NewDivision) }).FirstOrDefault();

                                    // The walk stops at the first null or empty code. For example,
                                    // if the division has a father but Org4 has none, Org5 through
                                    // Org9 are not queried and keep their earlier values.
                                    if (!string.IsNullOrEmpty(item.Org4Code))
                                        item.Org5Code = db.Query<string>(
                                                "SELECT  FatherCode from dbo.Org4 where Org4Code=@code ",
                                                new { code = item.Org4Code })
                                            .FirstOrDefault();

                                    if (!string.IsNullOrEmpty(item.Org5Code))
                                        item.Org6Code = db.Query<string>(
                                                "SELECT  FatherCode from dbo.Org5 where Org5Code=@code ",
                                                new { code = item.Org5Code })
                                            .FirstOrDefault();
                                    if (!string.IsNullOrEmpty(item.Org6Code))
                                        item.Org7Code = db.Query<string>(
                                                "SELECT  FatherCode from dbo.Org6 where Org6Code=@code ",
                                                new { code = item.Org6Code })
                                            .FirstOrDefault();
                                    if (!string.IsNullOrEmpty(item.Org7Code))
                                        item.Org8Code = db.Query<string>(
                                                "SELECT  FatherCode from dbo.Org7 where Org7Code=@code ",
                                                new { code = item.Org7Code })
                                            .FirstOrDefault();
                                    if (!string.IsNullOrEmpty(item.Org8Code))
                                        item.Org9Code = db.Query<string>(
                                                "SELECT  FatherCode from dbo.Org8 where Org8Code=@code ",
                                                new { code = item.Org8Code })
                                            .FirstOrDefault();
                                }

                                // Overwrites the employee's placement with the new values,
                                // including all six Org codes. When the chain walk is skipped,
                                // those codes are whatever the Promotion object holds, because the
                                // SELECT does not name them.
                                var updateEmployee =
                                    "Update Employees set   DivisionCode=@NewDivision,DepartmentCode=@NewDepartment,SectionCode=@NewSection,PositionCode=@NewPosition,MDT=@MDT,CostCenter=@NewCostCenter,GeneralTypeCode=@NewGeneralType,LocationCode=@NewLocation,LevelCode=@NewLevel,Org4Code=@Org4Code,Org5Code=@Org5Code,Org6Code=@Org6Code,Org7Code=@Org7Code,Org8Code=@Org8Code,Org9Code=@Org9Code  where EmployeeCode=@EmployeeCode ";
                                var rasa = db.Execute(updateEmployee, item);
                            }

                            // The scope is completed whether or not a row was inserted, so a
                            // skipped duplicate still ends its scope normally.
                            scope.Complete();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The exception and a label naming this method are handed to the shared error
                // writer instead of being rethrown to the caller.
                CreateErrorFileAndWritErro(ex, " In TransferRequestPost on Time:  ");
            }
        }

    }
}
