/*
 * Copies several HR lookup and reference tables, such as resignation reasons, HR statuses,
 * holidays, penalties and religions, from the source SQL Server database into the destination
 * database using Dapper. Most methods read the source rows whose MDT is on or after the date part
 * of getDate. For each row they query the destination by key and run an UPDATE when a match exists
 * or an INSERT otherwise. The holiday map works differently: it deletes the destination rows for
 * the current year onward and inserts them again. Each method opens its own short-lived
 * connections and passes any exception to CreateErrorFileAndWritErro, so one failing table does
 * not stop the caller.
 */
using DAL.DestinationTransfer;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.TransferData
{
   public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Upserts resignation reasons keyed by ResignationCode. A failure on any row ends the
        /// loop, but rows already written stay in the destination because no transaction wraps
        /// them.
        /// </summary>
        private void ResignatioReasonTransfer()
        {
            try
            {
                List<ResignationReasons> AllResignatioReasonSource;
                // The source rows are fully loaded with ToList and the source connection is
                // disposed before the destination connection opens, so the two databases are never
                // held open together.
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    // MDT is compared with getDate.Date, which is midnight of that day, so a row
                    // modified at any time on that day or later is picked up. Rows older than that
                    // are not touched in the destination.
                    AllResignatioReasonSource = sourceDb.Query<ResignationReasons>("SELECT  ResignationCode,Name,Arabic_Name,GeneralTerminatedCode,NotCalculatedWithTurnover FROM  dbo.ResignationReasons where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllResignatioReasonSource)
                    {
                        // Counts the rows returned for the key rather than reading a value, so
                        // zero means absent and one or more means present. If the destination held
                        // duplicate keys, the UPDATE below would change all of them.
                        int checkone = destinationDb.Query<int>("SELECT ResignationCode from dbo.ResignationReasons where ResignationCode=@ResignationCode  ", new { ResignationCode = list.ResignationCode }).Count();
                        if (checkone > 0)
                        {
                            var sql = @"Update dbo.ResignationReasons  set Name=@Name,Arabic_Name=@Arabic_Name,GeneralTerminatedCode=@GeneralTerminatedCode,NotCalculatedWithTurnover=@NotCalculatedWithTurnover   where ResignationCode=@ResignationCode ";
                            // Dapper binds @Name, @ResignationCode and the other parameters from
                            // the same-named properties of the source object, so the property
                            // names must match the parameter names.
                            var addresult = destinationDb.Execute(sql, list);
                        }
                        else
                        {
                            // ResignationCode is inserted explicitly, so the destination keeps the
                            // same codes as the source.
                            var sql = @"INSERT INTO dbo.ResignationReasons  (ResignationCode,Name,Arabic_Name,GeneralTerminatedCode,NotCalculatedWithTurnover  ) VALUES(@ResignationCode,@Name,@Arabic_Name,@GeneralTerminatedCode,@NotCalculatedWithTurnover   )";
                            var addresult = destinationDb.Execute(sql, list);
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the method returns normally to its
                // caller.
                CreateErrorFileAndWritErro(ex, " In ResignatioReasonTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts HR status rows keyed by HRStatusCode, copying every column the source query
        /// selects. It follows the same fetch, check, update-or-insert flow, and the first failing
        /// row aborts the rest.
        /// </summary>
        private void HRStatusTransfer()
        {
            try
            {
                List<HRStatus> AllHRStatusSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllHRStatusSource = sourceDb.Query<HRStatus>("select HRStatusCode,Name,Arabic_Name,PayStatusCode,OutOfAttendanceMachine,OutOfCount,OutOfAttendanceSystem,TerminatedProcedure,StatusProcedureCode,HRActive FROM dbo.HRStatus where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllHRStatusSource)
                    {
                        // One round trip per source row: a destination SELECT, followed by either
                        // an UPDATE or an INSERT.
                        int checkone = destinationDb.Query<int>("SELECT HRStatusCode from dbo.HRStatus where HRStatusCode=@HRStatusCode  ", new { HRStatusCode = list.HRStatusCode }).Count();
                        if (checkone > 0)
                        {
                            var sql = @"Update dbo.HRStatus  set Name=@Name,Arabic_Name=@Arabic_Name,PayStatusCode=@PayStatusCode,OutOfAttendanceMachine=@OutOfAttendanceMachine,OutOfCount=@OutOfCount,OutOfAttendanceSystem=@OutOfAttendanceSystem,TerminatedProcedure=@TerminatedProcedure,StatusProcedureCode=@StatusProcedureCode,HRActive=@HRActive    where HRStatusCode=@HRStatusCode ";
                            var addresult = destinationDb.Execute(sql, list);
                        }
                        else
                        {
                            var sql = @"INSERT INTO dbo.HRStatus  (HRStatusCode,Name,Arabic_Name,PayStatusCode,OutOfAttendanceMachine,OutOfCount,OutOfAttendanceSystem,TerminatedProcedure,StatusProcedureCode,HRActive  ) VALUES(@HRStatusCode,@Name,@Arabic_Name,@PayStatusCode,@OutOfAttendanceMachine,@OutOfCount,@OutOfAttendanceSystem,@TerminatedProcedure,@StatusProcedureCode,@HRActive   )";
                            var addresult = destinationDb.Execute(sql, list);
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In HRStatusTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Upserts vacation calculation methods keyed by VacationCalcCode. A failing row stops the
        /// remaining rows from being processed.
        /// </summary>
        private void VacationCalculationWaysTransfer()
        {
            try
            {
                List<VacationCalculationWays> AllVacationCalculationSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    // The selected column list has to line up with the property names of
                    // VacationCalculationWays for Dapper to fill them.
                    AllVacationCalculationSource = sourceDb.Query<VacationCalculationWays>("select VacationCalcCode,Name,Arabic_Name,LessThanTen,MoreThanTenOr50,Dayoff,TakeHoliday,HolidayAccordToCalendar,DayoffAccordToCalendar,CalculateAccord,Discount6Month,BalnceVactionInScreenAnnualOnly,CalculateDueAndConsumptionBetweenStartAndEndofContract,StartContract,EndContract,IgnoreAnyConsumption,RemoveAnyDayoffBalanceAfterCloseMonth,RemoveAnyHolidayBalanceAfterCloseMonth,Months1,Months2,Months3,Months4,Months5,DueA1,DueA2,DueA3,DueA4,DueA5,DueB1,DueB2,DueB3,DueB4,DueB5,DistantAreaBalance,PostAnnualConsumeToDayoff,DayoffMinimum,PostingBalanceToNextYearAnnual,PostingBalanceToNextYearDayoff,PostingBalanceToNextYearHolidays,HolidaysBalanceAlwaysZero,BalnceVactionInScreen,AnnualPostingTo,DayoffPostingTo,HolidaysPostingTo,RemoveAnyDayoffBalanceAfterCloseMonthDaysCount,DayoffFactorNonConsumption,HolidayFactorNonConsumption,ConsumptionTheHolidaysCorrespondHolidayDate,ConsumptionTheDayoffCorrespondDayoffDate,DistributionByDays,DropDayoffBalanceDueInCaseOfCameDuringAnotherVacation FROM dbo.VacationCalculationWays where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllVacationCalculationSource)
                    {
                        int checkone = destinationDb.Query<int>("SELECT VacationCalcCode from dbo.VacationCalculationWays where VacationCalcCode=@VacationCalcCode  ", new { VacationCalcCode = list.VacationCalcCode }).Count();
                        if (checkone > 0)
                        {
                            // The UPDATE and the INSERT below write VacationCalcCode, Name,
                            // Arabic_Name and LessThanTen.
                            var sql = @"Update dbo.VacationCalculationWays  set Name=@Name,Arabic_Name=@Arabic_Name,LessThanTen=@LessThanTen    where VacationCalcCode=@VacationCalcCode ";
                            var addresult = destinationDb.Execute(sql, list);
                        }
                        else
                        {
                            var sql = @"INSERT INTO dbo.VacationCalculationWays  (VacationCalcCode,Name,Arabic_Name,LessThanTen  ) VALUES(@VacationCalcCode,@Name,@Arabic_Name,@LessThanTen   )";
                            var addresult = destinationDb.Execute(sql, list);
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In VacationCalculationWaysTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Replaces the holiday calendar from 1 January of the current year onward, rather than
        /// merging by key. Past years in the destination are left as they are.
        /// </summary>
        private void HolidyMapTransfer()
        {
            try
            {
                // Built from DateTime.Now, not from getDate. If the current year is Y, MyDate is
                // midnight on 1 January of Y, and every holiday dated in Y or later is selected.
                DateTime MyDate = new DateTime(DateTime.Now.Year, 1, 1);
                List<HolidyMap> AllHolidyMapSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllHolidyMapSource = sourceDb.Query<HolidyMap>("select DayDate,Name,Arabic_Name,Type,Serial,MyYear,OnlyReligionCode,DayDateHijri FROM dbo.HolidaysMap where DayDate>=@MyDate", new { MyDate = MyDate }).ToList();
                }

                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {
                    // The delete runs only when the source returned at least one holiday, so an
                    // empty source leaves the existing destination calendar in place. Without this
                    // guard, an empty read would wipe the calendar.
                    if (AllHolidyMapSource.Count > 0)
                        destinationDb.Execute("delete from  dbo.HolidaysMap where DayDate>=@MyDate", new { MyDate = MyDate });
                    foreach (var list in AllHolidyMapSource)
                    {
                        // A zero OnlyReligionCode is stored as NULL, so a value of 0 in the source
                        // becomes NULL in the destination.
                        if (list.OnlyReligionCode == 0)
                            list.OnlyReligionCode = null;
                        // This is a plain INSERT with no existence check, which relies on the
                        // delete above having removed the same date range first.
                        var sql = @"INSERT INTO dbo.HolidaysMap  (DayDate,Name,Arabic_Name,Type,MyYear,OnlyReligionCode,DayDateHijri  ) VALUES(@DayDate,@Name,@Arabic_Name,@Type,@MyYear,@OnlyReligionCode,@DayDateHijri   )";
                        var addresult = destinationDb.Execute(sql, list);
                    }
                }


            }
            catch (Exception ex)
            {
                // If an exception occurs after the delete, the inserts that had not yet run are
                // lost for that range until the next run.
                CreateErrorFileAndWritErro(ex, " In HolidyMapTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Upserts time schedule types keyed by TimeScheduleTypeCode, using the same MDT filter and
        /// the same per-row check as the other lookup tables.
        /// </summary>
        private void TimeScheduleTypesTransfer()
        {
            try
            {
                List<TimeScheduleTypes> AllTimeScheduleTypesSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllTimeScheduleTypesSource = sourceDb.Query<TimeScheduleTypes>("select TimeScheduleTypeCode,Name,Arabic_Name,DayoffNumber1,DayoffNumber2,OutOfAutomaticSetWeekendDayInAttendanceSheet FROM dbo.TimeScheduleTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllTimeScheduleTypesSource)
                    {
                        // A nonzero count selects the UPDATE branch, and zero selects the INSERT
                        // branch that carries the source key.
                        int checkone = destinationDb.Query<int>("SELECT TimeScheduleTypeCode from dbo.TimeScheduleTypes where TimeScheduleTypeCode=@TimeScheduleTypeCode ", new { TimeScheduleTypeCode = list.TimeScheduleTypeCode }).Count();
                        if (checkone > 0)
                        {
                            var sql = @"Update dbo.TimeScheduleTypes  set Name=@Name,Arabic_Name=@Arabic_Name,DayoffNumber1=@DayoffNumber1,DayoffNumber2=@DayoffNumber2,OutOfAutomaticSetWeekendDayInAttendanceSheet=@OutOfAutomaticSetWeekendDayInAttendanceSheet   where TimeScheduleTypeCode=@TimeScheduleTypeCode ";
                            var addresult = destinationDb.Execute(sql, list);
                        }
                        else
                        {
                            var sql = @"INSERT INTO dbo.TimeScheduleTypes  (TimeScheduleTypeCode,Name,Arabic_Name,DayoffNumber1,DayoffNumber2,OutOfAutomaticSetWeekendDayInAttendanceSheet  ) VALUES(@TimeScheduleTypeCode,@Name,@Arabic_Name,@DayoffNumber1,@DayoffNumber2,@OutOfAutomaticSetWeekendDayInAttendanceSheet   )";
                            var addresult = destinationDb.Execute(sql, list);
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In TimeScheduleTypesTransfer on Time:  ");
            }

        }


        /// <summary>
        /// Upserts air ticket entitlements keyed by EmployeeCode. On an existing employee only
        /// AirlineCode is overwritten.
        /// </summary>
        private void AirTicketDueTransfer()
        {
            try
            {
                List<AirTicketDue> AllAirTicketDueSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    // select * returns every source column, and Dapper maps each one onto an
                    // AirTicketDue property with the same name.
                    AllAirTicketDueSource = sourceDb.Query<AirTicketDue>("select * FROM dbo.AirTicketDue where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllAirTicketDueSource)
                    {
                        // The existence check matches on EmployeeCode alone, so each employee is
                        // treated as having one row. Every destination row for that employee gets
                        // the same AirlineCode.
                        int checkone = destinationDb.Query<int>("SELECT EmployeeCode from dbo.AirTicketDue where EmployeeCode=@EmployeeCode ", new { EmployeeCode = list.EmployeeCode }).Count();
                        if (checkone > 0)
                        {
                            var sql = @"Update dbo.AirTicketDue  set AirlineCode=@AirlineCode  where EmployeeCode=@EmployeeCode ";
                            var addresult = destinationDb.Execute(sql, list);
                        }
                        else
                        {
                            // A new row gets only EmployeeCode and AirlineCode. Any other
                            // destination columns take their defaults.
                            var sql = @"INSERT INTO dbo.AirTicketDue  (EmployeeCode,AirlineCode ) VALUES(@EmployeeCode,@AirlineCode )";
                            var addresult = destinationDb.Execute(sql, list);
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In AirTicketDueTransfer on Time:  ");
            }

        }


        /// <summary>
        /// Upserts promotion reasons keyed by PromotionReasonCode. It fills in a missing name from
        /// the other language before writing.
        /// </summary>
        private void PromotionReasonsTransfer()
        {
            try
            {
                List<PromotionReason> AllPromotionReasonSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllPromotionReasonSource = sourceDb.Query<PromotionReason>("select * FROM dbo.PromotionReasons where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllPromotionReasonSource)
                    {
                        int checkone = destinationDb.Query<int>("SELECT PromotionReasonCode from dbo.PromotionReasons where PromotionReasonCode=@PromotionReasonCode ", new { PromotionReasonCode = list.PromotionReasonCode }).Count();
                        // For example, Name "X" with Arabic_Name null becomes Arabic_Name "X". The
                        // next check does the reverse, and if both are null both stay null.
                        if (list.Arabic_Name == null)
                        {
                            list.Arabic_Name = list.Name;
                        }
                        if (list.Name == null)
                        {
                            list.Name = list.Arabic_Name;
                        }
                        if (checkone > 0)
                        {
                            var sql = @"Update dbo.PromotionReasons  set Name=@Name ,Arabic_Name=@Arabic_Name,SocialIncrease=@SocialIncrease where PromotionReasonCode=@PromotionReasonCode ";
                            var addresult = destinationDb.Execute(sql, list);
                        }
                        else
                        {
                            // IDENTITY_INSERT is switched on and off inside the same batch and
                            // session, so the source PromotionReasonCode is written into the
                            // identity column. SQL Server allows only one table per session to
                            // have it on at a time.
                            var sql = @"SET IDENTITY_INSERT dbo.PromotionReasons ON INSERT INTO dbo.PromotionReasons  (PromotionReasonCode,Name,Arabic_Name,SocialIncrease ) VALUES(@PromotionReasonCode,@Name,@Arabic_Name,@SocialIncrease ) SET IDENTITY_INSERT dbo.PromotionReasons OFF";
                            var addresult = destinationDb.Execute(sql, list);
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PromotionReasonsTransfer on Time:  ");
            }

        }



        /// <summary>
        /// Upserts penalty categories keyed by PenaltyCategoryCode. Each row is wrapped in its own
        /// try, so a failing row is logged and the loop moves on to the next one.
        /// </summary>
        private void PenaltyCategoriesTransfer()
        {
            try
            {
                List<PenaltyCategories> AllPenaltyCategoriesSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllPenaltyCategoriesSource = sourceDb.Query<PenaltyCategories>("select * FROM dbo.PenaltyCategories where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllPenaltyCategoriesSource)
                    {
                        try
                        {
                            int checkone = destinationDb.Query<int>("SELECT PenaltyCategoryCode from dbo.PenaltyCategories where PenaltyCategoryCode=@PenaltyCategoryCode ", new { PenaltyCategoryCode = list.PenaltyCategoryCode }).Count();

                            if (checkone > 0)
                            {
                                // MDT is copied from the source along with the data, so the
                                // destination keeps the source modification time instead of
                                // setting its own.
                                var sql = @"Update dbo.PenaltyCategories  set Name=@Name ,Arabic_Name=@Arabic_Name,Closed=@Closed,MDT=@MDT where PenaltyCategoryCode=@PenaltyCategoryCode ";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                            else
                            {
                                var sql = @"INSERT INTO dbo.PenaltyCategories  (PenaltyCategoryCode,Name,Arabic_Name,Closed,MDT ) VALUES(@PenaltyCategoryCode,@Name,@Arabic_Name,@Closed,@MDT  )";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                        }
                        catch (Exception ex)
                        {
                            // This label marks a single-row failure. The label in the outer catch
                            // marks a failure reading the source or opening the destination.
                            CreateErrorFileAndWritErro(ex, " In PenaltyCategoriesTransferList on Time:  ");
                        }



                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PenaltyCategoriesTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Upserts the penalty list keyed by PenaltyCode, with per-row error handling so one bad
        /// row does not stop the rest.
        /// </summary>
        private void PenaltiesListTransfer()
        {
            try
            {
                List<PenaltiesList> AllPenaltiesListSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllPenaltiesListSource = sourceDb.Query<PenaltiesList>("select * FROM dbo.PenaltiesList where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllPenaltiesListSource)
                    {
                        try
                        {
                            int checkone = destinationDb.Query<int>("SELECT PenaltyCode from dbo.PenaltiesList where PenaltyCode=@PenaltyCode ", new { PenaltyCode = list.PenaltyCode }).Count();

                            if (checkone > 0)
                            {
                                // PenaltyCategoryCode is written here as well. Rows whose category
                                // exists in the destination therefore depend on
                                // PenaltyCategoriesTransfer having already copied that category.
                                var sql = @"Update dbo.PenaltiesList  set Name=@Name ,Arabic_Name=@Arabic_Name,Amount1=@Amount1,Amount2=@Amount2,Amount3=@Amount3,Amount4=@Amount4,AmountValue=@AmountValue,Closed=@Closed,PenaltyCategoryCode=@PenaltyCategoryCode where PenaltyCode=@PenaltyCode ";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                            else
                            {
                                  // IDENTITY_INSERT is turned on only around this single INSERT,
                                  // which keeps the source PenaltyCode and frees the session for
                                  // other tables afterward.
                                  var sql = @" SET IDENTITY_INSERT [dbo].[PenaltiesList] ON INSERT INTO dbo.PenaltiesList  (PenaltyCode,Name,Arabic_Name,Amount1,Amount2,Amount3,Amount4,AmountValue,Closed,PenaltyCategoryCode ) VALUES(@PenaltyCode,@Name,@Arabic_Name,@Amount1,@Amount2,@Amount3,@Amount4,@AmountValue,@Closed,@PenaltyCategoryCode  ) SET IDENTITY_INSERT [dbo].[PenaltiesList] OFF";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In PenaltiesListTransferList on Time:  ");
                        }



                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PenaltiesListTransfer on Time:  ");
            }

        }
        /// <summary>
        /// Upserts employee penalty records. They are matched on Serial, not on PenaltyCode, so
        /// each record is handled on its own.
        /// </summary>
        private void PenaltiesTransfer()
        {
            try
            {
                List<Penalties> AllPenaltiesSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    AllPenaltiesSource = sourceDb.Query<Penalties>("select * FROM dbo.Penalties where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in AllPenaltiesSource)
                    {
                       try
                        {
                            // The query selects PenaltyCode but only the row count is used, so
                            // this is purely an existence test on Serial.
                            int checkone = destinationDb.Query<int>("SELECT PenaltyCode from dbo.Penalties where Serial=@Serial ", new { Serial = list.Serial }).Count();

                            if (checkone > 0)
                            {
                                // The update rewrites every data column, including EmployeeCode
                                // and PenaltyCode, from the source record with the same Serial.
                                var sql = @"Update dbo.Penalties  set EmployeeCode=@EmployeeCode ,PenaltyCode=@PenaltyCode,Once=@Once,Date=@Date,Amount=@Amount,Period=@Period,PYear=@PYear,Closed=@Closed,ExpirationDate=@ExpirationDate where Serial=@Serial ";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                            else
                            {
                                // Serial is inserted directly without IDENTITY_INSERT, unlike the
                                // other tables in this class that keep their source keys.
                                var sql = @"INSERT INTO dbo.Penalties  (Serial,EmployeeCode,PenaltyCode,Once,Date,Amount,Period,PYear,Closed,ExpirationDate ) VALUES(@Serial,@EmployeeCode,@PenaltyCode,@Once,@Date,@Amount,@Period,@PYear,@Closed,@ExpirationDate  )";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In PenaltiesTransferList on Time:  ");
                        }



                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PenaltiesTransfer on Time:  ");
            }

        }


        /// <summary>
        /// Upserts religion names keyed by ReligionCode, with each row in its own try so failures
        /// are logged per row.
        /// </summary>
        private void ReligionTransfer()
        {
            try
            {
                List<Religion> ReligionSource;
                using (IDbConnection sourceDb = new SqlConnection(SourceConnection))
                {
                    ReligionSource = sourceDb.Query<Religion>("SELECT  ReligionCode ,Name  ,Arabic_Name from dbo.Religion where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection destinationDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var list in ReligionSource)
                    {
                        try
                        {
                            // Returns one row per matching ReligionCode, and Count turns that into
                            // the present or absent test used just below.
                            int checkone = destinationDb.Query<int>("SELECT  ReligionCode from dbo.Religion  where ReligionCode=@ReligionCode",
                              new
                              {
                                  ReligionCode = list.ReligionCode
                              }
                          ).Count();
                            if (checkone > 0)
                            {
                                var sql = "Update dbo.Religion  set Name= @Name ,Arabic_Name=@Arabic_Name  where ReligionCode=@ReligionCode";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                            else
                            {

                                // Keeps the source ReligionCode in the destination identity column
                                // by enabling IDENTITY_INSERT only for this one statement.
                                var sql = @" SET IDENTITY_INSERT dbo.Religion ON  INSERT INTO dbo.Religion  (ReligionCode ,Name ,Arabic_Name) VALUES(@ReligionCode, @Name, @Arabic_Name ) SET IDENTITY_INSERT dbo.Religion OFF";
                                var addresult = destinationDb.Execute(sql, list);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In ReligionTransferList on Time:  ");
                        }



                    }

                }


            }
            catch (Exception ex)
            {
                // Reached only when reading the source or opening the destination fails.
                // Individual row failures are logged inside the loop instead.
                CreateErrorFileAndWritErro(ex, " In ReligionTransfer on Time:  ");
            }

        }

    }

}
