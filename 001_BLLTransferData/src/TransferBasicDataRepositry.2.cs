/*
 * Copies reference tables (insurers, general types, currencies, nationalities, marital statuses,
 * locations, positions, contracts, vacation types and time-permission kinds) from the source SQL
 * Server database into the destination one, one method per table, using Dapper. Each method
 * follows the same path: it reads the source rows whose MDT is on or after the date part of
 * getDate, closes the source connection, then opens the destination connection and, for each row,
 * looks its code up and runs an UPDATE when found or an INSERT when not. The methods share only
 * the SourceConnection and DestinationConnection strings and getDate. Errors go to
 * CreateErrorFileAndWritErro with a label naming the method instead of reaching the caller.
 */
using BLL.TransferData.Basic_Data;
using Dapper;
using DAL.DestinationTransfer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using GeneralType = BLL.TransferData.Basic_Data.GeneralType;
using VacationType = BLL.TransferData.Basic_Data.VacationType;

namespace BLL.TransferData
{


   public partial class TransferBasicDataRepositry:BaseRepository
    {
        /// <summary>
        /// Upserts Insurer rows. There is no transaction and no per-row catch, so an exception on
        /// one insurer leaves the rows already written in place, skips the remaining insurers and
        /// is handled only by the outer catch.
        /// </summary>
        private void InsurersTransfer()
        {
            try
            {
                List<Insurer> insurers;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    // MDT>=@mdt compares against the date part only. If getDate is 14:30 on some
                    // day, @mdt is 00:00 of that day, so rows modified earlier that same day are
                    // included. Rows whose MDT is NULL never satisfy the comparison and are never
                    // copied. ToList materialises every row before the using block closes the
                    // source connection.
                    insurers =
                        Sourceconnection.Query<Insurer>("SELECT  *   from Insurer where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                // The destination connection is not opened here; Dapper opens a closed connection
                // for each Query or Execute call and closes it again afterwards.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (Insurer Insurer in insurers)
                    {
                        // Count gives the number of destination rows carrying this code, so any
                        // value above zero means the insurer already exists and is updated rather
                        // than inserted.
                        var id = db.Query<int>("SELECT InsurerCode from dbo.Insurer where InsurerCode=@Code", new
                        {
                            Code = Insurer.InsurerCode
                        }).Count();

                        if (id > 0)
                        {

                            // Only Name and Arabic_Name are refreshed; the key stays as it is.
                            // Dapper fills @Name, @Arabic_Name and @InsurerCode from the
                            // same-named properties of the Insurer object, so the property names
                            // must match these parameter names.
                            string upDtosql = @"Update dbo.Insurer  set Name= @Name ,Arabic_Name=@Arabic_Name   where InsurerCode=@InsurerCode";
                            var cod = db.Execute(upDtosql, Insurer);
                        }
                        else
                        {
                            // InsurerCode is written explicitly, so IDENTITY_INSERT is switched on
                            // to let the identity column take the source value, keeping codes
                            // equal in both databases. It is switched off in the same batch
                            // because SQL Server allows only one table per session to have it on
                            // at a time.
                            string InsertQuery = @" SET IDENTITY_INSERT dbo.Insurer ON INSERT INTO dbo.Insurer  (InsurerCode ,Name ,Arabic_Name) VALUES(@InsurerCode, @Name, @Arabic_Name) SET IDENTITY_INSERT dbo.Insurer OFF";
                            var cod = db.Execute(InsertQuery, Insurer);
                        }

                    }
                }


            }

            catch (Exception ex)
            {
                // Catches failures of the source read, the connection or any single row; the label
                // passed identifies this method.
                CreateErrorFileAndWritErro(ex, " In InsurersTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Upserts GeneralTypes rows, refreshing Name, Arabic_Name and ManagerCode. Unlike the
        /// insurer insert, this insert writes GeneralTypeCode without switching IDENTITY_INSERT on.
        /// As with insurers, one failing row ends the loop and the rest of the batch is not copied.
        /// </summary>
        private void GeneralTypeTransfer()
        {
            try
            {
                List<GeneralType> GeneralTypes;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    GeneralTypes =
                        Sourceconnection.Query<GeneralType>("SELECT  *   from GeneralTypes where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (GeneralType Type in GeneralTypes)
                    {
                        // A count above zero routes the row to the UPDATE; zero routes it to the
                        // INSERT.
                        var id = db.Query<int>("SELECT GeneralTypeCode from dbo.GeneralTypes where GeneralTypeCode=@Code", new
                        {
                            Code = Type.GeneralTypeCode
                        }).Count();

                        if (id > 0)
                        {

                            string upDtosql = @"Update dbo.GeneralTypes  set Name= @Name ,Arabic_Name=@Arabic_Name,ManagerCode=@ManagerCode   where GeneralTypeCode=@GeneralTypeCode";
                            var cod = db.Execute(upDtosql, Type);
                        }
                        else
                        {
                            string InsertQuery = @"INSERT INTO dbo.GeneralTypes  (GeneralTypeCode ,Name ,Arabic_Name,ManagerCode) VALUES(@GeneralTypeCode, @Name, @Arabic_Name,@ManagerCode)";
                            var cod = db.Execute(InsertQuery, Type);
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In GeneralTypeTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Upserts Currencies rows with a try inside the loop, so a failing currency is logged and
        /// the loop moves on to the next one instead of abandoning the batch.
        /// </summary>
        public void CurrenciesTransfer()
        {
            try
            {
                List<Currency> Currencies;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    Currencies =
                        Sourceconnection.Query<Currency>("SELECT  *   from Currencies where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (Currency Currency in Currencies)
                    {
                        try
                        {
                            // Lookup by CurrencyCode; a count above zero means the currency exists
                            // and only its names are refreshed.
                            var id = db.Query<int>("SELECT CurrencyCode from dbo.Currencies where CurrencyCode=@Code", new
                            {
                                Code = Currency.CurrencyCode
                            }).Count();

                            if (id > 0)
                            {

                                string upDtosql = @"Update dbo.Currencies  set Name= @Name ,Arabic_Name=@Arabic_Name   where CurrencyCode=@CurrencyCode";
                                var cod = db.Execute(upDtosql, Currency);
                            }
                            else
                            {
                                // Serial is given the same value as CurrencyCode, so for a
                                // currency with code 5 both columns hold 5. IDENTITY_INSERT is
                                // switched on so an identity column can take the source code.
                                string InsertQuery = @"SET IDENTITY_INSERT dbo.Currencies ON INSERT INTO dbo.Currencies  (CurrencyCode ,Name ,Arabic_Name,Serial) VALUES(@CurrencyCode, @Name, @Arabic_Name,@CurrencyCode) SET IDENTITY_INSERT dbo.Currencies OFF";
                                var cod = db.Execute(InsertQuery, Currency);
                        }
                    }
                        catch (Exception ex)
                        {
                            // SQL Server rejects SET IDENTITY_INSERT on a table with no identity
                            // column with a message containing this text; the retry then runs the
                            // same insert without the switch. Because the switch is tried again
                            // for each new currency, this round trip repeats per inserted row. Any
                            // other error is logged under the CurrenciesTransferList label and the
                            // loop continues. An exception thrown by the retry itself is not
                            // caught here: it escapes to the outer catch and stops the remaining
                            // currencies.
                            if (ex.Message.Contains("does not have the identity"))
                            {
                                string InsertQuery = @" INSERT INTO dbo.Currencies  (CurrencyCode ,Name ,Arabic_Name,Serial) VALUES(@CurrencyCode, @Name, @Arabic_Name,@CurrencyCode) ";
                                var cod = db.Execute(InsertQuery, Currency);
                        }
                            else

                            CreateErrorFileAndWritErro(ex, " In CurrenciesTransferList on Time:  ");
                    
                       
                        }
                }
                }


            }
        
            catch (Exception ex)
            {
                // Reached when the source read or the destination connection fails, or when the
                // retry insert above throws.
                CreateErrorFileAndWritErro(ex, " In CurrenciesTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts Nationality rows, refreshing Name, Arabic_Name and NationalityType; there is no
        /// per-row catch, so the first failing row ends the loop.
        /// </summary>
        private void NationalityTransfer()
        {
            try
            {
                List<Nationality> Nationalitys;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    Nationalitys =
                        Sourceconnection.Query<Nationality>("SELECT  *   from Nationality where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (Nationality Nationality in Nationalitys)
                    {
                        var id = db.Query<int>("SELECT NationalityCode from dbo.Nationality where NationalityCode=@Code", new
                        {
                            Code = Nationality.NationalityCode
                        }).Count();

                        if (id > 0)
                        {

                            string upDtosql = @"Update dbo.Nationality  set Name= @Name ,Arabic_Name=@Arabic_Name,NationalityType=@NationalityType   where NationalityCode=@NationalityCode";
                            var cod = db.Execute(upDtosql, Nationality);
                        }
                        else
                        {
                            // Serial receives the same value as NationalityCode, e.g. code 12
                            // gives Serial 12, and IDENTITY_INSERT lets the identity column keep
                            // the source code; it is switched off in the same batch.
                            string InsertQuery = @"SET IDENTITY_INSERT dbo.Nationality ON INSERT INTO dbo.Nationality  (NationalityCode ,Name ,Arabic_Name,NationalityType,Serial) VALUES(@NationalityCode, @Name, @Arabic_Name,@NationalityType,@NationalityCode) SET IDENTITY_INSERT dbo.Nationality OFF";
                            var cod = db.Execute(InsertQuery, Nationality);
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In NationalityTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts MaritalStatus rows through the MaritalStatu type, keyed by MaritalCode,
        /// refreshing only Name and Arabic_Name on update.
        /// </summary>
        private void MaritalStatusTransfer()
        {
            try
            {
                List<MaritalStatu> MaritalStatus;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    MaritalStatus =
                        Sourceconnection.Query<MaritalStatu>("SELECT  *   from MaritalStatus where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (MaritalStatu MaritalStatu in MaritalStatus)
                    {
                        var id = db.Query<int>("SELECT MaritalCode from dbo.MaritalStatus where MaritalCode=@Code", new
                        {
                            Code = MaritalStatu.MaritalCode
                        }).Count();

                        if (id > 0)
                        {

                            string upDtosql = @"Update dbo.MaritalStatus  set Name= @Name ,Arabic_Name=@Arabic_Name   where MaritalCode=@MaritalCode";
                            var cod = db.Execute(upDtosql, MaritalStatu);
                        }
                        else
                        {
                            // Serial is set equal to MaritalCode, and the code is forced into the
                            // identity column with IDENTITY_INSERT, which is turned off again
                            // within the same statement batch.
                            string InsertQuery = @"SET IDENTITY_INSERT dbo.MaritalStatus ON INSERT INTO dbo.MaritalStatus  (MaritalCode ,Name ,Arabic_Name,Serial) VALUES(@MaritalCode, @Name, @Arabic_Name,@MaritalCode) SET IDENTITY_INSERT dbo.MaritalStatus OFF";

                            var cod = db.Execute(InsertQuery, MaritalStatu);
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In MaritalStatusTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts Location rows, refreshing Name, Arabic_Name and ManagerCode; the insert writes
        /// LocationCode without switching IDENTITY_INSERT on.
        /// </summary>
        private void LocationsTransfer()
        {
            try
            {
                List<Location> Locations;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    Locations =
                        Sourceconnection.Query<Location>("SELECT  *   from Location where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (Location Location in Locations)
                    {
                        var id = db.Query<int>("SELECT LocationCode from dbo.Location where LocationCode=@Code", new
                        {
                            Code = Location.LocationCode
                        }).Count();

                        if (id > 0)
                        {

                            string upDtosql = @"Update dbo.Location  set Name= @Name ,Arabic_Name=@Arabic_Name ,ManagerCode=@ManagerCode  where LocationCode=@LocationCode";
                            var cod = db.Execute(upDtosql, Location);
                        }
                        else
                        {
                            // IsMain is always written as 0 for new locations. The UPDATE above
                            // does not touch IsMain, so whatever value the destination row holds
                            // is kept when the location is copied again.
                            string InsertQuery = @"INSERT INTO dbo.Location  (LocationCode ,Name ,Arabic_Name,IsMain,ManagerCode) VALUES(@LocationCode, @Name, @Arabic_Name,0,@ManagerCode)";
                            var cod = db.Execute(InsertQuery, Location);
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In LocationsTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts Positions rows with a per-row try, so one failing position is logged and the
        /// others are still copied.
        /// </summary>
        private void PositionsTransfer()
        {
            try
            {
                List<Position> Positions;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    Positions =
                        Sourceconnection.Query<Position>("SELECT  *   from Positions where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (Position Position in Positions)
                    {
                        try
                        {
                            var id = db.Query<int>("SELECT PositionCode from dbo.Positions where PositionCode=@Code", new
                            {
                                Code = Position.PositionCode
                            }).Count();

                            if (id > 0)
                            {

                                // The update refreshes every non-key column that the insert writes
                                // (salary bounds, LevelCode, PositionGroupCode and CentralCode),
                                // so an existing position ends up matching the source row in all
                                // copied columns.
                                string upDtosql = @"Update dbo.Positions  set Name= @Name ,Arabic_Name=@Arabic_Name ,MaximumSalary=@MaximumSalary,MinimumSalary=@MinimumSalary,LevelCode=@LevelCode,PositionGroupCode=@PositionGroupCode,CentralCode=@CentralCode  where PositionCode=@PositionCode";
                                var cod = db.Execute(upDtosql, Position);
                            }
                            else
                            {
                                // PositionCode is written as an ordinary column; no
                                // IDENTITY_INSERT is switched on for this table.
                                string InsertQuery = @"INSERT INTO dbo.Positions  (PositionCode ,Name ,Arabic_Name,MaximumSalary,MinimumSalary,LevelCode,PositionGroupCode,CentralCode) VALUES(@PositionCode, @Name, @Arabic_Name,@MaximumSalary,@MinimumSalary,@LevelCode,@PositionGroupCode,@CentralCode)";
                                var cod = db.Execute(InsertQuery, Position);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs under a separate "List" label so a single row's failure can be
                            // told apart from the whole method failing.
                            CreateErrorFileAndWritErro(ex, " In PositionsTransfer List on Time:  ");
                        }

                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PositionsTransfer on Time:  ");
            }

        }


        /// <summary>
        /// Upserts Contract rows; there is no per-row catch, so an error on one contract ends the
        /// loop with earlier contracts already written.
        /// </summary>
        public void ContractsTransfer()
        {
            try
            {
                List<Contract> Contracts;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    Contracts =
                        Sourceconnection.Query<Contract>("SELECT  *   from Contract where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (Contract Contract in Contracts)
                    {
                        var id = db.Query<int>("SELECT ContractCode from dbo.Contract where ContractCode=@Code", new
                        {
                            Code = Contract.ContractCode
                        }).Count();

                        if (id > 0)
                        {

                            // Refreshes all nine non-key columns that the insert writes, including
                            // Closed and ContractGroupCode.
                            string upDtosql = @"Update dbo.Contract  set Name= @Name ,Arabic_Name=@Arabic_Name,Period=@Period,Probation=@Probation,ProbationDurationByDays=@ProbationDurationByDays,WDName=@WDName,FixedTerm=@FixedTerm,Closed=@Closed ,ContractGroupCode=@ContractGroupCode  where ContractCode=@ContractCode";
                            var cod = db.Execute(upDtosql, Contract);
                        }
                        else
                        {
                            // ContractCode is forced into the identity column with IDENTITY_INSERT
                            // so contract codes stay identical between the two databases.
                            string InsertQuery = @" SET IDENTITY_INSERT dbo.Contract ON INSERT INTO dbo.Contract  (ContractCode,Name,Arabic_Name,Period,Probation,ProbationDurationByDays,WDName,FixedTerm,Closed,ContractGroupCode) VALUES(@ContractCode,@Name,@Arabic_Name,@Period,@Probation,@ProbationDurationByDays,@WDName,@FixedTerm,@Closed,@ContractGroupCode) SET IDENTITY_INSERT dbo.Contract OFF";
                            var cod = db.Execute(InsertQuery, Contract);
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In ContractsTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts VacationType rows, the widest table here; the local list is named like the type
        /// and is only iterated.
        /// </summary>
        private void VacationTypeTransfer()
        {
            try
            {
                List<VacationType> VacationType;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    VacationType =
                        Sourceconnection.Query<VacationType>("SELECT  *   from VacationType where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (VacationType Type in VacationType)
                    {
                        var id = db.Query<int>("SELECT VacationCode from dbo.VacationType where VacationCode=@Code", new
                        {
                            Code = Type.VacationCode
                        }).Count();

                        if (id > 0)
                        {

                            // The update writes only a subset of the insert's columns. Columns
                            // that appear only in the INSERT, such as ExceptionDaysPerYear,
                            // HidingInLeavesView, WDName and DeductionDays, get their value when
                            // the row is first created and are not refreshed on later copies.
                            string upDtosql = @"Update dbo.VacationType  set Name= @Name ,Arabic_Name=@Arabic_Name,Abbreviation=@Abbreviation,discount=@discount,BandCode=@BandCode,AnnalLessenDue=@AnnalLessenDue,DayoffLessenDue=@DayoffLessenDue,HolidayLessenDue=@HolidayLessenDue,ByRequest=@ByRequest,MYColor=@MYColor,Closed=@Closed,FinanceEffect=@FinanceEffect,ConnectWithBus=@ConnectWithBus,DeductH=@DeductH,TransportationAllowance=@TransportationAllowance,VacationCollectCode=@VacationCollectCode,HidInDiscrepancy=@HidInDiscrepancy,Present=@Present,RequestSystem=@RequestSystem,HidinAttendanceSystem=@HidinAttendanceSystem,OutofHolidayPayment=@OutofHolidayPayment,AutomaticPenalty=@AutomaticPenalty ,MaximumDaysConsumedPerYear=@MaximumDaysConsumedPerYear ,TheMinimumNumberOfDaysAtATime=@TheMinimumNumberOfDaysAtATime,TheMaximumNumberOfDaysAtATime=@TheMaximumNumberOfDaysAtATime ,BonusEffect=@BonusEffect,MandatoryComment=@MandatoryComment,AttachedFileMandatory=@AttachedFileMandatory,FixedNumberOfDays=@FixedNumberOfDays  where VacationCode=@VacationCode";
                            var cod = db.Execute(upDtosql, Type);
                        }
                        else
                        {
                             // Each @name here is filled from the same-named property of the
                             // VacationType object, so a column added to this list needs a
                             // matching property, or SQL Server reports an undeclared variable.
                             // IDENTITY_INSERT lets VacationCode keep the source value.
                             string InsertQuery = @" SET IDENTITY_INSERT [dbo].[VacationType] ON INSERT INTO dbo.VacationType  (VacationCode ,Name ,Arabic_Name ,Abbreviation,discount,BandCode,AnnalLessenDue,DayoffLessenDue,HolidayLessenDue,ByRequest,MYColor,Closed,FinanceEffect,ConnectWithBus,DeductH,TransportationAllowance,VacationCollectCode,HidInDiscrepancy,Present,RequestSystem,HidinAttendanceSystem,OutofHolidayPayment,AutomaticPenalty,ExceptionDaysPerYear,HidingInLeavesView,FlexibleTimeTaken,AnnalLessenInCaseMoreDays,DayoffLessenInCaseMoreDays,HolidayLessenInCaseMoreDays,DeductThisDaysInEndOfServiceReward,DeductThisDaysInEndOfVacationBalance,VirtualWorkingHours,OutOfTotalAvailableHours,ForShowOnlyInAttendanceSystem,DropHolidayBalance,MaximumDaysConsumedPerYear,DeductionDays,HidInAttendanceSystemTemporary,WDName,OutOfImportAttendanceSheet,AccountHours,ConvertToPresentLetterInAttendanceSystem,YealyEvaluationPoint,YealyEvaluationExemption,DeductThisDaysWithPayWayByDays,TheMinimumNumberOfDaysAtATime,TheMaximumNumberOfDaysAtATime,BonusEffect,MandatoryComment,AttachedFileMandatory,FixedNumberOfDays) VALUES(@VacationCode, @Name, @Arabic_Name ,@Abbreviation,@discount,@BandCode ,@AnnalLessenDue ,@DayoffLessenDue ,@HolidayLessenDue ,@ByRequest ,@MYColor ,@Closed ,@FinanceEffect ,@ConnectWithBus ,@DeductH ,@TransportationAllowance ,@VacationCollectCode ,@HidInDiscrepancy ,@Present ,@RequestSystem ,@HidinAttendanceSystem ,@OutofHolidayPayment ,@AutomaticPenalty ,@ExceptionDaysPerYear ,@HidingInLeavesView ,@FlexibleTimeTaken ,@AnnalLessenInCaseMoreDays ,@DayoffLessenInCaseMoreDays ,@HolidayLessenInCaseMoreDays ,@DeductThisDaysInEndOfServiceReward ,@DeductThisDaysInEndOfVacationBalance ,@VirtualWorkingHours ,@OutOfTotalAvailableHours ,@ForShowOnlyInAttendanceSystem ,@DropHolidayBalance ,@MaximumDaysConsumedPerYear ,@DeductionDays ,@HidInAttendanceSystemTemporary ,@WDName ,@OutOfImportAttendanceSheet ,@AccountHours ,@ConvertToPresentLetterInAttendanceSystem ,@YealyEvaluationPoint,@YealyEvaluationExemption,@DeductThisDaysWithPayWayByDays,@TheMinimumNumberOfDaysAtATime,@TheMaximumNumberOfDaysAtATime,@BonusEffect,@MandatoryComment,@AttachedFileMandatory,@FixedNumberOfDays) SET IDENTITY_INSERT [dbo].[VacationType] OFF";

                            var cod = db.Execute(InsertQuery, Type);
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In VacationTypeTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Upserts TimePermissionsKinds rows keyed by ComeLateOrOutEarly, refreshing Name and
        /// Arabic_Name; the insert uses no IDENTITY_INSERT and there is no per-row catch.
        /// </summary>
        private void TimmPermissionKindTransfer()
        {
            try
            {
                List<TimePermissionsKind> TimePermissionsKinds;
                using (IDbConnection Sourceconnection = new SqlConnection(SourceConnection))
                {
                    TimePermissionsKinds =
                        Sourceconnection.Query<TimePermissionsKind>("SELECT  *   from TimePermissionsKinds where MDT>=@mdt", new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (TimePermissionsKind Type in TimePermissionsKinds)
                    {
                        // ComeLateOrOutEarly serves as the lookup key for this table; a count
                        // above zero means the kind exists.
                        var id = db.Query<int>("SELECT ComeLateOrOutEarly from dbo.TimePermissionsKinds where ComeLateOrOutEarly=@Code", new
                        {
                            Code = Type.ComeLateOrOutEarly
                        }).Count();

                        if (id > 0)
                        {

                            string upDtosql = @"Update dbo.TimePermissionsKinds  set Name= @Name ,Arabic_Name=@Arabic_Name   where ComeLateOrOutEarly=@ComeLateOrOutEarly";
                            var cod = db.Execute(upDtosql, Type);
                        }
                        else
                        {
                            string InsertQuery = @"INSERT INTO dbo.TimePermissionsKinds  (ComeLateOrOutEarly ,Name ,Arabic_Name) VALUES(@ComeLateOrOutEarly, @Name, @Arabic_Name)";
                            var cod = db.Execute(InsertQuery, Type);
                        }
                    }
                    
                }


            }

            catch (Exception ex)
            {
                // Handles any failure from the read or the loop; rows already written before the
                // failure remain in the destination.
                CreateErrorFileAndWritErro(ex, " In TimmPermissionKindTransfer on Time:  ");
            }

        }





    }
}
