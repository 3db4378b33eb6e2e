/*
 * Copies HR tables between two SQL Server databases reached through SourceConnection and
 * DestinationConnection. Each transfer method reads rows from one side with Dapper, then walks
 * them one at a time. For every row it runs a key lookup on the other side and chooses an UPDATE,
 * INSERT or DELETE. Most methods read only rows whose MDT falls on or after the date part of
 * getDate. Failures go to CreateErrorFileAndWritErro, except in UpdateSecurityUserLocation, and
 * EmployeeTransfer runs a fixed sequence of employee-related steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using DAL.DestinationTransfer;
using System.Configuration;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Runs in the opposite direction from most methods here: rows are read from the
        /// destination LeaveTransaction table and written into the source database. The whole
        /// method sits in one try, so the first failing row ends the loop and later rows are not
        /// processed in that run.
        /// </summary>
        void DeleteLeaveTransactionTransfer()
        {
            try
            {
                List<LeaveTransaction> destinationData;
                // The SELECT reads every destination row and takes only Serial and EmployeeCode.
                // The anonymous mdt argument is passed along, but the SQL text has no @mdt
                // placeholder.
                using (IDbConnection connection = new SqlConnection(DestinationConnection))
                {
                    destinationData = connection.Query<LeaveTransaction>(
                        @"SELECT Serial,EmployeeCode  FROM dbo.LeaveTransaction ",
                        new { mdt = getDate.Date }).ToList();
                }
                // One source connection is reused for every lookup and write in the loop. Dapper
                // opens and closes it around each call.
                using (IDbConnection myDb = new SqlConnection(SourceConnection))
                {
                    foreach (var item in destinationData)
                    {
                        // Checks for an existing source row by the pair EmployeeCode and Serial.
                        // Count() over the buffered result gives the number of matches, and any
                        // value above zero takes the UPDATE branch.
                        var res = myDb.Query<int>(
                            "SELECT EmployeeCode from dbo.LeaveTransaction where EmployeeCode=@Code and Serial=@Serial  ",
                            new {Code = item.EmployeeCode, Serial = item.Serial}).Count();
                        if (res > 0)
                        {
                            // Dapper binds each @name in this statement to the property of the
                            // same name on item. The WHERE clause matches on EmployeeCode and
                            // FromDate, which is not the same key pair used by the existence check
                            // above.
                            string str = @"Update dbo.LeaveTransaction  set  EmployeeCode=@EmployeeCode,VacationCode=@VacationCode,FromDate=@FromDate,ToDate=@ToDate,FromDateHijri=@FromDateHijri,ToDateHijri=@ToDateHijri,Comment=@Comment,DaysCount=@DaysCount,AddBy=@AddBy,AddDate=@AddDate,LastChangeBy=@LastChangeBy,ChangeDate=@ChangeDate,VacationRequestSerial=@VacationRequestSerial,MainType=@MainType,[Return]=@Return,RequiredReturnNotification=@RequiredReturnNotification,FCClosed=@FCClosed,VacationStatusCode=@VacationStatusCode    where EmployeeCode=@EmployeeCode and FromDate=@FromDate ";
                            var result = myDb.Execute(str, item);
                        }
                        else
                        {
                            string str = @"INSERT INTO dbo.LeaveTransaction  (Serial,EmployeeCode,VacationCode,FromDate,ToDate,FromDateHijri,ToDateHijri,Comment,DaysCount,AddBy,AddDate,LastChangeBy,ChangeDate,VacationRequestSerial,MainType,[Return],RequiredReturnNotification,FCClosed,VacationStatusCode ) VALUES(@Serial,@EmployeeCode,@VacationCode,@FromDate,@ToDate,@FromDateHijri,@ToDateHijri,@Comment,@DaysCount,@AddBy,@AddDate,@LastChangeBy,@ChangeDate,@VacationRequestSerial,@MainType,@Return,@RequiredReturnNotification,@FCClosed,@VacationStatusCode)";
                            var result = myDb.Execute(str, item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with this label and returns normally, so the caller's
                // sequence continues.
                CreateErrorFileAndWritErro(ex, " In LeaveTransactionTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Moves SaveAirTicket rows from source to destination. Each row is identified by the
        /// triple EmployeeCode, PYear and Period. There is no per-row try, so one failing statement
        /// stops the remaining rows.
        /// </summary>
        void SaveAirTicketTransfer()
        {
            try
            {
                List<SaveAirTicket> destinationData;
                using (IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    // Only rows changed since the date part of getDate are read. For example, if
                    // getDate is 10:30 on some day, the filter is midnight of that day, and every
                    // row touched that day qualifies.
                    destinationData = connection.Query<SaveAirTicket>(
                        @"SELECT MonthNumber,EmployeeCode,PYear,Period,AdultTakenCount,AdultCloseCount,ChildTakenCount,ChildCloseCount,InfantTakenCount,InfantCloseCount,AdultCloseAmount,ChildCloseAmount,InfantCloseAmount FROM dbo.SaveAirTicket  where MDT>=@mdt",
                        new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection myDb = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in destinationData)
                    {
                        // The existence test uses the same three key columns as the UPDATE's WHERE
                        // clause. A row that exists is therefore updated in place, and a row that
                        // does not is inserted.
                        var res = myDb.Query<int>(
                            "SELECT EmployeeCode from dbo.SaveAirTicket where EmployeeCode=@Code and PYear=@PYear and Period=@Period  ",
                            new { Code = item.EmployeeCode, PYear = item.PYear, Period = item.Period }).Count();
                        // When the key already exists, only the count and amount columns change.
                        // MonthNumber also changes, and the three key columns stay as they are.
                        if (res > 0)
                        {
                            string str = @"Update dbo.SaveAirTicket  set  MonthNumber=@MonthNumber,AdultTakenCount=@AdultTakenCount,AdultCloseCount=@AdultCloseCount,ChildTakenCount=@ChildTakenCount,ChildCloseCount=@ChildCloseCount,InfantTakenCount=@InfantTakenCount,InfantCloseCount=@InfantCloseCount,AdultCloseAmount=@AdultCloseAmount,ChildCloseAmount=@ChildCloseAmount,InfantCloseAmount=@InfantCloseAmount    where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period";
                            var result = myDb.Execute(str, item);
                        }
                        else
                        {
                            string str = @"INSERT INTO dbo.SaveAirTicket  (MonthNumber,EmployeeCode,PYear,Period,AdultTakenCount,AdultCloseCount,ChildTakenCount,ChildCloseCount,InfantTakenCount,InfantCloseCount,AdultCloseAmount,ChildCloseAmount,InfantCloseAmount ) VALUES(@MonthNumber,@EmployeeCode,@PYear,@Period,@AdultTakenCount,@AdultCloseCount,@ChildTakenCount,@ChildCloseCount,@InfantTakenCount,@InfantCloseCount,@AdultCloseAmount,@ChildCloseAmount,@InfantCloseAmount)";
                            var result = myDb.Execute(str, item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In SaveAirTicketTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Pushes salary band rows of active employees from source to destination. Because an inner
        /// try wraps each row, one bad row is logged and the loop goes on. The outer try catches
        /// failures in reading settings, reading the source, or opening the destination connection.
        /// </summary>
        public void SalaryDetailsTransfer()
        {
            try
            {
                // Reads the Country app setting and upper-cases it, so "sa" and "SA" both select
                // the Saudi filter. If the setting is absent, ToString on null throws, the outer
                // catch logs it, and nothing is transferred.
                string country = ConfigurationManager.AppSettings["Country"].ToString().ToUpper();
                // Builds the SQL fragment that decides who counts as active. With "SA", an
                // employee is active when their HRStatusCode belongs to a status whose HRActive
                // equals 1. Any other country value tests the Active column for non-zero instead.
                string whereActive = country == "SA" ? "HRStatusCode  in (select HRStatusCode from HRStatus where HRActive=1)" : " Active!=0";
                List<Salary_Details> destinationData;
                using (IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    // The active-employee fragment is placed into the text by string
                    // interpolation, while the date filter stays a bound @mdt parameter. Both
                    // conditions must hold for a row to be copied.
                    destinationData = connection.Query<Salary_Details>(
                        $@"SELECT [EmployeeCode],[BandCode],[Amount],[CurrencyCode],[CurrencyAmount],[AmountAcc],[CurrencyAmountAcc],[TempChangeValue],[ArabicAmount],[CalculateNumber],[EnglishAmount],[SpecialCostCenter]  FROM [Salary_Details] where EmployeeCode in (select EmployeeCode from  Employees where {whereActive} ) and MDT >= @mdt",
                        new {mdt = getDate.Date}).ToList();
                }
                using (IDbConnection myDb = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in destinationData)
                    {
                        try
                        {
                            // The destination key is EmployeeCode plus BandCode. The UPDATE below
                            // uses the same pair, so each employee has at most one row written per
                            // band.
                            var res = myDb.Query<int>(
                                "SELECT EmployeeCode from dbo.Salary_Details where EmployeeCode=@Code and BandCode=@BandCode ",
                                new { Code = item.EmployeeCode, BandCode = item.BandCode }).Count();
                            if (res > 0)
                            {
                                string str =
                                    @"UPDATE Salary_Details SET Amount = @Amount,CurrencyCode = @CurrencyCode,CurrencyAmount = @CurrencyAmount ,AmountAcc = @AmountAcc,CurrencyAmountAcc = @CurrencyAmountAcc,TempChangeValue = @TempChangeValue,ArabicAmount = @ArabicAmount ,CalculateNumber = @CalculateNumber,EnglishAmount = @EnglishAmount,SpecialCostCenter = @SpecialCostCenter where EmployeeCode=@EmployeeCode and BandCode=@BandCode";
                                var result = myDb.Execute(str, item);
                            }
                            else
                            {
                                string str =
                                    @"INSERT INTO dbo.Salary_Details  ([EmployeeCode],[BandCode],[Amount],[CurrencyCode],[CurrencyAmount],[AmountAcc],[CurrencyAmountAcc],[TempChangeValue],[ArabicAmount],[CalculateNumber],[EnglishAmount],[SpecialCostCenter]) VALUES(@EmployeeCode,@BandCode,@Amount,@CurrencyCode,@CurrencyAmount,@AmountAcc,@CurrencyAmountAcc,@TempChangeValue,@ArabicAmount,@CalculateNumber,@EnglishAmount,@SpecialCostCenter)";
                                var result = myDb.Execute(str, item);
                            }

                        }
                        catch (Exception ex)
                        {
                            // This is the per-row log entry. Processing then continues with the
                            // next salary row.
                            CreateErrorFileAndWritErro(ex, " In SalaryDetailsTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This is reached only by failures outside the loop, such as the Country setting
                // or the source query.
                CreateErrorFileAndWritErro(ex, " In SalaryDetailsTransfer on Time:  ");
            }


        }

        /// <summary>
        /// Removes destination salary bands whose EmployeeCode and BandCode pair no longer exists
        /// in the source. It reads the whole destination table with no MDT filter, so each run
        /// checks every destination row.
        /// </summary>
        public void DeleteSalaryDetailsBandCodeTransfer()
        {
            try
            {
                List<Salary_Details> destinationData;
                using (IDbConnection connection = new SqlConnection(DestinationConnection))
                {
                    destinationData = connection.Query<Salary_Details>(
                        @"SELECT [EmployeeCode],[BandCode],[Amount],[CurrencyCode],[CurrencyAmount],[AmountAcc],[CurrencyAmountAcc],[TempChangeValue],[ArabicAmount],[CalculateNumber],[EnglishAmount],[SpecialCostCenter]  FROM [Salary_Details]").ToList();
                }
                // The source connection is used only for the existence checks. Deletes go through
                // a separate destination connection opened inside the loop.
                using (IDbConnection myDb = new SqlConnection(SourceConnection))
                {

                    foreach (var item in destinationData)
                    {
                        try
                        {
                            var res = myDb.Query<int>(
                                "SELECT EmployeeCode from dbo.Salary_Details where EmployeeCode=@Code and BandCode=@BandCode ",
                                new { Code = item.EmployeeCode, BandCode = item.BandCode }).Count();
                            // Zero matching source rows means the band was removed at the source.
                            // Only then is the destination row deleted. Rows still present in the
                            // source are left alone, because SalaryDetailsTransfer handles their
                            // values.
                            if (res == 0)
                            {
                                 // A new destination connection is opened for each delete and
                                 // disposed right after it, apart from the one used for the
                                 // initial read.
                                 using (IDbConnection myDbDest = new SqlConnection(DestinationConnection))
                                {
                                    string str =
                                        @"delete from dbo.Salary_Details where EmployeeCode=@EmployeeCode and BandCode=@BandCode";
                                    var result = myDbDest.Execute(str, item);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed lookup or delete is logged for that row only, and the
                            // remaining rows are still checked.
                            CreateErrorFileAndWritErro(ex, " In DeleteSalaryDetailsBandCodeTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In DeleteSalaryDetailsBandCodeTransfer on Time:  ");
            }


        }

        /// <summary>
        /// Copies Promotions rows changed since the date part of getDate from source to
        /// destination. Serial identifies each row, and every column is written. An inner try keeps
        /// one bad row from stopping the rest.
        /// </summary>
        void PromotionsTransfer()
        {
            try
            {
                List<Pormotions> destinationData;
                using (IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    // select * relies on Dapper mapping the returned column names onto Pormotions
                    // properties. Columns with no matching property are not bound into the
                    // statements below.
                    destinationData = connection.Query<Pormotions>(
                        @"select * FROM dbo.Promotions where MDT>=@mdt",
                        new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection myDb = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in destinationData)
                    {
                        try
                        {
                            // The anonymous object new { item.Serial } produces a parameter named
                            // Serial, which matches @Serial in the SQL.
                            var res = myDb.Query<int>(
                                "SELECT PromotionReasonCode from dbo.Promotions where Serial=@Serial ",
                                new { item.Serial }).Count();
                            if (res > 0)
                            {
                                // Every non-key column is overwritten, MDT included. After this,
                                // the destination row carries the same modification time as the
                                // source row.
                                string str =
                                    @"Update dbo.Promotions  set EmployeeCode=@EmployeeCode ,PromotionReasonCode=@PromotionReasonCode ,PromotionDate=@PromotionDate ,OldSalary=@OldSalary ,NewSalary=@NewSalary ,Oldguest=@Oldguest ,OldSection=@OldSection ,OldPosition=@OldPosition ,OldLevel=@OldLevel ,Newguest=@Newguest ,NewSection=@NewSection ,NewPosition=@NewPosition ,NewLevel=@NewLevel ,Closed=@Closed ,OldLocation=@OldLocation ,NewLocation=@NewLocation ,OldBasicSalary=@OldBasicSalary ,NewBasicSalary=@NewBasicSalary  ,PositingDate=@PositingDate ,IncreasesAmount=@IncreasesAmount ,Fixedinsurance=@Fixedinsurance ,OldExSalary=@OldExSalary ,NewExSalary=@NewExSalary ,CurrencyCode=@CurrencyCode ,IncreasesCurrencyAmount=@IncreasesCurrencyAmount ,OldBasicCurrency=@OldBasicCurrency ,NewBasicCurrency=@NewBasicCurrency ,SystemType=@SystemType ,PositingDateHijri=@PositingDateHijri  ,PromotionDateHijri=@PromotionDateHijri ,RecordAddBy=@RecordAddBy ,RecordAddDate=@RecordAddDate ,RecordLastChangeBy=@RecordLastChangeBy ,RecordChangeDate=@RecordChangeDate ,Comment=@Comment ,OldProjectCode=@OldProjectCode ,NewProjectCode=@NewProjectCode ,OldEmployeeGradeCode=@OldEmployeeGradeCode ,NewEmployeeGradeCode=@NewEmployeeGradeCode ,ChangeTypeCode=@ChangeTypeCode ,LocationApprovedProgressNumber=@LocationApprovedProgressNumber ,LocationApproved=@LocationApproved ,DepartmentalProgressNumber=@DepartmentalProgressNumber ,DepartmentalApproved=@DepartmentalApproved ,SalaryApproved=@SalaryApproved ,IndemnityAmount=@IndemnityAmount ,VacationsAmount=@VacationsAmount ,BAnnual=@BAnnual ,BDayOff=@BDayOff ,BHolidays=@BHolidays ,MDT=@MDT  where Serial=@Serial ";
                                var result = myDb.Execute(str, item);
                            }
                            else
                            {
                                string str =
                                    @"INSERT INTO dbo.Promotions  (Serial,EmployeeCode,PromotionReasonCode,PromotionDate,OldSalary,NewSalary,Oldguest,OldSection,OldPosition,OldLevel,Newguest,NewSection,NewPosition,NewLevel,Closed,OldLocation,NewLocation      ,OldBasicSalary,NewBasicSalary ,PositingDate,IncreasesAmount,Fixedinsurance,OldExSalary,NewExSalary      ,CurrencyCode,IncreasesCurrencyAmount,OldBasicCurrency,NewBasicCurrency,SystemType,PositingDateHijri      ,PromotionDateHijri,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate,Comment,OldProjectCode,NewProjectCode,OldEmployeeGradeCode,NewEmployeeGradeCode,ChangeTypeCode,LocationApprovedProgressNumber,LocationApproved,DepartmentalProgressNumber,DepartmentalApproved,SalaryApproved,IndemnityAmount,VacationsAmount,BAnnual,BDayOff,BHolidays,MDT ) VALUES(@Serial,@EmployeeCode,@PromotionReasonCode,@PromotionDate,@OldSalary,@NewSalary,@Oldguest,@OldSection,@OldPosition,@OldLevel,@Newguest,@NewSection,@NewPosition,@NewLevel,@Closed,@OldLocation,@NewLocation      ,@OldBasicSalary,@NewBasicSalary ,@PositingDate,@IncreasesAmount,@Fixedinsurance,@OldExSalary,@NewExSalary      ,@CurrencyCode,@IncreasesCurrencyAmount,@OldBasicCurrency,@NewBasicCurrency,@SystemType,@PositingDateHijri      ,@PromotionDateHijri,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate,@Comment,@OldProjectCode,@NewProjectCode,@OldEmployeeGradeCode,@NewEmployeeGradeCode,@ChangeTypeCode,@LocationApprovedProgressNumber,@LocationApproved,@DepartmentalProgressNumber,@DepartmentalApproved,@SalaryApproved,@IndemnityAmount,@VacationsAmount,@BAnnual,@BDayOff,@BHolidays,@MDT )";
                                var result = myDb.Execute(str, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In PromotionsTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PromotionsTransfer on Time:  ");
            }

        }

        /// <summary>
        /// Runs the employee-related transfers in a fixed order. The steps are called one after
        /// another with no result checks between them. Whether a step fails is therefore known only
        /// from its own handling, not from this method.
        /// </summary>
        public void EmployeeTransfer()
        {
            // The Active Directory update happens only when HaveActiveDirectory is true. It runs
            // before the employee rows are transferred.
            if (HaveActiveDirectory)
            {
                UpdateUserFromActivDirectory();
            }
           
            EmployeeMainTransfer();
            DeleteEmployee();
            EmployeeDataTransfer();
            // EmployeeExtendTransfer is skipped whenever HaveTrigger is true. Every other step
            // runs on each call.
            if (!HaveTrigger)
            {
                EmployeeExtendTransfer();
            }
            EmployeeEducationDataTransfer();
            DeactivateUser();
            ActivateUser();
            UserSection();
            UserAuthority();
            FoundationsTransfer();
            EstablishmentsTransfer();
            EmployeeLaborOfficeTransfer();
        }


        /// <summary>
        /// Runs for every source employee. When the Close setting is 2, it does one of two things.
        /// If the employee has no SecurityUser, it creates one and attaches a location. Otherwise,
        /// if the employee's destination location differs from the source location, it updates the
        /// user's location.
        /// </summary>
        void UpdateSecurityUserLocation()
        {
            List<Employee> destinationData;

            // All source employees are read with no MDT filter. Only EmployeeCode, LocationCode
            // and the two name columns are selected.
            using (IDbConnection connection = new SqlConnection(SourceConnection))
            {
                destinationData = connection.Query<Employee>(
                    @"SELECT  EmployeeCode,LocationCode,Arabic_Name,Name  FROM dbo.Employees ").ToList();
            }
            // This variable is declared once but reassigned at the start of each loop pass, so it
            // always holds the current employee's destination location.
            var EmployeeLocationCode = 0;
            using (IDbConnection myDb = new SqlConnection(DestinationConnection))
            {

                foreach (var item in destinationData)
                {
                    try
                    {
                        CommonRepositry comon = new CommonRepositry(SourceConnection, DestinationConnection);
                        // Finds the employee's LocationCode in the destination. FirstOrDefault on
                        // int gives 0 when the employee has no destination row, and the
                        // location-update branch below treats 0 as "nothing to compare".
                        EmployeeLocationCode = myDb.Query<int>(
                            "SELECT LocationCode from dbo.Employees where EmployeeCode=@Code ",
                            new { Code = item.EmployeeCode }).FirstOrDefault();
                        // The setting is reread on every pass. Convert.ToInt16 turns a missing
                        // setting (null) into 0, so without Close=2 nothing is created or updated.
                        if (Convert.ToInt16(ConfigurationManager.AppSettings["Close"]) == 2)
                        {
                            var userCode = myDb.Query<int>(
                                "SELECT EmployeeCode from dbo.SecurityUser where EmployeeCode=@Code ",
                                new { Code = item.EmployeeCode }).Count();


                            // A count of zero means the employee has no SecurityUser yet, so a new
                            // one is built.
                            if (userCode == 0)
                            {
                                // Picks a security group that is linked to both the item's
                                // LevelCode and its GeneralTypeCode. The int? type lets "no match"
                                // come back as null rather than 0.
                                var result = myDb.Query<int?>
                                    (
                                        @"SELECT        dbo.SecurityGroup.SecurityGroupCode FROM  dbo.SecurityGroup INNER JOIN dbo.SecurityGroupGeneralTypes ON dbo.SecurityGroup.SecurityGroupCode = dbo.SecurityGroupGeneralTypes.SecurityGroupCode INNER JOIN dbo.SecurityGrouplevels ON dbo.SecurityGroup.SecurityGroupCode = dbo.SecurityGrouplevels.SecurityGroupCode " +
                                        "where SecurityGrouplevels.LevelCode =@LevelCode and SecurityGroupGeneralTypes.GeneralTypeCode=@GeneralTypeCode",
                                        new { LevelCode = item.LevelCode, GeneralTypeCode = item.GeneralTypeCode }).FirstOrDefault();

                                // Falls back to the group flagged IsDefault = 1. This query is
                                // typed int, so if no default group exists it returns 0 rather
                                // than null, and result.Value below then holds 0.
                                if (result == null)
                                    result = myDb.Query<int>("SELECT SecurityGroupCode from dbo.SecurityGroup where IsDefault =1 ").FirstOrDefault();

                                // The user name is the employee code as text. The password comes
                                // from the DefualtPassword configuration value through
                                // CommonRepositry. New users start active, non-admin, editable,
                                // with Arabic language and no email notifications.
                                var user = new SecurityUser
                                {
                                    UserName = item.EmployeeCode.ToString(),
                                    Password = comon.GetConfigValue("DefualtPassword"),
                                    EmployeeCode = item.EmployeeCode,
                                    IsActive = true,
                                    IsAdmin = false,
                                    Lang = "ar",
                                    Skin = "skin-1",
                                    Arabic_Name = item.Arabic_Name,
                                    Name = item.Name,
                                    SecurityGroupCode = result.Value,
                                    IsEditable = true,
                                    RecieveEmailNotifications = false
                                };
                                // The INSERT and SELECT SCOPE_IDENTITY run as one batch. This
                                // returns the identity value generated by this insert in this
                                // scope, which is the new user's key.
                                string str = @"INSERT INTO dbo.SecurityUser  (UserName,Password,IsActive,EmployeeCode,IsAdmin,Lang,Skin,Arabic_Name,Name ,SecurityGroupCode,IsEditable,RecieveEmailNotifications) VALUES(@UserName,@Password,@IsActive,@EmployeeCode,@IsAdmin,@Lang,@Skin,@Arabic_Name,@Name,@SecurityGroupCode,@IsEditable,@RecieveEmailNotifications);
                                SELECT CAST(SCOPE_IDENTITY() as int)";
                                // Single() expects exactly one value back from the batch. That key
                                // is passed to AddLocationToUser on the same destination
                                // connection.
                                var userResult = myDb.Query<int>(str, user).Single();
                                AddLocationToUser(myDb, item, userResult);
                            }
                            else if (EmployeeLocationCode != item.LocationCode && EmployeeLocationCode != 0)
                            {
                                // Looks up the existing user's key by EmployeeCode. FirstOrDefault
                                // gives 0 if the user row is not found.
                                var userId = myDb.Query<int>(
                                    "SELECT SecurityUserCode from dbo.SecurityUser where EmployeeCode=@Code ",
                                    new { Code = item.EmployeeCode }).FirstOrDefault();
                                // The destination location is cast to byte. In the default
                                // unchecked context a code above 255 wraps, so 300 becomes 44.
                                UpdateLocationToUser(myDb, item, userId, (byte) EmployeeLocationCode);
                            }


                        }

                    }
                    catch (Exception ex)
                    {

                    }

                }
            }
        }
    }
}
