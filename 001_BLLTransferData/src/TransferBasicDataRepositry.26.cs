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
        #region TimeAttendance
        /// <summary>
        /// Copies TimePermissions rows changed on or after getDate's day from the source to the
        /// destination, matched on MySerial: a match is updated, otherwise the row is inserted
        /// with the source's MySerial.
        /// </summary>
        private void TimePermissionTransfer()
        {
            try
            {
                List<TimePermissions> allData;
                using (IDbConnection conn = new SqlConnection(SourceConnection))
                {
                    allData = conn.Query<TimePermissions>("SELECT MySerial,EmployeeCode,Reason,PermissionsDate,TimeFrom,TimeTo,TotalMinutes,TotalMinutesActual,AddBy,AddDate,LastChangeBy,ChangeDate,MainType,ComeLateOrOutEarly,TimePermissionCode,Closed,EquivalentDate,Approved1,Approved1UserFullName,Approved1Date,Approved1Comment,Approved2,Approved2UserFullName,Approved2Date,Approved2Comment,Status,CurrentBalance,NewBalance,PermissionsDateHijri,PYear,Period,InsteadOfTimeSignCode,PartCode,WebLinkSerial FROM dbo.TimePermissions where MDT>=@mdt",
                        new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {
                            int result = destDB.Query<int>("SELECT MySerial from dbo.TimePermissions where MySerial=@MySerial", new { MySerial = item.MySerial }).Count();
                            if (result > 0)
                            {
                                string sql = "Update dbo.TimePermissions  set EmployeeCode=@EmployeeCode,Reason=@Reason,PermissionsDate=@PermissionsDate,TimeFrom=@TimeFrom,TimeTo=@TimeTo,TotalMinutes=@TotalMinutes,TotalMinutesActual=@TotalMinutesActual,AddBy=@AddBy,AddDate=@AddDate,LastChangeBy=@LastChangeBy,ChangeDate=@ChangeDate,MainType=@MainType,ComeLateOrOutEarly=@ComeLateOrOutEarly,TimePermissionCode=@TimePermissionCode,Closed=@Closed,EquivalentDate=@EquivalentDate,Approved1=@Approved1,Approved1UserFullName=@Approved1UserFullName,Approved1Date=@Approved1Date,Approved1Comment=@Approved1Comment,Approved2=@Approved2,Approved2UserFullName=@Approved2UserFullName,Approved2Date=@Approved2Date,Approved2Comment=@Approved2Comment,Status=@Status,CurrentBalance=@CurrentBalance,NewBalance=@NewBalance,PermissionsDateHijri=@PermissionsDateHijri,PYear=@PYear,Period=@Period,InsteadOfTimeSignCode=@InsteadOfTimeSignCode,PartCode=@PartCode,WebLinkSerial=@WebLinkSerial  where MySerial=@MySerial";
                                int res = destDB.Execute(sql, item);
                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.TimePermissions  (MySerial,EmployeeCode,Reason,PermissionsDate,TimeFrom,TimeTo,TotalMinutes,TotalMinutesActual,AddBy,AddDate,LastChangeBy,ChangeDate,MainType,ComeLateOrOutEarly,TimePermissionCode,Closed,EquivalentDate,Approved1,Approved1UserFullName,Approved1Date,Approved1Comment,Approved2,Approved2UserFullName,Approved2Date,Approved2Comment,Status,CurrentBalance,NewBalance,PermissionsDateHijri,PYear,Period,InsteadOfTimeSignCode,PartCode,WebLinkSerial) VALUES(@MySerial,@EmployeeCode,@Reason,@PermissionsDate,@TimeFrom,@TimeTo,@TotalMinutes,@TotalMinutesActual,@AddBy,@AddDate,@LastChangeBy,@ChangeDate,@MainType,@ComeLateOrOutEarly,@TimePermissionCode,@Closed,@EquivalentDate,@Approved1,@Approved1UserFullName,@Approved1Date,@Approved1Comment,@Approved2,@Approved2UserFullName,@Approved2Date,@Approved2Comment,@Status,@CurrentBalance,@NewBalance,@PermissionsDateHijri,@PYear,@Period,@InsteadOfTimeSignCode,@PartCode,@WebLinkSerial)";
                                int res = destDB.Execute(sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimePermissionTransfer List on Time:  "); }
                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimePermissionTransfer on Time:  "); }
        }

        /// <summary>
        /// Copies TimeSheet rows changed on or after getDate's day from the source to the
        /// destination, matched on EmployeeCode, PYear and Period. A row holds one period and its
        /// day columns [01] to [31], the same columns LeaveTransactionTransferToTimeSheet writes.
        /// An updated row takes the day columns the source has filled and keeps the others, so
        /// the leave abbreviations written into it before (TimeAttendance runs that first) stay.
        /// </summary>
        private void TimeSheetTransfer()
        {
            try
            {
                // "01" to "31": the day column names, as the callers format them with "00".
                string[] days = Enumerable.Range(1, 31).Select(d => d.ToString("00")).ToArray();
                List<IDictionary<string, object>> allData;
                using (IDbConnection conn = new SqlConnection(SourceConnection))
                {
                    // There is no class with the day columns, so each row is read as Dapper's
                    // name-to-value row.
                    allData = conn.Query("SELECT EmployeeCode,PYear,Period," + string.Join(",", days.Select(d => "[" + d + "]")) + " FROM dbo.TimeSheet where MDT>=@mdt",
                        new { mdt = getDate.Date }).Cast<IDictionary<string, object>>().ToList();
                }
                // The parameter of column [01] is @Day01, and so on, because a parameter name
                // starting with a digit is not safe.
                string setDays = string.Join(",", days.Select(d => "[" + d + "]=ISNULL(@Day" + d + ",[" + d + "])"));
                string insertColumns = string.Join(",", days.Select(d => "[" + d + "]"));
                string insertValues = string.Join(",", days.Select(d => "@Day" + d));
                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {
                            DynamicParameters parameters = new DynamicParameters();
                            parameters.Add("EmployeeCode", item["EmployeeCode"]);
                            parameters.Add("PYear", item["PYear"]);
                            parameters.Add("Period", item["Period"]);
                            foreach (string d in days)
                            {
                                parameters.Add("Day" + d, item[d]);
                            }
                            int result = destDB.Query<int>("SELECT EmployeeCode from dbo.TimeSheet where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period", parameters).Count();
                            if (result > 0)
                            {
                                string sql = "Update dbo.TimeSheet  set " + setDays + "  where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period";
                                int res = destDB.Execute(sql, parameters);
                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.TimeSheet  (EmployeeCode,PYear,Period," + insertColumns + ") VALUES(@EmployeeCode,@PYear,@Period," + insertValues + ")";
                                int res = destDB.Execute(sql, parameters);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimeSheetTransfer List on Time:  "); }
                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimeSheetTransfer on Time:  "); }
        }

        /// <summary>
        /// Copies the punches that the payroll (ERP) holds in TimeCheckInOutPureData, changed on or
        /// after getDate's day, to the destination, matched on the source's SerialAuto: a match is
        /// updated, otherwise the row is inserted with the same SerialAuto.
        /// </summary>
        private void TimeSheetFromERPTransfer()
        {
            try
            {
                List<DAL.TransferData.TimeCheckInOutPureData> allData;
                using (IDbConnection conn = new SqlConnection(SourceConnection))
                {
                    allData = conn.Query<DAL.TransferData.TimeCheckInOutPureData>("SELECT SerialAuto,EmployeeCode,CHECKTIMEText,MachineNumber,MyDate,SureDate,MyTime,InOut,OriginalInOut,OtherType,AddBy,AddDate,LastChangeBy,ChangeDate,Ignored,MachineEmployeeCode,WithDeductDays,MyDateHijri,ConvertedLineLogInToOutNextDay FROM dbo.TimeCheckInOutPureData where MDT>=@mdt",
                        new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {
                            int result = destDB.Query<int>("SELECT SerialAuto from dbo.TimeCheckInOutPureData where SerialAuto=@SerialAuto", new { SerialAuto = item.SerialAuto }).Count();
                            if (result > 0)
                            {
                                string sql = "Update dbo.TimeCheckInOutPureData  set EmployeeCode=@EmployeeCode,CHECKTIMEText=@CHECKTIMEText,MachineNumber=@MachineNumber,MyDate=@MyDate,SureDate=@SureDate,MyTime=@MyTime,InOut=@InOut,OriginalInOut=@OriginalInOut,OtherType=@OtherType,AddBy=@AddBy,AddDate=@AddDate,LastChangeBy=@LastChangeBy,ChangeDate=@ChangeDate,Ignored=@Ignored,MachineEmployeeCode=@MachineEmployeeCode,WithDeductDays=@WithDeductDays,MyDateHijri=@MyDateHijri,ConvertedLineLogInToOutNextDay=@ConvertedLineLogInToOutNextDay  where SerialAuto=@SerialAuto";
                                int res = destDB.Execute(sql, item);
                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.TimeCheckInOutPureData  (SerialAuto,EmployeeCode,CHECKTIMEText,MachineNumber,MyDate,SureDate,MyTime,InOut,OriginalInOut,OtherType,AddBy,AddDate,LastChangeBy,ChangeDate,Ignored,MachineEmployeeCode,WithDeductDays,MyDateHijri,ConvertedLineLogInToOutNextDay) VALUES(@SerialAuto,@EmployeeCode,@CHECKTIMEText,@MachineNumber,@MyDate,@SureDate,@MyTime,@InOut,@OriginalInOut,@OtherType,@AddBy,@AddDate,@LastChangeBy,@ChangeDate,@Ignored,@MachineEmployeeCode,@WithDeductDays,@MyDateHijri,@ConvertedLineLogInToOutNextDay)";
                                int res = destDB.Execute(sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimeSheetFromERPTransfer List on Time:  "); }
                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimeSheetFromERPTransfer on Time:  "); }
        }

        /// <summary>
        /// Works like CheckResultNetfound, for the monthly TimeAttend tables of the destination,
        /// such as "TimeAttend201701": returns true when the table can be read or has just been
        /// created, and false on any other SQL error. The CREATE TABLE must list every column that
        /// SyncTimeAttendance writes.
        /// </summary>
        private bool CheckTimeAttendancefound(string table)
        {
            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                {
                    List<double> getdata = conn.Query<double>("SELECT TOP 1 MySerial from " + table).ToList();
                    return true;
                }
            }
            catch (SqlException e)
            {
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                    {
                        conn.Execute("create table " + table + "(MySerial float NOT NULL PRIMARY KEY, EmployeeCode int NOT NULL, [Date] datetime NOT NULL, AcTimeIn nvarchar(10) NULL, AcTimeOut nvarchar(10) NULL, OriginalTimeIn nvarchar(10) NULL, OriginalTimeOut nvarchar(10) NULL, MyComment nvarchar(255) NULL, AddBy nvarchar(50) NULL, AddDate datetime NULL, LastChangeBy nvarchar(50) NULL, ChangeDate datetime NULL, [Action] tinyint NULL, Modified bit NULL, VacationCode tinyint NULL, ComeLateMinutes int NULL, OutEarlyMinutes int NULL, TimePermissionsMySerialIn int NULL, TimePermissionsMySerialOut int NULL, DefaultInCode tinyint NULL, DefaultOutCode tinyint NULL, DefaultVacationCode tinyint NULL, LenkSerial float NULL, WorkMinutes int NULL, DateOut datetime NULL, OverMinutes int NULL, LeaveEarlyMinutes int NULL, OverApproval int NULL, MissionOut nvarchar(10) NULL, MissionReturn nvarchar(10) NULL, MissionType int NULL, DateIn datetime NULL, ShiftCode int NULL, ModifiedIN bit NULL, ModifiedOut bit NULL, Department nvarchar(50) NULL, HR nvarchar(50) NULL, Mac nvarchar(50) NULL, OverApprovalComment nvarchar(255) NULL, TimeIn1 nvarchar(10) NULL, TimeIn2 nvarchar(10) NULL, TimeIn3 nvarchar(10) NULL, TimeIn4 nvarchar(10) NULL, TimeOut1 nvarchar(10) NULL, TimeOut2 nvarchar(10) NULL, TimeOut3 nvarchar(10) NULL, TimeOut4 nvarchar(10) NULL, OverTimeRate float NULL, OvertimeSign bit NULL, Credits float NULL, DayoffOverTime float NULL, AttendanceMyComment nvarchar(255) NULL, LateMinutesDeductConfirmed float NULL, LateSign bit NULL, ShortMinutes float NULL, ShortMinutesConfirmed float NULL, ShortMinutesSign bit NULL, HolidayOverTime float NULL, TimePermissionsMinutes float NULL, TimePermissionsComment nvarchar(255) NULL, DaysDeductLate float NULL, DaysDeductShort float NULL, DaysDeductMiss float NULL, WrongNumber int NULL, DateHijri nvarchar(20) NULL, DVacationCode tinyint NULL)");
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the source's attendance rows into the destination's table of the same name,
        /// matched on MySerial: a match is updated, otherwise the row is inserted with the same
        /// MySerial. conn is the destination connection, closed, and no transaction is used, so
        /// each row is written on its own and a failing row is logged and skipped. DVacationCode
        /// is always written, so rows from the overload that does not read it get null there.
        /// </summary>
        private void SyncTimeAttendance(List<DAL.TransferData.TimeAttend143605> rows, IDbConnection conn, string table)
        {
            foreach (var item in rows)
            {
                try
                {
                    int result = conn.Query<double>("SELECT MySerial from " + table + " where MySerial=@MySerial", new { MySerial = item.MySerial }).Count();
                    if (result > 0)
                    {
                        string sql = "Update " + table + "  set EmployeeCode=@EmployeeCode,[Date]=@Date,AcTimeIn=@AcTimeIn,AcTimeOut=@AcTimeOut,OriginalTimeIn=@OriginalTimeIn,OriginalTimeOut=@OriginalTimeOut,MyComment=@MyComment,AddBy=@AddBy,AddDate=@AddDate,LastChangeBy=@LastChangeBy,ChangeDate=@ChangeDate,[Action]=@Action,Modified=@Modified,VacationCode=@VacationCode,ComeLateMinutes=@ComeLateMinutes,OutEarlyMinutes=@OutEarlyMinutes,TimePermissionsMySerialIn=@TimePermissionsMySerialIn,TimePermissionsMySerialOut=@TimePermissionsMySerialOut,DefaultInCode=@DefaultInCode,DefaultOutCode=@DefaultOutCode,DefaultVacationCode=@DefaultVacationCode,LenkSerial=@LenkSerial,WorkMinutes=@WorkMinutes,DateOut=@DateOut,OverMinutes=@OverMinutes,LeaveEarlyMinutes=@LeaveEarlyMinutes,OverApproval=@OverApproval,MissionOut=@MissionOut,MissionReturn=@MissionReturn,MissionType=@MissionType,DateIn=@DateIn,ShiftCode=@ShiftCode,ModifiedIN=@ModifiedIN,ModifiedOut=@ModifiedOut,Department=@Department,HR=@HR,Mac=@Mac,OverApprovalComment=@OverApprovalComment,TimeIn1=@TimeIn1,TimeIn2=@TimeIn2,TimeIn3=@TimeIn3,TimeIn4=@TimeIn4,TimeOut1=@TimeOut1,TimeOut2=@TimeOut2,TimeOut3=@TimeOut3,TimeOut4=@TimeOut4,OverTimeRate=@OverTimeRate,OvertimeSign=@OvertimeSign,Credits=@Credits,DayoffOverTime=@DayoffOverTime,AttendanceMyComment=@AttendanceMyComment,LateMinutesDeductConfirmed=@LateMinutesDeductConfirmed,LateSign=@LateSign,ShortMinutes=@ShortMinutes,ShortMinutesConfirmed=@ShortMinutesConfirmed,ShortMinutesSign=@ShortMinutesSign,HolidayOverTime=@HolidayOverTime,TimePermissionsMinutes=@TimePermissionsMinutes,TimePermissionsComment=@TimePermissionsComment,DaysDeductLate=@DaysDeductLate,DaysDeductShort=@DaysDeductShort,DaysDeductMiss=@DaysDeductMiss,WrongNumber=@WrongNumber,DateHijri=@DateHijri,DVacationCode=@DVacationCode  where MySerial=@MySerial";
                        int res = conn.Execute(sql, item);
                    }
                    else
                    {
                        string sql = "INSERT INTO " + table + "  (MySerial,EmployeeCode,[Date],AcTimeIn,AcTimeOut,OriginalTimeIn,OriginalTimeOut,MyComment,AddBy,AddDate,LastChangeBy,ChangeDate,[Action],Modified,VacationCode,ComeLateMinutes,OutEarlyMinutes,TimePermissionsMySerialIn,TimePermissionsMySerialOut,DefaultInCode,DefaultOutCode,DefaultVacationCode,LenkSerial,WorkMinutes,DateOut,OverMinutes,LeaveEarlyMinutes,OverApproval,MissionOut,MissionReturn,MissionType,DateIn,ShiftCode,ModifiedIN,ModifiedOut,Department,HR,Mac,OverApprovalComment,TimeIn1,TimeIn2,TimeIn3,TimeIn4,TimeOut1,TimeOut2,TimeOut3,TimeOut4,OverTimeRate,OvertimeSign,Credits,DayoffOverTime,AttendanceMyComment,LateMinutesDeductConfirmed,LateSign,ShortMinutes,ShortMinutesConfirmed,ShortMinutesSign,HolidayOverTime,TimePermissionsMinutes,TimePermissionsComment,DaysDeductLate,DaysDeductShort,DaysDeductMiss,WrongNumber,DateHijri,DVacationCode) VALUES(@MySerial,@EmployeeCode,@Date,@AcTimeIn,@AcTimeOut,@OriginalTimeIn,@OriginalTimeOut,@MyComment,@AddBy,@AddDate,@LastChangeBy,@ChangeDate,@Action,@Modified,@VacationCode,@ComeLateMinutes,@OutEarlyMinutes,@TimePermissionsMySerialIn,@TimePermissionsMySerialOut,@DefaultInCode,@DefaultOutCode,@DefaultVacationCode,@LenkSerial,@WorkMinutes,@DateOut,@OverMinutes,@LeaveEarlyMinutes,@OverApproval,@MissionOut,@MissionReturn,@MissionType,@DateIn,@ShiftCode,@ModifiedIN,@ModifiedOut,@Department,@HR,@Mac,@OverApprovalComment,@TimeIn1,@TimeIn2,@TimeIn3,@TimeIn4,@TimeOut1,@TimeOut2,@TimeOut3,@TimeOut4,@OverTimeRate,@OvertimeSign,@Credits,@DayoffOverTime,@AttendanceMyComment,@LateMinutesDeductConfirmed,@LateSign,@ShortMinutes,@ShortMinutesConfirmed,@ShortMinutesSign,@HolidayOverTime,@TimePermissionsMinutes,@TimePermissionsComment,@DaysDeductLate,@DaysDeductShort,@DaysDeductMiss,@WrongNumber,@DateHijri,@DVacationCode)";
                        int res = conn.Execute(sql, item);
                    }
                }
                catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In SyncTimeAttendance List on Time:  "); }
            }
        }

        /// <summary>
        /// For periods that start on day 1: the period is the calendar month pYear/period, so it
        /// has that month's days (31 for the months in otherMonth, 28 or 29 for February, 30
        /// otherwise). day is the 1-based day counted from the period's first day; a day past the
        /// period's end moves on into the following periods. dayNumber gets the day column in the
        /// period reached and selectedDate a date in that period (secondDate moved on by as many
        /// months). Example: day 33 of period 4 (30 days) gives column 03 of period 5.
        /// </summary>
        private void HandleStartPeriodFromOne(int pYear, int period, DateTime secondDate, int[] otherMonth, double day, ref double dayNumber, ref DateTime selectedDate)
        {
            DateTime month = new DateTime(pYear, period, 1);
            dayNumber = day;
            selectedDate = secondDate;
            while (true)
            {
                int daysInPeriod = otherMonth.Contains(month.Month) ? 31 : month.Month == 2 ? (DateTime.IsLeapYear(month.Year) ? 29 : 28) : 30;
                if (dayNumber <= daysInPeriod) return;
                dayNumber -= daysInPeriod;
                month = month.AddMonths(1);
                selectedDate = selectedDate.AddMonths(1);
            }
        }

        /// <summary>
        /// For periods that start after day 1: period pYear/period runs from the start day of the
        /// previous calendar month to the day before the start day of its own month, so it has as
        /// many days as the previous month. Otherwise the same as HandleStartPeriodFromOne.
        /// Example: with start day 21, period 3 of a non-leap year runs from 21 February to
        /// 20 March, 28 days, so day 30 gives column 02 of period 4.
        /// </summary>
        private void HandleStartPeriodFromOther(int pYear, int period, DateTime secondDate, int[] otherMonth, double day, ref double dayNumber, ref DateTime selectedDate)
        {
            DateTime previousMonth = new DateTime(pYear, period, 1).AddMonths(-1);
            HandleStartPeriodFromOne(previousMonth.Year, previousMonth.Month, secondDate, otherMonth, day, ref dayNumber, ref selectedDate);
        }
        #endregion
    }
}
