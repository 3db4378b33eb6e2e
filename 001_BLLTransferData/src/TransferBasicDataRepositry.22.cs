/*
 * Copies payroll-result and attendance rows from the source SQL Server database to the destination
 * one, one year or month table at a time, using Dapper over SqlConnection. Table names such as
 * ResultNet2017, Results201612 or TimeAttend201701 are built from a date. The destination table is
 * probed first; the Check methods shown here create ResultNet and Results tables from an inline
 * schema when SQL Server reports error 208 (invalid object name). Rows are read from the source
 * into a list on one connection and then written on a separate destination connection: ResultNet
 * and ResultNetExtension rows are upserted after a per-row existence query, while a Results table
 * is cleared and fully reinserted. TimeAttendance assigns the entity contexts, runs the attendance
 * transfers in a fixed order and then calls Dispose.
 */
using Dapper;
using DAL.DestinationTransfer;
using DAL.TransferData;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Upserts the ResultNet rows of one payroll month: the year picks the table and the month
        /// is matched against Period. For date 2017-03-15 it reads ResultNet2017 rows with Period =
        /// 3 from the source and writes them into ResultNet2017 on the destination, keyed by
        /// EmployeeCode and Period. Destination rows that are absent from the source are left as
        /// they are.
        /// </summary>
        public void ResultNetTransfer(DateTime date)
        {
            // There is one table per year, e.g. 2017 gives "ResultNet2017", and the same name is
            // used on both servers.
            string tableName = "ResultNet" + date.Year;
            // Ensures the destination table exists, creating it if missing, before any source
            // read. A false result comes from a SqlException other than error 208 during the
            // probe, and it ends the transfer with nothing copied.
            if (!CheckResultNetfound(tableName)) return;
            // Starts empty, so if the source read below fails with a SqlException that is not
            // error 208, the write loop runs zero times.
            List<ResultNet2016> lstresultnet = new List<ResultNet2016>();
            try
            {

                // The source read finishes and its connection is disposed before the destination
                // connection is opened, so the two are not open together here.
                using (var conn = new System.Data.SqlClient.SqlConnection(SourceConnection))
                {
                    // Dapper maps each column to the same-named property of ResultNet2016 whatever
                    // the table's year. @month binds date.Month, so only one Period is read.
                    // Property names must match the column names exactly, because the same objects
                    // later serve as parameter sources for the UPDATE and INSERT.
                    lstresultnet = conn.Query<ResultNet2016>("SELECT EmployeeCode,Period,PYear,Name,Arabic_Name,GuestCode,Net,WorkDays,CurrencyCode,StringE,StringA,LEShare,CurrShare,StringLE,StringCurr,MaritalCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,LocationCode,LevelCode,CheekSerial,Annual,DayOff,Holidays,SickLeave,BankAccountNumber,BankCode,Active,DivisionName,DepartmentName,SectionName,PositionName,LocationName,LevelName,DivisionArabicName,DepartmentArabicName,SectionArabicName,PositionArabicName,LocationArabicName,LevelArabicName,BasicEmployeeShare,BasicCompanyShare,VariableEmployeeShare,VariableCompanyShare,MaxBasic,MaxVariable,PageGroup,GeneralTypeCode,HappyBirthDay,CostCenter,BasicSalary,AccountCode,SCPoll,TaxesPoll,Taxes,ExSalary,TotalSalary,LocalNet,Security,StopSalaryReason,StopSalary,EmployeeType,Dissolved,Frozen,EstablishmentCode FROM dbo." + tableName + " where Period=@month", new { month = date.Month }).ToList();
                }
            }
            catch (SqlException e) //008 //හොයාගන්න බැරිවුණොත්
            {
                // Error 208 is SQL Server's invalid-object-name error, raised when the source has
                // no table for that year; the message test covers the same case by text.
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    // No source table means nothing to copy; the destination table created by the
                    // probe stays as it is.
                    return;
                }
            }

            // All lookups and writes for the month share this one destination connection; Dapper
            // opens and closes it around each call when it is not already open.
            using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
            {
                // Rows are handled one at a time with no transaction, so a failure midway leaves
                // the earlier rows already written.
                foreach (var itemnet in lstresultnet)
                {
                    // Per-row existence test: it counts destination rows with the same
                    // EmployeeCode and Period, and the list is built only to be counted.
                    int ss = conn.Query<int>("SELECT  EmployeeCode from dbo." + tableName + " where EmployeeCode=@code and Period=@month",
                        new { code = itemnet.EmployeeCode, month = itemnet.Period }).Count();
                    // One or more matches choose UPDATE, zero chooses INSERT. If the destination
                    // already holds duplicate keys, the UPDATE rewrites every matching row.
                    if (ss > 0)
                    {
                        // EmployeeCode and Period are left out of SET because they form the WHERE
                        // key. Every other selected column is overwritten with the source value,
                        // nulls included.
                        string querynetUP = "Update dbo." + tableName + "  set " +
                                  "PYear=@PYear," +
                                  "Name=@Name," +
                                  "Arabic_Name=@Arabic_Name," +
                                  "GuestCode=@GuestCode," +
                                  "Net=@Net," +
                                  "WorkDays=@WorkDays," +
                                  "CurrencyCode=@CurrencyCode," +
                                  "StringE=@StringE," +
                                  "StringA=@StringA," +
                                  "LEShare=@LEShare," +
                                  "CurrShare=@CurrShare," +
                                  "StringLE=@StringLE," +
                                  "StringCurr=@StringCurr," +
                                  "MaritalCode=@MaritalCode," +
                                  "DivisionCode=@DivisionCode," +
                                  "DepartmentCode=@DepartmentCode," +
                                  "SectionCode=@SectionCode," +
                                  "PositionCode=@PositionCode," +
                                  "LocationCode=@LocationCode," +
                                  "LevelCode=@LevelCode," +
                                  "CheekSerial=@CheekSerial," +
                                  "Annual=@Annual," +
                                  "DayOff=@DayOff," +
                                  "Holidays=@Holidays," +
                                  "SickLeave=@SickLeave," +
                                  "BankAccountNumber=@BankAccountNumber," +
                                  "BankCode=@BankCode," +
                                  "Active=@Active," +
                                  "DivisionName=@DivisionName," +
                                  "DepartmentName=@DepartmentName," +
                                  "SectionName=@SectionName," +
                                  "PositionName=@PositionName," +
                                  "LocationName=@LocationName," +
                                  "LevelName=@LevelName," +
                                  "DivisionArabicName=@DivisionArabicName," +
                                  "DepartmentArabicName=@DepartmentArabicName," +
                                  "SectionArabicName=@SectionArabicName," +
                                  "PositionArabicName=@PositionArabicName," +
                                  "LocationArabicName=@LocationArabicName," +
                                  "LevelArabicName=@LevelArabicName," +
                                  "BasicEmployeeShare=@BasicEmployeeShare," +
                                  "BasicCompanyShare=@BasicCompanyShare," +
                                  "VariableEmployeeShare=@VariableEmployeeShare," +
                                  "VariableCompanyShare=@VariableCompanyShare," +
                                  "MaxBasic=@MaxBasic," +
                                  "MaxVariable=@MaxVariable," +
                                  "PageGroup=@PageGroup," +
                                  "GeneralTypeCode=@GeneralTypeCode," +
                                  "HappyBirthDay=@HappyBirthDay," +
                                  "CostCenter=@CostCenter," +
                                  "BasicSalary=@BasicSalary," +
                                  "AccountCode=@AccountCode," +
                                  "SCPoll=@SCPoll," +
                                  "TaxesPoll=@TaxesPoll," +
                                  "Taxes=@Taxes," +
                                  "ExSalary=@ExSalary," +
                                  "TotalSalary=@TotalSalary," +
                                  "LocalNet=@LocalNet," +
                                  "Security=@Security," +
                                  "StopSalaryReason=@StopSalaryReason," +
                                  "StopSalary=@StopSalary," +
                                  "EmployeeType=@EmployeeType," +
                                  "Dissolved=@Dissolved," +
                                  "Frozen=@Frozen," +
                                  "EstablishmentCode=@EstablishmentCode " +

                                  " where EmployeeCode=@EmployeeCode and Period=@Period";
                        // Dapper binds each @Name to the property of the same name on itemnet; the
                        // affected-row count is not inspected.
                        int r6 = conn.Execute(querynetUP, itemnet);

                    }
                    else
                    {
                        // The column list and the VALUES list must stay in the same order and
                        // cover the SELECT above. SerialAuto is omitted because the destination
                        // table defines it as an IDENTITY column.
                        string query = "INSERT INTO dbo." + tableName + "  (" +
                        "EmployeeCode" +
                        "," +
                        "Period" +
                        "," +
                        "PYear" +
                        "," +
                        "Name" +
                        "," +
                        "Arabic_Name" +
                        "," +
                        "GuestCode" +
                        "," +
                        "Net" +
                        "," +
                        "WorkDays" +
                        "," +
                        "CurrencyCode" +
                        "," +
                        "StringE" +
                        "," +
                        "StringA" +
                        "," +
                        "LEShare" +
                        "," +
                        "CurrShare" +
                        "," +
                        "StringLE" +
                        "," +
                        "StringCurr" +
                        "," +
                        "MaritalCode" +
                        "," +
                        "DivisionCode" +
                        "," +
                        "DepartmentCode" +
                        "," +
                        "SectionCode" +
                        "," +
                        "PositionCode" +
                        "," +
                        "LocationCode" +
                        "," +
                        "LevelCode" +
                        "," +
                        "CheekSerial" +
                        "," +
                        "Annual" +
                        "," +
                        "DayOff" +
                        "," +
                        "Holidays" +
                        "," +
                        "SickLeave" +
                        "," +
                        "BankAccountNumber" +
                        "," +
                        "BankCode" +
                        "," +
                        "Active" +
                        "," +
                        "DivisionName" +
                        "," +
                        "DepartmentName" +
                        "," +
                        "SectionName" +
                        "," +
                        "PositionName" +
                        "," +
                        "LocationName" +
                        "," +
                        "LevelName" +
                        "," +
                        "DivisionArabicName" +
                        "," +
                        "DepartmentArabicName" +
                        "," +
                        "SectionArabicName" +
                        "," +
                        "PositionArabicName" +
                        "," +
                        "LocationArabicName" +
                        "," +
                        "LevelArabicName" +
                        "," +
                        "BasicEmployeeShare" +
                        "," +
                        "BasicCompanyShare" +
                        "," +
                        "VariableEmployeeShare" +
                        "," +
                        "VariableCompanyShare" +
                        "," +
                        "MaxBasic" +
                        "," +
                        "MaxVariable" +
                        "," +
                        "PageGroup" +
                        "," +
                        "GeneralTypeCode" +
                        "," +
                        "HappyBirthDay" +
                        "," +
                        "CostCenter" +
                        "," +
                        "BasicSalary" +
                        "," +
                        "AccountCode" +
                        "," +
                        "SCPoll" +
                        "," +
                        "TaxesPoll" +
                        "," +
                        "Taxes" +
                        "," +
                        "ExSalary" +
                        "," +
                        "TotalSalary" +
                        "," +
                        "LocalNet" +
                        "," +
                        "Security" +
                        "," +
                        "StopSalaryReason" +
                        "," +
                        "StopSalary" +
                        "," +
                        "EmployeeType" +
                        "," +
                        "Dissolved" +
                        "," +
                        "Frozen" +
                        "," +
                        "EstablishmentCode" +



                        ") VALUES(" +
                        "@EmployeeCode" +
                        "," +
                        "@Period" +
                        "," +
                        "@PYear" +
                        "," +
                        "@Name" +
                        "," +
                        "@Arabic_Name" +
                        "," +
                        "@GuestCode" +
                        "," +
                        "@Net" +
                        "," +
                        "@WorkDays" +
                        "," +
                        "@CurrencyCode" +
                        "," +
                        "@StringE" +
                        "," +
                        "@StringA" +
                        "," +
                        "@LEShare" +
                        "," +
                        "@CurrShare" +
                        "," +
                        "@StringLE" +
                        "," +
                        "@StringCurr" +
                        "," +
                        "@MaritalCode" +
                        "," +
                        "@DivisionCode" +
                        "," +
                        "@DepartmentCode" +
                        "," +
                        "@SectionCode" +
                        "," +
                        "@PositionCode" +
                        "," +
                        "@LocationCode" +
                        "," +
                        "@LevelCode" +
                        "," +
                        "@CheekSerial" +
                        "," +
                        "@Annual" +
                        "," +
                        "@DayOff" +
                        "," +
                        "@Holidays" +
                        "," +
                        "@SickLeave" +
                        "," +
                        "@BankAccountNumber" +
                        "," +
                        "@BankCode" +
                        "," +
                        "@Active" +
                        "," +
                        "@DivisionName" +
                        "," +
                        "@DepartmentName" +
                        "," +
                        "@SectionName" +
                        "," +
                        "@PositionName" +
                        "," +
                        "@LocationName" +
                        "," +
                        "@LevelName" +
                        "," +
                        "@DivisionArabicName" +
                        "," +
                        "@DepartmentArabicName" +
                        "," +
                        "@SectionArabicName" +
                        "," +
                        "@PositionArabicName" +
                        "," +
                        "@LocationArabicName" +
                        "," +
                        "@LevelArabicName" +
                        "," +
                        "@BasicEmployeeShare" +
                        "," +
                        "@BasicCompanyShare" +
                        "," +
                        "@VariableEmployeeShare" +
                        "," +
                        "@VariableCompanyShare" +
                        "," +
                        "@MaxBasic" +
                        "," +
                        "@MaxVariable" +
                        "," +
                        "@PageGroup" +
                        "," +
                        "@GeneralTypeCode" +
                        "," +
                        "@HappyBirthDay" +
                        "," +
                        "@CostCenter" +
                        "," +
                        "@BasicSalary" +
                        "," +
                        "@AccountCode" +
                        "," +
                        "@SCPoll" +
                        "," +
                        "@TaxesPoll" +
                        "," +
                        "@Taxes" +
                        "," +
                        "@ExSalary" +
                        "," +
                        "@TotalSalary" +
                        "," +
                        "@LocalNet" +
                        "," +
                        "@Security" +
                        "," +
                        "@StopSalaryReason" +
                        "," +
                        "@StopSalary" +
                        "," +
                        "@EmployeeType" +
                        "," +
                        "@Dissolved" +
                        "," +
                        "@Frozen" +
                        "," +
                        "@EstablishmentCode" +



                        " )";
                        // Inserts the row; the destination generates a new SerialAuto for it.
                        int r6 = conn.Execute(query, itemnet);
                    }
                }
            }

        }

        /// <summary>
        /// Probes the destination for tableName and creates it when missing. It returns true if the
        /// table could be queried or was just created, and false for any other SqlException.
        /// Exceptions that are not SqlException propagate to the caller.
        /// </summary>
        private bool CheckResultNetfound(string tableName)
        {
            try
            {
                // The destination connection is used because the table being checked is the write
                // target.
                using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                {
                    // Selecting SerialAuto also fails when the table exists without that column.
                    // That error is not 208, so the method then returns false. The rows read are
                    // discarded.
                    List<int> getdata = conn.Query<int>("SELECT  SerialAuto  from " + tableName).ToList();
                    return true;
                }
            }

            catch (SqlException e) //008 //හොයාගන්න බැරිවුණොත්
            {
                // Only the missing-table case leads to creation; every other SqlException falls
                // through to the false return.
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                    {
                        // Builds the ResultNet schema with SerialAuto as the clustered identity
                        // key. Constraint names are prefixed with the table name, so each year's
                        // table gets unique names. HappyBirthDay, StopSalary and Frozen default to
                        // 0. The columns here must cover every column written by the INSERT in
                        // ResultNetTransfer.
                        conn.Execute(" create table " + tableName + "([SerialAuto][int] IDENTITY(1, 1) NOT NULL,  [EmployeeCode][int] NOT NULL,  [Period][tinyint] NOT NULL,    [PYear][smallint] NOT NULL,    [Name][nvarchar](150) NULL,    [Arabic_Name][nvarchar](150) NULL, [GuestCode][tinyint] NULL, [Net][float] NULL, [WorkDays][float] NULL,    [CurrencyCode][tinyint] NULL,  [StringE][nvarchar](255) NULL, [StringA][nvarchar](255) NULL,  [LEShare][float] NULL, [CurrShare][float] NULL,   [StringLE][nvarchar](255) NULL,    [StringCurr][nvarchar](255) NULL,  [MaritalCode][tinyint] NULL,   [DivisionCode][nvarchar](100) NULL,    [DepartmentCode][nvarchar](100) NULL,  [SectionCode][nvarchar](100) NULL, [PositionCode][nvarchar](30) NULL, [LocationCode][tinyint] NULL,  [LevelCode][tinyint] NULL, [CheekSerial][nvarchar](50) NULL,  [Annual][int] NULL,    [DayOff][int] NULL,    [Holidays][int] NULL,  [SickLeave][int] NULL, [BankAccountNumber][nvarchar](50) NULL,    [BankCode][tinyint] NULL,  [Active][tinyint] NULL,    [DivisionName][nvarchar](150) NULL,    [DepartmentName][nvarchar](150) NULL,  [SectionName][nvarchar](150) NULL, [PositionName][nvarchar](150) NULL,    [LocationName][nvarchar](150) NULL,    [LevelName][nvarchar](150) NULL,   [DivisionArabicName][nvarchar](150) NULL,  [DepartmentArabicName][nvarchar](150) NULL,    [SectionArabicName][nvarchar](150) NULL,   [PositionArabicName][nvarchar](150) NULL,  [LocationArabicName][nvarchar](150) NULL,  [LevelArabicName][nvarchar](150) NULL, [BasicEmployeeShare][float] NULL,  [BasicCompanyShare][float] NULL,   [VariableEmployeeShare][float] NULL,   [VariableCompanyShare][float] NULL,    [MaxBasic][float] NULL,    [MaxVariable][float] NULL, [PageGroup][smallint] NULL,    [GeneralTypeCode][tinyint] NULL,   [HappyBirthDay][bit] NULL CONSTRAINT[DF_" + tableName + "_HappyBirthDay]  DEFAULT((0)),  [CostCenter][nvarchar](150) NULL,   [BasicSalary][float] NULL, [AccountCode][nvarchar](100) NULL, [SCPoll][float] NULL,  [TaxesPoll][float] NULL,   [Taxes][float] NULL,   [ExSalary][float] NULL,    [TotalSalary][float] NULL, [LocalNet][float] NULL,    [Security][tinyint] NULL,  [StopSalaryReason][nvarchar](30) NULL, [StopSalary][bit] NULL CONSTRAINT[DF_" + tableName + "_StopSalary]  DEFAULT((0)),    [EmployeeType][tinyint] NULL,  [Dissolved][float] NULL,   [Frozen][bit] NULL CONSTRAINT[DF_" + tableName + "_Frozen]  DEFAULT((0)),    [EstablishmentCode][int] NULL, CONSTRAINT[PK_" + tableName + "_SerialAuto] PRIMARY KEY CLUSTERED(  [SerialAuto] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]");
                    }
                    // A CREATE TABLE failure throws out of the catch block instead of reaching
                    // this return.
                    return true;

                }

            }
            // Reached only after a SqlException that is not a missing-table error.
            return false;
        }

        /// <summary>
        /// Replaces the destination Results table for one month with the whole source table, after
        /// first clearing next month's Results table on the destination. Unlike ResultNetTransfer
        /// there is no per-row matching: the destination table is emptied and refilled.
        /// </summary>
        public void ResultsTransfer(DateTime date)
        {
            // Taking the first of the month before AddMonths makes the rollover work for every
            // day, e.g. 2016-12-20 gives 2017-01-01.
            DateTime dtpost = new DateTime(date.Year, date.Month, 1).AddMonths(1);
           // "00" pads the month, so 2017-01-01 gives "Results201701".
           string tablepostResult= "Results" + dtpost.Year + dtpost.Month.ToString("00");
            // Any failure in this block, including a table that does not exist yet, is ignored and
            // the transfer carries on.
            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                {
                    // Removes every row of next month's table on the destination.
                    conn.Execute("Delete from " + tablepostResult); //Delete result for next month
                }
            }
            catch (Exception) { }

            // Current month's table, e.g. 2016-12-20 gives "Results201612".
            string tableResult = "Results" + date.Year + date.Month.ToString("00"); 
            // Creates the destination table if it is missing; false stops the method before any
            // source read.
            if (!CheckResultsfound(tableResult)) return;

            // Stays empty if the source read fails with a SqlException that is not error 208.
            List<Results201612> lstresults = new List<Results201612>();
            
            // Only SqlException is caught here; other exception types reach the caller before the
            // destination is touched.
            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(SourceConnection))
                {
                    // Reads the whole source table with no Period filter. Serial is carried across
                    // as a value, while SerialAuto is left for the destination to generate.
                    lstresults = conn.Query<Results201612>("SELECT Serial,EmployeeCode,Period,PYear,LineValue,Description_E,Description_A,BandCode,Type,ConsumeDayes,NotsNumber,NotsStreing,PayWay,LE_Share,Curr_Share,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,LevelCode,CurrencyCode,GuestCode,CheekSerial,GeneralTypeCode,GS,MyLine,ActualMaony,CalculateNumber,CommentEnglish,CommentArabic,TaxableAmount,SCAmount,SCAmountReturn,RegisterCol,CollectInBand,CostCenter,EmployeeType,LinkSerial,CalculateType,PureValue,Frozen  FROM dbo." + tableResult).ToList();
                }
            }
            catch (SqlException e) //008 //හොයාගන්න බැරිවුණොත්
            {
                // Same missing-table test as in ResultNetTransfer.
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    // Returning here happens before the destination table is cleared, so its
                    // current rows remain.
                    return;
                }
            }

            using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
            {

                // Emptying the table first means a rerun does not duplicate rows. This runs even
                // when lstresults is empty, which leaves the table empty.
                var deletefirst = conn.Execute("DELETE from " + tableResult);
                // One INSERT per source row with no transaction; a failure partway leaves the
                // table partly filled.
                foreach (var itemresults in lstresults)
                {
                    // The query text is the same for every row and only the parameter object
                    // changes. Column order must match the VALUES order.
                    string query = "INSERT INTO dbo." + tableResult + "  (" +
                   "Serial" +
                   "," +
                   "EmployeeCode" +
                   "," +
                   "Period" +
                   "," +
                   "PYear" +
                   "," +
                   "LineValue" +
                   "," +
                   "Description_E" +
                   "," +
                   "Description_A" +
                   "," +
                   "BandCode" +
                   "," +
                   "Type" +
                   "," +
                   "ConsumeDayes" +
                   "," +
                   "NotsNumber" +
                   "," +
                   "NotsStreing" +
                   "," +
                   "PayWay" +
                   "," +
                   "LE_Share" +
                   "," +
                   "Curr_Share" +
                   "," +
                   "LocationCode" +
                   "," +
                   "DivisionCode" +
                   "," +
                   "DepartmentCode" +
                   "," +
                   "SectionCode" +
                   "," +
                   "PositionCode" +
                   "," +
                   "LevelCode" +
                   "," +
                   "CurrencyCode" +
                   "," +
                   "GuestCode" +
                   "," +
                   "CheekSerial" +
                   "," +
                   "GeneralTypeCode" +
                   "," +
                   "GS" +
                   "," +
                   "MyLine" +
                   "," +
                   "ActualMaony" +
                   "," +
                   "CalculateNumber" +
                   "," +
                   "CommentEnglish" +
                   "," +
                   "CommentArabic" +
                   "," +
                   "TaxableAmount" +
                   "," +
                   "SCAmount" +
                   "," +
                   "SCAmountReturn" +
                   "," +
                   "RegisterCol" +
                   "," +
                   "CollectInBand" +
                   "," +
                   "CostCenter" +
                   "," +
                   "EmployeeType" +
                   "," +
                   "LinkSerial" +
                   "," +
                   "CalculateType" +
                   "," +
                   "PureValue" +
                   "," +
                   "Frozen" +
                   ") VALUES(" +
                   "@Serial" +
                   "," +
                   "@EmployeeCode" +
                   "," +
                   "@Period" +
                   "," +
                   "@PYear" +
                   "," +
                   "@LineValue" +
                   "," +
                   "@Description_E" +
                   "," +
                   "@Description_A" +
                   "," +
                   "@BandCode" +
                   "," +
                   "@Type" +
                   "," +
                   "@ConsumeDayes" +
                   "," +
                   "@NotsNumber" +
                   "," +
                   "@NotsStreing" +
                   "," +
                   "@PayWay" +
                   "," +
                   "@LE_Share" +
                   "," +
                   "@Curr_Share" +
                   "," +
                   "@LocationCode" +
                   "," +
                   "@DivisionCode" +
                   "," +
                   "@DepartmentCode" +
                   "," +
                   "@SectionCode" +
                   "," +
                   "@PositionCode" +
                   "," +
                   "@LevelCode" +
                   "," +
                   "@CurrencyCode" +
                   "," +
                   "@GuestCode" +
                   "," +
                   "@CheekSerial" +
                   "," +
                   "@GeneralTypeCode" +
                   "," +
                   "@GS" +
                   "," +
                   "@MyLine" +
                   "," +
                   "@ActualMaony" +
                   "," +
                   "@CalculateNumber" +
                   "," +
                   "@CommentEnglish" +
                   "," +
                   "@CommentArabic" +
                   "," +
                   "@TaxableAmount" +
                   "," +
                   "@SCAmount" +
                   "," +
                   "@SCAmountReturn" +
                   "," +
                   "@RegisterCol" +
                   "," +
                   "@CollectInBand" +
                   "," +
                   "@CostCenter" +
                   "," +
                   "@EmployeeType" +
                   "," +
                   "@LinkSerial" +
                   "," +
                   "@CalculateType" +
                   "," +
                   "@PureValue" +
                   "," +
                   "@Frozen" +
                   " )";

                    // Properties of itemresults bind to the @ names; the row count is not used.
                    int r6 = conn.Execute(query, itemresults);
                }
            }

        }

        /// <summary>
        /// Same probe-and-create logic as CheckResultNetfound, with the Results schema: true when
        /// the table exists or was created, false on any other SqlException.
        /// </summary>
        private bool CheckResultsfound(string tableName)
        {
            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                {
                    List<int> getdata = conn.Query<int>("SELECT  SerialAuto  from " + tableName).ToList();
                    return true;
                }
            }

            catch (SqlException e) //008 //හොයාගන්න බැරිවුණොත්
            {
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
                    {
                        // Results schema with SerialAuto as the identity primary key and Serial
                        // stored as float. EmployeeCode, Period, PYear and BandCode are NOT NULL,
                        // so source rows with nulls there cannot be inserted. Frozen defaults to
                        // 0, and constraint names include tableName so they stay unique per month.
                        conn.Execute(" create table " + tableName + "([SerialAuto] [int] IDENTITY(1,1) NOT NULL,\t[Serial] [float] NULL,\t[EmployeeCode] [int] NOT NULL,\t[Period] [tinyint] NOT NULL,\t[PYear] [smallint] NOT NULL,\t[LineValue] [float] NULL,\t[Description_E] [nvarchar](50) NULL,\t[Description_A] [nvarchar](50) NULL,\t[BandCode] [int] NOT NULL,\t[Type] [smallint] NULL,\t[ConsumeDayes] [float] NULL,[NotsNumber] [float] NULL,\t[NotsStreing] [nvarchar](255) NULL,\t[PayWay] [int] NULL,\t[LE_Share] [float] NULL,\t[Curr_Share] [float] NULL,\t[LocationCode] [tinyint] NULL,\t[DivisionCode] [nvarchar](100) NULL,\t[DepartmentCode] [nvarchar](100) NULL,\t[SectionCode] [nvarchar](100) NULL,\t[PositionCode] [nvarchar](30) NULL,\t[LevelCode] [tinyint] NULL,\t[CurrencyCode] [tinyint] NULL,\t[GuestCode] [tinyint] NULL,\t[CheekSerial] [float] NULL,\t[GeneralTypeCode] [tinyint] NULL,\t[GS] [tinyint] NULL,\t[MyLine] [float] NULL,\t[ActualMaony] [float] NULL,\t[CalculateNumber] [tinyint] NULL,\t[CommentEnglish] [nvarchar](255) NULL,\t[CommentArabic] [nvarchar](255) NULL,\t[TaxableAmount] [float] NULL,\t[SCAmount] [float] NULL,\t[SCAmountReturn] [float] NULL,\t[RegisterCol] [tinyint] NULL,\t[CollectInBand] [int] NULL,[CostCenter][nvarchar](150) NULL,   [EmployeeType][tinyint] NULL,  [LinkSerial][float] NULL,  [CalculateType][int]NULL,  [PureValue][float] NULL,   [Frozen][bit] NULL CONSTRAINT[DF_" + tableName + "_Frozen]  DEFAULT((0)), CONSTRAINT[PK_" + tableName + "_SerialAuto] PRIMARY KEY CLUSTERED(   [SerialAuto] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]");
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Upserts ResultNetExtension rows whose MDT is on or after getDate.Date, keyed by
        /// EmployeeCode, Period and PYear in the same-named destination table. No table probe is
        /// made, so a missing table on either side surfaces as an exception to the caller.
        /// </summary>
        public void ResultNetExtensionTransfer()
        {
            // Assigned only by the source query below; if that query throws, the method exits
            // before any destination work.
            List<ResultExtention> lstresultExtension;

            using (var conn = new System.Data.SqlClient.SqlConnection(SourceConnection))
            {
                // getDate.Date drops the time part, so every row modified on that day or later is
                // included.
                lstresultExtension = conn.Query<ResultExtention>("SELECT EmployeeCode,Period,PYear,Net1,Net2,StringE1,StringA1,StringE2,StringA2,CurrShare1,CurrShare2,LEShare1,LEShare2,LocalNet1,LocalNet2,Net3,StringE3,StringA3,CurrShare3,LEShare3,LocalNet3,Net4,StringE4,StringA4,CurrShare4,LEShare4,LocalNet4,Frozen FROM dbo.ResultNetExtension where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

            }

            using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
            {
                // Processed row by row without a transaction, like ResultNetTransfer.
                foreach (var itemExtention in lstresultExtension)
                {

                    // The key includes PYear here, unlike ResultNetTransfer, where the year is
                    // implied by the table name.
                    int ss = conn.Query<int>("SELECT  EmployeeCode from dbo.ResultNetExtension where EmployeeCode=@code and Period=@month and PYear=@year",
                        new { code = itemExtention.EmployeeCode, month = itemExtention.Period, year = itemExtention.PYear }).Count();
                    if (ss > 0)
                    {

                        // The key columns also appear in SET and are assigned the same values they
                        // are matched on, so in effect only the non-key columns change.
                        string queryEP = "Update dbo.ResultNetExtension  set EmployeeCode=@EmployeeCode,Period=@Period,PYear=@PYear,Net1=@Net1,Net2=@Net2,StringE1=@StringE1,StringA1=@StringA1,StringE2=@StringE2,StringA2=@StringA2,CurrShare1=@CurrShare1,CurrShare2=@CurrShare2,LEShare1=@LEShare1,LEShare2=@LEShare2,LocalNet1=@LocalNet1,LocalNet2=@LocalNet2,Net3=@Net3,StringE3=@StringE3,StringA3=@StringA3,CurrShare3=@CurrShare3,LEShare3=@LEShare3,LocalNet3=@LocalNet3,Net4=@Net4,StringE4=@StringE4,StringA4=@StringA4,CurrShare4=@CurrShare4,LEShare4=@LEShare4,LocalNet4=@LocalNet4,Frozen=@Frozen  where EmployeeCode=@EmployeeCode and Period=@Period and PYear=@PYear";
                        int r6 = conn.Execute(queryEP, itemExtention);

                    }
                    else
                    {
                        // Inserts the listed columns; any other destination columns take their
                        // defaults.
                        string queryphub = "INSERT INTO dbo.ResultNetExtension(EmployeeCode,Period,PYear,Net1,Net2,StringE1,StringA1,StringE2,StringA2,CurrShare1,CurrShare2,LEShare1,LEShare2,LocalNet1,LocalNet2,Net3,StringE3,StringA3,CurrShare3,LEShare3,LocalNet3,Net4,StringE4,StringA4,CurrShare4,LEShare4,LocalNet4,Frozen) VALUES(@EmployeeCode,@Period,@PYear,@Net1,@Net2,@StringE1,@StringA1,@StringE2,@StringA2,@CurrShare1,@CurrShare2,@LEShare1,@LEShare2,@LocalNet1,@LocalNet2,@Net3,@StringE3,@StringA3,@CurrShare3,@LEShare3,@LocalNet3,@Net4,@StringE4,@StringA4,@CurrShare4,@LEShare4,@LocalNet4,@Frozen )";
                        int r6 = conn.Execute(queryphub, itemExtention);
                    }
                }
            }

        }

        /// <summary>
        /// Runs the attendance transfers for one work date. The two entity contexts are assigned
        /// first. The permission, leave-to-timesheet, timesheet and ERP timesheet transfers then
        /// run in that order, and the TimeAttend table transfer runs last before Dispose.
        /// </summary>
        public void TimeAttendance(int year, int month, int day, DateTime workdate)
        {
            // New contexts are built on every call from the current connection strings.
            _destinationEntities = new DestinationEntities(DestinationConnection);
            _sourceEntities = new DAL.TransferData.SourceEntities(SourceConnection);
            TimePermissionTransfer();
            LeaveTransactionTransferToTimeSheet();
            TimeSheetTransfer();
            TimeSheetFromERPTransfer();
            // year, month and day choose the TimeAttend table through the start-day rule, and
            // workdate chooses the rows.
            TimeAttendanceTransfer(year, month, day, workdate);
            Dispose();
        }

        /// <summary>
        /// Reads the period start day from the source MainParameters row named "Start Period
        /// Transaction". When no such row exists, FirstOrDefault gives 0.
        /// </summary>
        private int GetStratDay()
        {
            int day;
            using (var conn = new System.Data.SqlClient.SqlConnection(SourceConnection))
            {
                day = conn.Query<int>("SELECT ParameterValue  from MainParameters where ParameterName=@name",
                    new { name = "Start Period Transaction" }).FirstOrDefault();
            }
            // Returns 0 when the parameter row is missing.
            return day;
        }

        /// <summary>
        /// Looks up a ConfigValue by key in the destination ConfigParameter table. It returns null
        /// when the key is absent, because FirstOrDefault on a string sequence yields null.
        /// </summary>
        private string GetValueConfig(string configKey)
        {
            string valueconfig;
            using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
            {
                valueconfig = conn.Query<string>("SELECT ConfigValue  from ConfigParameter where ConfigKey=@name",
                    new { name = configKey }).FirstOrDefault();
            }
            return valueconfig;
        }



        /// <summary>
        /// Copies one day's TimeAttend rows. The month table is chosen by a start-day cutoff: days
        /// on or after the start day belong to the next month's table.
        /// </summary>
        private void TimeAttendanceTransfer(int year, int month, int day, DateTime workdate)
        {
            int stDay = GetStratDay();
            // pydate only supplies the Date filter; the table comes from year, month and day.
            DateTime pydate = workdate;

            int currentMonth = month;
            int currentyear = year;
            // Example with stDay = 21: 25 Dec 2016 selects TimeAttend201701, and 10 Dec 2016 stays
            // in TimeAttend201612. If GetStratDay returns 0, this test is always true.
            if (day >= stDay)
            {
                // December wraps to January of the following year, with currentyear raised to
                // match.
                currentMonth = month == 12 ? 1 : month + 1;
                currentyear = month == 12 ? year + 1 : year;
            }

            // e.g. 2017 and 1 give "TimeAttend201701".
            string tableTimeAttendance = "TimeAttend" + currentyear + currentMonth.ToString("00");

            // When CheckTimeAttendancefound returns false, the method returns without reading the
            // source.
            if (!CheckTimeAttendancefound(tableTimeAttendance)) return;

            List<DAL.TransferData.TimeAttend143605> lstTimeAttendances = new List<DAL.TransferData.TimeAttend143605>();
            try
            {

                // The source read completes and its connection closes before the destination
                // connection opens.
                using (var conn = new System.Data.SqlClient.SqlConnection(SourceConnection))
                {
                    // Only rows whose Date equals workdate's date part are read. DVacationCode is
                    // selected here but not by the overload below.
                    lstTimeAttendances = conn.Query<DAL.TransferData.TimeAttend143605>("SELECT MySerial,EmployeeCode,Date,AcTimeIn,AcTimeOut,OriginalTimeIn,OriginalTimeOut,MyComment,AddBy,AddDate,LastChangeBy,ChangeDate,Action,Modified,VacationCode,ComeLateMinutes,OutEarlyMinutes,TimePermissionsMySerialIn,TimePermissionsMySerialOut,DefaultInCode,DefaultOutCode,DefaultVacationCode,LenkSerial,WorkMinutes,DateOut,OverMinutes,LeaveEarlyMinutes,OverApproval,MissionOut,MissionReturn,MissionType,DateIn,ShiftCode,ModifiedIN,ModifiedOut,Department,HR,Mac,OverApprovalComment,TimeIn1,TimeIn2,TimeIn3,TimeIn4,TimeOut1,TimeOut2,TimeOut3,TimeOut4,OverTimeRate,OvertimeSign,Credits,DayoffOverTime,AttendanceMyComment,LateMinutesDeductConfirmed,LateSign,ShortMinutes,ShortMinutesConfirmed,ShortMinutesSign,HolidayOverTime,TimePermissionsMinutes,TimePermissionsComment,DaysDeductLate,DaysDeductShort,DaysDeductMiss,WrongNumber,DateHijri,DVacationCode FROM dbo." + tableTimeAttendance + " where Date=@date ", new { date = pydate.Date }).ToList();
                }
            }
            catch (SqlException e) //008 //හොයාගන්න බැරිවුණොත්
            {
                // Same missing-table test as the other transfers; any other SqlException leaves
                // the list empty and an empty list is passed on.
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    return;
                }
            }

            using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
            {
                // Writing is delegated to SyncTimeAttendance on the destination connection, with
                // the same table name the rows were read from.
                SyncTimeAttendance(lstTimeAttendances, conn, tableTimeAttendance);
            }
        }
        /// <summary>
        /// Public variant without the start-day rule: month 13 stands for January of the following
        /// year, so year 2016 with month 13 selects TimeAttend201701. It copies every row dated on
        /// or before workdate, not just one day.
        /// </summary>
        public void TimeAttendanceTransfer(int year, int month, DateTime workdate)
        {
            DateTime pydate = workdate;

            // Only 13 wraps; any other month value goes into the table name unchanged.
            int currentMonth = month == 13 ? 1 : month;
            int currentyear = month == 13 ? year + 1 : year;
            string tableTimeAttendance = "TimeAttend" + currentyear + currentMonth.ToString("00");

            // Same gate as the daily overload.
            if (!CheckTimeAttendancefound(tableTimeAttendance)) return;

            List<DAL.TransferData.TimeAttend143605> lstTimeAttendances = new List<DAL.TransferData.TimeAttend143605>();
            try
            {

                using (var conn = new System.Data.SqlClient.SqlConnection(SourceConnection))
                {
                    // Date <= @date takes every row up to and including the work date.
                    // DVacationCode is not selected, so Dapper leaves that property at its default
                    // on these objects.
                    lstTimeAttendances = conn.Query<DAL.TransferData.TimeAttend143605>("SELECT MySerial,EmployeeCode,Date,AcTimeIn,AcTimeOut,OriginalTimeIn,OriginalTimeOut,MyComment,AddBy,AddDate,LastChangeBy,ChangeDate,Action,Modified,VacationCode,ComeLateMinutes,OutEarlyMinutes,TimePermissionsMySerialIn,TimePermissionsMySerialOut,DefaultInCode,DefaultOutCode,DefaultVacationCode,LenkSerial,WorkMinutes,DateOut,OverMinutes,LeaveEarlyMinutes,OverApproval,MissionOut,MissionReturn,MissionType,DateIn,ShiftCode,ModifiedIN,ModifiedOut,Department,HR,Mac,OverApprovalComment,TimeIn1,TimeIn2,TimeIn3,TimeIn4,TimeOut1,TimeOut2,TimeOut3,TimeOut4,OverTimeRate,OvertimeSign,Credits,DayoffOverTime,AttendanceMyComment,LateMinutesDeductConfirmed,LateSign,ShortMinutes,ShortMinutesConfirmed,ShortMinutesSign,HolidayOverTime,TimePermissionsMinutes,TimePermissionsComment,DaysDeductLate,DaysDeductShort,DaysDeductMiss,WrongNumber,DateHijri FROM dbo." + tableTimeAttendance + " where Date<=@date ", new { date = pydate.Date }).ToList();
                }
            }
            catch (SqlException e) //008 //හොයාගන්න බැරිවුණොත්
            {
                // Missing source table: nothing to sync.
                if (e.Message.Contains("Invalid object name") || e.Number == 208)
                {
                    return;
                }
            }


            using (var conn = new System.Data.SqlClient.SqlConnection(DestinationConnection))
            {
                // Same sync call as the daily overload, using the table chosen by the month-13
                // rule.
                SyncTimeAttendance(lstTimeAttendances, conn, tableTimeAttendance);
            }
        }





    }
}
