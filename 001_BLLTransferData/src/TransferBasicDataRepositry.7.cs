/*
 * Copies leave and vacation-balance rows changed on or after a cutoff from the source SQL Server
 * database to the destination one, and carries leave deletions across. Each transfer method first
 * reads the qualifying source rows into a list with Dapper and lets that connection close. It then
 * walks the list against the destination, looking a row up by its key columns and sending an
 * UPDATE when it exists or an INSERT when it does not. The cutoff is the date part of the class
 * member getDate, and SourceConnection and DestinationConnection come from the class, so all four
 * methods share those settings. Exceptions are caught and handed to CreateErrorFileAndWritErro
 * instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Dapper;
using RestSharp;
using BLL.TransferData.WorkFlow;
using DAL.DestinationTransfer;
using Models.Admin;


namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {

        /// <summary>
        /// Upserts VacationDue rows keyed on EmployeeCode plus PYear, copying every monthly
        /// balance, total, discount and consumption column along with Open_Balanc and PYB2 to PYB4.
        /// </summary>
        private void VacationDue()
        {
            try
            {


                // The list is filled and the source connection disposed before any destination
                // work starts, so the whole changed set is held in memory at once.
                List<DAL.DestinationTransfer.VacationDue> GetVacationDue;
                using (IDbConnection reader = new SqlConnection(SourceConnection))
                {
                    // Passing getDate.Date drops the time of day. If getDate holds 14:30 on some
                    // day, @mdt becomes midnight of that day, so a row stamped 09:00 the same day
                    // is picked up, while one stamped late the day before is not.
                    GetVacationDue = reader.Query<DAL.DestinationTransfer.VacationDue>(" SELECT  [EmployeeCode],[PYear],[AnnualBalance01],[AnnualBalance02],[AnnualBalance03],[AnnualBalance04],[AnnualBalance05],[AnnualBalance06],[AnnualBalance07],[AnnualBalance08],[AnnualBalance09],[AnnualBalance10],[AnnualBalance11],[AnnualBalance12],[DayoffBalance01],[DayoffBalance02],[DayoffBalance03],[DayoffBalance04],[DayoffBalance05],[DayoffBalance06],[DayoffBalance07],[DayoffBalance08],[DayoffBalance09],[DayoffBalance10],[DayoffBalance11],[DayoffBalance12],[HolidayBalance01],[HolidayBalance02],[HolidayBalance03],[HolidayBalance04],[HolidayBalance05],[HolidayBalance06],[HolidayBalance07],[HolidayBalance08],[HolidayBalance09],[HolidayBalance10],[HolidayBalance11],[HolidayBalance12] ,[FourthBalance01],[FourthBalance02],[FourthBalance03],[FourthBalance04],[FourthBalance05],[FourthBalance06],[FourthBalance07],[FourthBalance08],[FourthBalance09],[FourthBalance10],[FourthBalance11],[FourthBalance12],Annual01,Annual02,Annual03,Annual04,Annual05,Annual06,Annual07,Annual08,Annual09,Annual10,Annual11,Annual12,DiscountAnnual01,DiscountAnnual02,DiscountAnnual03,DiscountAnnual04,DiscountAnnual05,DiscountAnnual06,DiscountAnnual07,DiscountAnnual08,DiscountAnnual09,DiscountAnnual10,DiscountAnnual11,DiscountAnnual12,ConsumeAnnual01,ConsumeAnnual02,ConsumeAnnual03,ConsumeAnnual04,ConsumeAnnual05,ConsumeAnnual06,ConsumeAnnual07,ConsumeAnnual08,ConsumeAnnual09,ConsumeAnnual10,ConsumeAnnual11,ConsumeAnnual12,Dayoff01,Dayoff02,Dayoff03,Dayoff04,Dayoff05,Dayoff06,Dayoff07,Dayoff08,Dayoff09,Dayoff10,Dayoff11,Dayoff12,DiscountDayoff01,DiscountDayoff02,DiscountDayoff03,DiscountDayoff04 ,DiscountDayoff05,DiscountDayoff06,DiscountDayoff07,DiscountDayoff08,DiscountDayoff09,DiscountDayoff10,DiscountDayoff11,DiscountDayoff12,ConsumeDayoff01,ConsumeDayoff02,ConsumeDayoff03,ConsumeDayoff04,ConsumeDayoff05,ConsumeDayoff06,ConsumeDayoff07,ConsumeDayoff08,ConsumeDayoff09,ConsumeDayoff10,ConsumeDayoff11,ConsumeDayoff12,Holiday01,Holiday02,Holiday03,Holiday04,Holiday05,Holiday06,Holiday07,Holiday08,Holiday09,Holiday10,Holiday11,Holiday12,DiscountHoliday01,DiscountHoliday02,DiscountHoliday03,DiscountHoliday04,DiscountHoliday05,DiscountHoliday06,DiscountHoliday07,DiscountHoliday08,DiscountHoliday09,DiscountHoliday10,DiscountHoliday11,DiscountHoliday12,ConsumeHoliday01,ConsumeHoliday02,ConsumeHoliday03,ConsumeHoliday04,ConsumeHoliday05,ConsumeHoliday06,ConsumeHoliday07,ConsumeHoliday08,ConsumeHoliday09,ConsumeHoliday10,ConsumeHoliday11,ConsumeHoliday12,Open_Balanc,PYB2,PYB3,PYB4 FROM [dbo].[VacationDue] where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }


                // A single destination connection serves the whole loop. Dapper opens a closed
                // connection for each call and closes it again afterwards.
                using (IDbConnection wr = new SqlConnection(DestinationConnection))
                {
                    // The try block is the loop body, so a row that fails is logged and the loop
                    // goes on to the next row. The outer catch only sees failures in reading the
                    // source or in setting up the loop.
                    foreach (var v in GetVacationDue)
                        try
                        {
                            // The lookup uses the same EmployeeCode and PYear pair as the WHERE
                            // clause of the UPDATE below. The result is only used as a count,
                            // where any value above zero means the row already exists.
                            var check = wr.Query<int>(" SELECT EmployeeCode from dbo.VacationDue where EmployeeCode=@Code and PYear=@PYear ", new { Code = v.EmployeeCode, PYear = v.PYear }).Count();

                            // The existence check and the following write are separate statements
                            // with no transaction around them.
                            if (check > 0)
                            {
                                // The key columns EmployeeCode and PYear are not in the SET list.
                                // Every other column in the SELECT above is overwritten from the
                                // source row, including nulls.
                                string commandtext = "Update dbo.VacationDue  set AnnualBalance01=@AnnualBalance01,AnnualBalance02=@AnnualBalance02,AnnualBalance03=@AnnualBalance03,AnnualBalance04=@AnnualBalance04,AnnualBalance05=@AnnualBalance05,AnnualBalance06=@AnnualBalance06,AnnualBalance07=@AnnualBalance07,AnnualBalance08=@AnnualBalance08,AnnualBalance09=@AnnualBalance09,AnnualBalance10=@AnnualBalance10,AnnualBalance11=@AnnualBalance11,AnnualBalance12=@AnnualBalance12,DayoffBalance01=@DayoffBalance01,DayoffBalance02=@DayoffBalance02,DayoffBalance03=@DayoffBalance03,DayoffBalance04=@DayoffBalance04,DayoffBalance05=@DayoffBalance05,DayoffBalance06=@DayoffBalance06,DayoffBalance07=@DayoffBalance07,DayoffBalance08=@DayoffBalance08,DayoffBalance09=@DayoffBalance09,DayoffBalance10=@DayoffBalance10,DayoffBalance11=@DayoffBalance11,DayoffBalance12=@DayoffBalance12,HolidayBalance01=@HolidayBalance01,HolidayBalance02=@HolidayBalance02,HolidayBalance03=@HolidayBalance03,HolidayBalance04=@HolidayBalance04,HolidayBalance05=@HolidayBalance05,HolidayBalance06=@HolidayBalance06,HolidayBalance07=@HolidayBalance07,HolidayBalance08=@HolidayBalance08,HolidayBalance09=@HolidayBalance09,HolidayBalance10=@HolidayBalance10,HolidayBalance11=@HolidayBalance11,HolidayBalance12=@HolidayBalance12,FourthBalance01=@FourthBalance01,FourthBalance02=@FourthBalance02,FourthBalance03=@FourthBalance03,FourthBalance04=@FourthBalance04,FourthBalance05=@FourthBalance05,FourthBalance06=@FourthBalance06,FourthBalance07=@FourthBalance07,FourthBalance08=@FourthBalance08,FourthBalance09=@FourthBalance09,FourthBalance10=@FourthBalance10,FourthBalance11=@FourthBalance11,FourthBalance12=@FourthBalance12 ,Annual01=@Annual01,Annual02=@Annual02,Annual03=@Annual03,Annual04=@Annual04,Annual05=@Annual05,Annual06=@Annual06,Annual07=@Annual07,Annual08=@Annual08,Annual09=@Annual09,Annual10=@Annual10,Annual11=@Annual11,Annual12=@Annual12,DiscountAnnual01=@DiscountAnnual01,DiscountAnnual02=@DiscountAnnual02,DiscountAnnual03=@DiscountAnnual03,DiscountAnnual04=@DiscountAnnual04,DiscountAnnual05=@DiscountAnnual05,DiscountAnnual06=@DiscountAnnual06,DiscountAnnual07=@DiscountAnnual07,DiscountAnnual08=@DiscountAnnual08,DiscountAnnual09=@DiscountAnnual09,DiscountAnnual10=@DiscountAnnual10,DiscountAnnual11=@DiscountAnnual11,DiscountAnnual12=@DiscountAnnual12,ConsumeAnnual01=@ConsumeAnnual01,ConsumeAnnual02=@ConsumeAnnual02,ConsumeAnnual03=@ConsumeAnnual03,ConsumeAnnual04=@ConsumeAnnual04,ConsumeAnnual05=@ConsumeAnnual05,ConsumeAnnual06=@ConsumeAnnual06,ConsumeAnnual07=@ConsumeAnnual07,ConsumeAnnual08=@ConsumeAnnual08,ConsumeAnnual09=@ConsumeAnnual09,ConsumeAnnual10=@ConsumeAnnual10,ConsumeAnnual11=@ConsumeAnnual11,ConsumeAnnual12=@ConsumeAnnual12,Dayoff01=@Dayoff01,Dayoff02=@Dayoff02,Dayoff03=@Dayoff03,Dayoff04=@Dayoff04,Dayoff05=@Dayoff05,Dayoff06=@Dayoff06,Dayoff07=@Dayoff07,Dayoff08=@Dayoff08,Dayoff09=@Dayoff09,Dayoff10=@Dayoff10,Dayoff11=@Dayoff11,Dayoff12=@Dayoff12,DiscountDayoff01=@DiscountDayoff01,DiscountDayoff02=@DiscountDayoff02,DiscountDayoff03=@DiscountDayoff03,DiscountDayoff04 =@DiscountDayoff04,DiscountDayoff05=@DiscountDayoff05,DiscountDayoff06=@DiscountDayoff06,DiscountDayoff07=@DiscountDayoff07,DiscountDayoff08=@DiscountDayoff08,DiscountDayoff09=@DiscountDayoff09,DiscountDayoff10=@DiscountDayoff10,DiscountDayoff11=@DiscountDayoff11,DiscountDayoff12=@DiscountDayoff12,ConsumeDayoff01=@ConsumeDayoff01,ConsumeDayoff02=@ConsumeDayoff02,ConsumeDayoff03=@ConsumeDayoff03,ConsumeDayoff04=@ConsumeDayoff04,ConsumeDayoff05=@ConsumeDayoff05,ConsumeDayoff06=@ConsumeDayoff06,ConsumeDayoff07=@ConsumeDayoff07,ConsumeDayoff08=@ConsumeDayoff08,ConsumeDayoff09=@ConsumeDayoff09,ConsumeDayoff10=@ConsumeDayoff10,ConsumeDayoff11=@ConsumeDayoff11,ConsumeDayoff12=@ConsumeDayoff12,Holiday01=@Holiday01,Holiday02=@Holiday02,Holiday03=@Holiday03,Holiday04=@Holiday04,Holiday05=@Holiday05,Holiday06=@Holiday06,Holiday07=@Holiday07,Holiday08=@Holiday08,Holiday09=@Holiday09,Holiday10=@Holiday10,Holiday11=@Holiday11,Holiday12=@Holiday12,DiscountHoliday01=@DiscountHoliday01,DiscountHoliday02=@DiscountHoliday02,DiscountHoliday03=@DiscountHoliday03,DiscountHoliday04=@DiscountHoliday04,DiscountHoliday05=@DiscountHoliday05,DiscountHoliday06=@DiscountHoliday06,DiscountHoliday07=@DiscountHoliday07,DiscountHoliday08=@DiscountHoliday08,DiscountHoliday09=@DiscountHoliday09,DiscountHoliday10=@DiscountHoliday10,DiscountHoliday11=@DiscountHoliday11,DiscountHoliday12=@DiscountHoliday12,ConsumeHoliday01=@ConsumeHoliday01,ConsumeHoliday02=@ConsumeHoliday02,ConsumeHoliday03=@ConsumeHoliday03,ConsumeHoliday04=@ConsumeHoliday04,ConsumeHoliday05=@ConsumeHoliday05,ConsumeHoliday06=@ConsumeHoliday06,ConsumeHoliday07=@ConsumeHoliday07,ConsumeHoliday08=@ConsumeHoliday08,ConsumeHoliday09=@ConsumeHoliday09,ConsumeHoliday10=@ConsumeHoliday10,ConsumeHoliday11=@ConsumeHoliday11,ConsumeHoliday12=@ConsumeHoliday12,Open_Balanc=@Open_Balanc,PYB2=@PYB2,PYB3=@PYB3,PYB4=@PYB4  where EmployeeCode=@EmployeeCode and PYear=@PYear ";
                                // Dapper binds each @name in the command to the property of the
                                // same name on v, so the VacationDue model's property names must
                                // match these column names.
                                var r = wr.Execute(commandtext, v);
                            }
                            else
                            {
                                // The column list and VALUES list run in the same order as the
                                // SELECT, so a new column has to be added to the SELECT, the
                                // UPDATE and both lists here.
                                string commandtext = "INSERT INTO dbo.VacationDue  (EmployeeCode,PYear,AnnualBalance01,AnnualBalance02,AnnualBalance03,AnnualBalance04,AnnualBalance05,AnnualBalance06,AnnualBalance07,AnnualBalance08,AnnualBalance09,AnnualBalance10,AnnualBalance11,AnnualBalance12,DayoffBalance01,DayoffBalance02,DayoffBalance03,DayoffBalance04,DayoffBalance05,DayoffBalance06,DayoffBalance07,DayoffBalance08,DayoffBalance09,DayoffBalance10,DayoffBalance11,DayoffBalance12,HolidayBalance01,HolidayBalance02,HolidayBalance03,HolidayBalance04,HolidayBalance05,HolidayBalance06,HolidayBalance07,HolidayBalance08,HolidayBalance09,HolidayBalance10,HolidayBalance11,HolidayBalance12,FourthBalance01,FourthBalance02,FourthBalance03,FourthBalance04,FourthBalance05,FourthBalance06,FourthBalance07,FourthBalance08,FourthBalance09,FourthBalance10,FourthBalance11,FourthBalance12,Annual01,Annual02,Annual03,Annual04,Annual05,Annual06,Annual07,Annual08,Annual09,Annual10,Annual11,Annual12,DiscountAnnual01,DiscountAnnual02,DiscountAnnual03,DiscountAnnual04,DiscountAnnual05,DiscountAnnual06,DiscountAnnual07,DiscountAnnual08,DiscountAnnual09,DiscountAnnual10,DiscountAnnual11,DiscountAnnual12,ConsumeAnnual01,ConsumeAnnual02,ConsumeAnnual03,ConsumeAnnual04,ConsumeAnnual05,ConsumeAnnual06,ConsumeAnnual07,ConsumeAnnual08,ConsumeAnnual09,ConsumeAnnual10,ConsumeAnnual11,ConsumeAnnual12,Dayoff01,Dayoff02,Dayoff03,Dayoff04,Dayoff05,Dayoff06,Dayoff07,Dayoff08,Dayoff09,Dayoff10,Dayoff11,Dayoff12,DiscountDayoff01,DiscountDayoff02,DiscountDayoff03,DiscountDayoff04 ,DiscountDayoff05,DiscountDayoff06,DiscountDayoff07,DiscountDayoff08,DiscountDayoff09,DiscountDayoff10,DiscountDayoff11,DiscountDayoff12,ConsumeDayoff01,ConsumeDayoff02,ConsumeDayoff03,ConsumeDayoff04,ConsumeDayoff05,ConsumeDayoff06,ConsumeDayoff07,ConsumeDayoff08,ConsumeDayoff09,ConsumeDayoff10,ConsumeDayoff11,ConsumeDayoff12,Holiday01,Holiday02,Holiday03,Holiday04,Holiday05,Holiday06,Holiday07,Holiday08,Holiday09,Holiday10,Holiday11,Holiday12,DiscountHoliday01,DiscountHoliday02,DiscountHoliday03,DiscountHoliday04,DiscountHoliday05,DiscountHoliday06,DiscountHoliday07,DiscountHoliday08,DiscountHoliday09,DiscountHoliday10,DiscountHoliday11,DiscountHoliday12,ConsumeHoliday01,ConsumeHoliday02,ConsumeHoliday03,ConsumeHoliday04,ConsumeHoliday05,ConsumeHoliday06,ConsumeHoliday07,ConsumeHoliday08,ConsumeHoliday09,ConsumeHoliday10,ConsumeHoliday11,ConsumeHoliday12,Open_Balanc,PYB2,PYB3,PYB4 ) VALUES(@EmployeeCode,@PYear,@AnnualBalance01,@AnnualBalance02,@AnnualBalance03,@AnnualBalance04,@AnnualBalance05,@AnnualBalance06,@AnnualBalance07,@AnnualBalance08,@AnnualBalance09,@AnnualBalance10,@AnnualBalance11,@AnnualBalance12,@DayoffBalance01,@DayoffBalance02,@DayoffBalance03,@DayoffBalance04,@DayoffBalance05,@DayoffBalance06,@DayoffBalance07,@DayoffBalance08,@DayoffBalance09,@DayoffBalance10,@DayoffBalance11,@DayoffBalance12,@HolidayBalance01,@HolidayBalance02,@HolidayBalance03,@HolidayBalance04,@HolidayBalance05,@HolidayBalance06,@HolidayBalance07,@HolidayBalance08,@HolidayBalance09,@HolidayBalance10,@HolidayBalance11,@HolidayBalance12,@FourthBalance01,@FourthBalance02,@FourthBalance03,@FourthBalance04,@FourthBalance05,@FourthBalance06,@FourthBalance07,@FourthBalance08,@FourthBalance09,@FourthBalance10,@FourthBalance11,@FourthBalance12,@Annual01,@Annual02,@Annual03,@Annual04,@Annual05,@Annual06,@Annual07,@Annual08,@Annual09,@Annual10,@Annual11,@Annual12,@DiscountAnnual01,@DiscountAnnual02,@DiscountAnnual03,@DiscountAnnual04,@DiscountAnnual05,@DiscountAnnual06,@DiscountAnnual07,@DiscountAnnual08,@DiscountAnnual09,@DiscountAnnual10,@DiscountAnnual11,@DiscountAnnual12,@ConsumeAnnual01,@ConsumeAnnual02,@ConsumeAnnual03,@ConsumeAnnual04,@ConsumeAnnual05,@ConsumeAnnual06,@ConsumeAnnual07,@ConsumeAnnual08,@ConsumeAnnual09,@ConsumeAnnual10,@ConsumeAnnual11,@ConsumeAnnual12,@Dayoff01,@Dayoff02,@Dayoff03,@Dayoff04,@Dayoff05,@Dayoff06,@Dayoff07,@Dayoff08,@Dayoff09,@Dayoff10,@Dayoff11,@Dayoff12,@DiscountDayoff01,@DiscountDayoff02,@DiscountDayoff03,@DiscountDayoff04 ,@DiscountDayoff05,@DiscountDayoff06,@DiscountDayoff07,@DiscountDayoff08,@DiscountDayoff09,@DiscountDayoff10,@DiscountDayoff11,@DiscountDayoff12,@ConsumeDayoff01,@ConsumeDayoff02,@ConsumeDayoff03,@ConsumeDayoff04,@ConsumeDayoff05,@ConsumeDayoff06,@ConsumeDayoff07,@ConsumeDayoff08,@ConsumeDayoff09,@ConsumeDayoff10,@ConsumeDayoff11,@ConsumeDayoff12,@Holiday01,@Holiday02,@Holiday03,@Holiday04,@Holiday05,@Holiday06,@Holiday07,@Holiday08,@Holiday09,@Holiday10,@Holiday11,@Holiday12,@DiscountHoliday01,@DiscountHoliday02,@DiscountHoliday03,@DiscountHoliday04,@DiscountHoliday05,@DiscountHoliday06,@DiscountHoliday07,@DiscountHoliday08,@DiscountHoliday09,@DiscountHoliday10,@DiscountHoliday11,@DiscountHoliday12,@ConsumeHoliday01,@ConsumeHoliday02,@ConsumeHoliday03,@ConsumeHoliday04,@ConsumeHoliday05,@ConsumeHoliday06,@ConsumeHoliday07,@ConsumeHoliday08,@ConsumeHoliday09,@ConsumeHoliday10,@ConsumeHoliday11,@ConsumeHoliday12,@Open_Balanc,@PYB2,@PYB3,@PYB4)";
                                var r = wr.Execute(commandtext, v);
                            }

                        }
                        catch (Exception e)
                        {
                            // Logs the single failed row and lets the loop continue. The message
                            // does not include the employee code, so only the exception text
                            // identifies the row.
                            CreateErrorFileAndWritErro(e, " In VacationDue List on Time:  ");
                        }
                }
            }

            catch (Exception e)
            {
                // Reached when the source query, the connection, or the enumeration itself fails.
                // In that case no further rows are processed in this call.
                CreateErrorFileAndWritErro(e, " In VacationDue on Time:  ");
            }
        }


        /// <summary>
        /// Transfers changed LeaveTransaction rows. Existence is checked by EmployeeCode and
        /// Serial, and Serial is sent on insert so that the source and destination rows carry the
        /// same serial.
        /// </summary>
        private void LeaveTransactionTransfer()
        {
            try
            {


                List<DAL.DestinationTransfer.LeaveTransaction> GetLeaveTransaction;
                using (IDbConnection reader = new SqlConnection(SourceConnection))
                {
                    // [Return] is bracketed because RETURN is a reserved word in T-SQL. The same
                    // bracketing is needed in the UPDATE and INSERT below.
                    GetLeaveTransaction = reader.Query<DAL.DestinationTransfer.LeaveTransaction>("SELECT Serial,EmployeeCode,VacationCode,FromDate,ToDate,FromDateHijri,ToDateHijri,Comment,DaysCount,AddBy,AddDate,LastChangeBy,ChangeDate,VacationRequestSerial,MainType,[Return],RequiredReturnNotification,FCClosed,VacationStatusCode  FROM dbo.LeaveTransaction   where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }


                using (IDbConnection wr = new SqlConnection(DestinationConnection))
                {
                    // As in VacationDue, each row has its own try, so one failure does not stop
                    // the rest of the list.
                    foreach (var v in GetLeaveTransaction)
                        try
                        {
                            // When this finds no row with this EmployeeCode and Serial, the INSERT
                            // branch runs.
                            var check = wr.Query<int>(" SELECT EmployeeCode from dbo.LeaveTransaction where EmployeeCode=@Code and Serial=@Serial  ", new { Code = v.EmployeeCode, Serial = v.Serial }).Count();

                            if (check > 0)
                            {
                                // This UPDATE matches on EmployeeCode and FromDate, not on Serial,
                                // and Serial is not in its SET list. Every destination row of that
                                // employee starting on that date receives these values.
                                string commandtext = "Update dbo.LeaveTransaction  set  EmployeeCode=@EmployeeCode,VacationCode=@VacationCode,FromDate=@FromDate,ToDate=@ToDate,FromDateHijri=@FromDateHijri,ToDateHijri=@ToDateHijri,Comment=@Comment,DaysCount=@DaysCount,AddBy=@AddBy,AddDate=@AddDate,LastChangeBy=@LastChangeBy,ChangeDate=@ChangeDate,VacationRequestSerial=@VacationRequestSerial,MainType=@MainType,[Return]=@Return,RequiredReturnNotification=@RequiredReturnNotification,FCClosed=@FCClosed,VacationStatusCode=@VacationStatusCode    where EmployeeCode=@EmployeeCode and FromDate=@FromDate ";
                                var r = wr.Execute(commandtext, v);
                            }
                            else
                            {
                                // The INSERT supplies Serial explicitly.
                                string commandtext = "INSERT INTO dbo.LeaveTransaction  (Serial,EmployeeCode,VacationCode,FromDate,ToDate,FromDateHijri,ToDateHijri,Comment,DaysCount,AddBy,AddDate,LastChangeBy,ChangeDate,VacationRequestSerial,MainType,[Return],RequiredReturnNotification,FCClosed,VacationStatusCode ) VALUES(@Serial,@EmployeeCode,@VacationCode,@FromDate,@ToDate,@FromDateHijri,@ToDateHijri,@Comment,@DaysCount,@AddBy,@AddDate,@LastChangeBy,@ChangeDate,@VacationRequestSerial,@MainType,@Return,@RequiredReturnNotification,@FCClosed,@VacationStatusCode)";
                                var r = wr.Execute(commandtext, v);
                            }

                        }
                        catch (Exception e)
                        {
                            // An exception whose message contains PK_LeaveTransaction is dropped
                            // without being logged, and the loop moves on. Any other row error is
                            // logged below.
                            if (e.Message.Contains("PK_LeaveTransaction"))
                            { }
                            else
                            {
                                // The message includes the employee code so that the failed row
                                // can be traced. v is still in scope inside the catch because the
                                // try is the loop body.
                                CreateErrorFileAndWritErro(e, " In LeaveTransactionTransfer List on Time:  Employee Code :" + v.EmployeeCode.ToString());
                            }
                        }
                }
            }

            catch (Exception e)
            {
                // Covers failures outside the per-row handling, such as the source read. After one
                // of these, nothing is transferred in this call.
                CreateErrorFileAndWritErro(e, " In LeaveTransactionTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Replays deletions: it reads the tombstone rows from the source LeaveTransactionsDeleted
        /// table, removes the matching destination LeaveTransaction rows, and then removes the
        /// tombstones themselves.
        /// </summary>
        private void DeleteLeaveTransaction()
        {
            try
            {


                List<DAL.DestinationTransfer.LeaveTransaction> GetLeaveTransaction;
                using (IDbConnection reader = new SqlConnection(SourceConnection))
                {
                    // Only Serial, EmployeeCode, VacationCode, FromDate and ToDate are read.
                    // EmployeeCode and FromDate are the only values the deletes below use.
                    GetLeaveTransaction = reader.Query<DAL.DestinationTransfer.LeaveTransaction>("SELECT Serial,EmployeeCode,VacationCode,FromDate,ToDate  FROM dbo.LeaveTransactionsDeleted   where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                // Each tombstone gets its own try and two short-lived connections, one to the
                // destination and one to the source.
                foreach (var v in GetLeaveTransaction)
                    try
                    {
                        // The destination delete runs first. If it throws, the source tombstone
                        // removal below is skipped, so the tombstone stays in the source and can
                        // be picked up again by a later run while its MDT still meets the cutoff.
                        using (IDbConnection wr = new SqlConnection(DestinationConnection))
                        {
                            // Matching is by EmployeeCode and FromDate, the same pair as the
                            // DELETE. A count of zero means there is nothing to delete in the
                            // destination, and the method goes straight on to the source step.
                            var check = wr.Query<int>(" SELECT EmployeeCode from dbo.LeaveTransaction where EmployeeCode=@Code and FromDate=@FromDate  ", new { Code = v.EmployeeCode, FromDate = v.FromDate }).Count();

                            if (check > 0)
                            {
                                // Every destination leave of this employee that starts on FromDate
                                // is removed, whatever its Serial.
                                string commandtext = "Delete from  dbo.LeaveTransaction   where EmployeeCode=@EmployeeCode and FromDate=@FromDate ";
                                var r = wr.Execute(commandtext, v);
                            }
                        }

                        // This step also runs when the destination had no matching row, so a
                        // tombstone is cleared once it has been applied or found to have no
                        // counterpart.
                        using (IDbConnection wr = new SqlConnection(SourceConnection))
                        {
                            var check = wr.Query<int>(" SELECT EmployeeCode from dbo.LeaveTransactionsDeleted where EmployeeCode=@Code and FromDate=@FromDate  ", new { Code = v.EmployeeCode, FromDate = v.FromDate }).Count();

                            if (check > 0)
                            {
                                // This deletes from the source database. After this point the
                                // deletion will not be replayed on a later run.
                                string commandtext = "Delete from  dbo.LeaveTransactionsDeleted   where EmployeeCode=@EmployeeCode and FromDate=@FromDate ";
                                var r = wr.Execute(commandtext, v);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Logs with the employee code. A failure in either delete leaves that
                        // tombstone's later state depending on which step threw, as described
                        // above.
                        CreateErrorFileAndWritErro(e, " In DeleteDestinationLeaveTransaction List on Time:  Employee Code :" + v.EmployeeCode.ToString());

                    }
            }

            catch (Exception e)
            {
                CreateErrorFileAndWritErro(e, " In DeleteLeaveTransaction on Time:  ");

            }
        }


        /// <summary>
        /// Upserts VacationsBalances rows keyed on EmployeeCode, PYear and Period. It is mapped
        /// through the WorkFlow VacationsBalances model rather than the DAL one.
        /// </summary>
        private void VacationsBalancesTransfer()
        {
            try
            {


                List<BLL.TransferData.WorkFlow.VacationsBalances> GetVacationsBalances;
                using (IDbConnection reader = new SqlConnection(SourceConnection))
                {
                    // The same date-only MDT cutoff as the other transfers selects which balance
                    // rows are copied.
                    GetVacationsBalances = reader.Query<BLL.TransferData.WorkFlow.VacationsBalances>(" SELECT EmployeeCode,PYear,Period,PAnnual,PDayOff,PHolidays,POther,DueAnnual,DueDayOff,DueHolidays,DueOther,BAnnual,BDayOff,BHolidays,BOther,CAnnual,CDayOff,CHolidays ,COther,DisAnnual,DisDayOff ,DisHolidays,DisOther,TAnnual,TDayOff,THolidays,TOther FROM dbo.VacationsBalances   where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }


                using (IDbConnection wr = new SqlConnection(DestinationConnection))
                {
                    // This loop has no per-row try. The first row that throws ends the loop, and
                    // the outer catch logs it. Rows after it are not written in this call, while
                    // rows before it stay written because nothing is rolled back.
                    foreach (var v in GetVacationsBalances)
                    {
                        // All three key columns take part in the check. A new Period for an
                        // existing employee and year therefore counts as absent and goes to the
                        // INSERT branch.
                        var check = wr.Query<int>(" SELECT EmployeeCode from dbo.VacationsBalances where EmployeeCode=@Code and PYear=@PYear and Period=@Period  ", new { Code = v.EmployeeCode, PYear = v.PYear, Period = v.Period }).Count();

                        if (check > 0)
                        {
                            // The key columns are left out of the SET list. The WHERE clause uses
                            // the same three keys as the existence check, so exactly the rows
                            // found there are updated.
                            string commandtext = "Update dbo.VacationsBalances  set  PAnnual=@PAnnual,PDayOff=@PDayOff,PHolidays=@PHolidays,POther=@POther,DueAnnual=@DueAnnual,DueDayOff=@DueDayOff,DueHolidays=@DueHolidays,DueOther=@DueOther,BAnnual=@BAnnual,BDayOff=@BDayOff,BHolidays=@BHolidays,BOther=@BOther,CAnnual=@CAnnual,CDayOff=@CDayOff,CHolidays=@CHolidays,COther=@COther,DisAnnual=@DisAnnual,DisDayOff=@DisDayOff ,DisHolidays=@DisHolidays,DisOther=@DisOther,TAnnual=@TAnnual,TDayOff=@TDayOff,THolidays=@THolidays,TOther=@TOther   where EmployeeCode=@EmployeeCode and  PYear=@PYear and Period=@Period ";
                            var r = wr.Execute(commandtext, v);
                        }
                        else
                        {
                            // The VALUES list is in the same order as the column list, and Dapper
                            // binds each @name from the property of the same name on v.
                            string commandtext = "INSERT INTO dbo.VacationsBalances  (EmployeeCode,PYear,Period,PAnnual,PDayOff,PHolidays,POther,DueAnnual,DueDayOff,DueHolidays,DueOther,BAnnual,BDayOff,BHolidays,BOther,CAnnual,CDayOff,CHolidays ,COther,DisAnnual,DisDayOff ,DisHolidays,DisOther,TAnnual,TDayOff,THolidays,TOther) VALUES(@EmployeeCode,@PYear,@Period,@PAnnual,@PDayOff,@PHolidays,@POther,@DueAnnual,@DueDayOff,@DueHolidays,@DueOther,@BAnnual,@BDayOff,@BHolidays,@BOther,@CAnnual,@CDayOff,@CHolidays,@COther,@DisAnnual,@DisDayOff ,@DisHolidays,@DisOther,@TAnnual,@TDayOff,@THolidays,@TOther)";
                            var r = wr.Execute(commandtext, v);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // This is the only handler in this method, so the log entry covers both
                // source-read failures and the first failing row.
                CreateErrorFileAndWritErro(e, " In VacationsBalancesTransfer on Time:  ");
            }
        }
    }
}
