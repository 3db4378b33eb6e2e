/*
 * Copies employee records from the source database into the destination database and sets up what
 * each copied employee needs there: section-based security links, optionally a login account with
 * a location, and default workflow tracks. EmployeeMainTransfer drives the flow. It can first
 * force a full resync, then reads recently modified source employees. For each one it inserts or
 * updates the destination row and calls the location and track helpers below, passing the same
 * open destination connection. Passwords for new accounts come from GeneratorRandomPassword or
 * from configuration. The two GenerateActivDirectory overloads stand apart from that flow and
 * create a domain account from an employee name.
 */
using Dapper;
using DAL.DestinationTransfer;
using DirectoryServices= System.DirectoryServices;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceProcess;
using RestSharp;
using System.DirectoryServices.AccountManagement;
using Models.Admin;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region EmployeeMainTransfer

        /// <summary>
        /// Runs the whole employee sync. A failure before the per-employee loop is caught by the
        /// outer catch, which logs it and ends the run. A failure inside the loop is logged for
        /// that employee only, and the remaining employees still transfer.
        /// </summary>
        private void EmployeeMainTransfer()
        {

            try
            {
                string _country;
                // When SyncEmployeeNow is set, every source employee gets the current date as MDT,
                // so the modified-date filter below picks them all up. The flag is then written
                // back as "false" so the full resync happens for one run only. If the source
                // update throws, the flag stays set and the next run tries again.
                if (Convert.ToBoolean(GetValueConfig("SyncEmployeeNow")))
                {
                    using (IDbConnection db = new SqlConnection(SourceConnection))
                    {
                        var query = "UPDATE Employees SET MDT = @mdt";
                        var affectedRowCount = db.Execute(query, new { mdt = getDate.Date });
                    }
                    using (IDbConnection db = new SqlConnection(DestinationConnection))
                    {
                        // The flag lives in the destination ConfigParameter table, while the MDT
                        // stamp goes to the source database, so two connections are opened in
                        // turn.
                        var query1 = $"UPDATE ConfigParameter SET ConfigValue = @value where [ConfigKey]=@SyncEmployeeNow ";
                        var affectedRowCount = db.Execute(query1, new { value = "false", SyncEmployeeNow = "SyncEmployeeNow" });
                    }
                }
                _country = ConfigurationManager.AppSettings["Country"].ToString().ToUpper();
                // Supplies configuration values and the email template used when new login
                // accounts are created below.
                CommonRepositry commonRepositry = new CommonRepositry(SourceConnection, DestinationConnection);
                List<Employee> list;

                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Selects employees whose section exists in the source Sections table, who
                    // were hired no later than midnight after the current day, and whose MDT is
                    // within the last month. With getDate on day D, HiringDate must be at or
                    // before D+1 at 00:00 and MDT at or after D minus one month, so hires dated D
                    // are included whatever their time part.
                    var query =
                        $"SELECT  EmployeeCode,Name,Arabic_Name,Sex,BirthDate,BirthDateHijri,BirthCityCode     ,BirthDestination,BirthDestinationArabic     ,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,LevelCode,LokerNumber,IDTypeCode,IdIssueFrom,IdIssueFromArabic,IdNumber,IDpolice_station,IdCityCode,IdIssueDate,IdExpireDate,Blood,Children_Number,ContractCode,HiringDate,HiringDateHijri,ContractDate,ContractDateHijri,ContractExpireDate,ContractExpireDateHijri,ProbationDate,ProbationDateHijri,ExperienceDate,ExperienceDateHijri,NextWageReviewDate,LastWage,LastWageHijri,ChainDate,InsuranceCode,InsuranceNumber,ReligionCode,NationalityCode,TotalSalary,MaritalCode,RestaurantCode,GeneralTypeCode,CurrencyCode,TempValue,New,ResignationCode,ResignationDate,ResignationDateHijri,Hirable,ResignationComment,BankCode,BankAccountNumber,Active,GuestCode,CityCode,EngFullAddress,ArabicFullAddress,OldFullAddress,Area,Police_Station,EngArea,EngPolice_Station,Minimum12,FixedServeCharge,MotherName,Telephone,Mobile,EMail,CurrPercent,Hidden,Transfer,VacationCalcCode,DayRate,AccountCode,CostCenter,AccountHours,OldSalary,RoomNumber,RetestMedical,Liveinsurance,BasicSalary,ServiceFixedFactor,StopPayment,NotApplicableToHolidayAllowance,TaskForce,ExSalary,Security,ColleagueBox,StopSalaryReason,NotApplicableToTransportationAllowance,StopSalary,ResignationPostingDate,ResignationPostingDateHijri,OutofattendanceMachine,StopServiceCharge,PensionCode,GrossUpCode,StopPaymentThisMonthOnly,SpecialID,TimeRuleCode,EmployeeType,WorkHoures,SickOld,TaxTypeCode,HRStatusCode,PayStatusCode,KeepHimActiveForOneMonth,PostingRecordDate,LastMyoffsetBoll,EmployeeGradeCode,ProjectCode,Org4Code,Org5Code,Org6Code,Org7Code,Org8Code,Org9Code,MDT  FROM dbo.Employees where  SectionCode in (select SectionCode from Sections)  and HiringDate<=@getDate  and mdt>=@mdt  ";
                    // buffered: true loads every row before the source connection closes, so the
                    // loop below works on an in-memory list.
                    list = db.Query<Employee>(query, new
                    {
                        getDate = getDate.Date.AddDays(+1),
                        mdt= getDate.Date.AddMonths(-1)
                    }, buffered: true).ToList();
                }



                // Holds the employee's destination location as it was before this run's update. A
                // value of 0 means there was no row or no location, and that later suppresses the
                // location move on the user account.
                int LocationCode = 0;
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in list)
                    {
                        try
                        {
                            // Read before the UPDATE below, so it reflects the old location rather
                            // than the incoming one.
                            LocationCode = db
                                .Query<int?>("SELECT LocationCode from dbo.Employees where EmployeeCode=@Code ",
                                    new { Code = item.EmployeeCode }, buffered: true).FirstOrDefault() ?? 0;
                            // These are the security users granted the whole section
                            // (FullOption=1) for the employee's incoming section. They are used to
                            // rebuild the employee's user links when the employee is new or has
                            // changed section.
                            var sectionUsers = db.Query<int>(
                                    "SELECT SecurityUserCode from SecurityUserSection where SectionCode=@SectionCode and FullOption=1 ",
                                    new { SectionCode = item.SectionCode }, buffered: true)
                                .ToList();

                            var employeeCount = db
                                .Query<int>("SELECT EmployeeCode from dbo.Employees where EmployeeCode=@Code ",
                                    new { Code = item.EmployeeCode }, buffered: true).Count();
                            // An employee already in the destination is updated; an unknown one is
                            // inserted.
                            if (employeeCount > 0)
                            {

                                // This runs against the row before the update, so a count of zero
                                // means the incoming section differs from the stored one.
                                var employeeCount2 = db.Query<int>(
                                        "SELECT EmployeeCode from Employees where EmployeeCode=@EmployeeCode and SectionCode=@SectionCode ",
                                        new
                                        {
                                            EmployeeCode = item.EmployeeCode,
                                            SectionCode = item.SectionCode
                                        }, buffered: true)
                                    .Count();
                                // On a section change the old links are deleted. They are rebuilt
                                // only if at least one row was deleted, so an existing employee
                                // who had no links gets none added here.
                                if (employeeCount2 == 0)
                                {
                                    var count = db.Execute(
                                        "delete from SecurityUserEmployee where EmployeeCode=@EmployeeCode",
                                        new { EmployeeCode = item.EmployeeCode });
                                    if (count > 0)
                                    {
                                        InsertSecurityUserEmployee(sectionUsers, db, item);
                                    }
                                }

                                // When HaveTrigger is true the row write is skipped. The security
                                // links, user account and tracks below are still processed.
                                if (!HaveTrigger)
                                    db.Execute(
                                        $"UPDATE Employees SET Name=@Name,Arabic_Name=@Arabic_Name,Sex=@Sex,BirthDate=@BirthDate,BirthDateHijri=@BirthDateHijri,LocationCode=@LocationCode,DivisionCode=@DivisionCode,DepartmentCode=@DepartmentCode,SectionCode=@SectionCode,PositionCode=@PositionCode,LevelCode=@LevelCode,LokerNumber=@LokerNumber,IDTypeCode=@IDTypeCode,IdIssueFrom=@IdIssueFrom,IdIssueFromArabic=@IdIssueFromArabic,IdNumber=@IdNumber,IDpolice_station=@IDpolice_station,IdCityCode=@IdCityCode,IdIssueDate=@IdIssueDate,IdExpireDate=@IdExpireDate,ContractCode=@ContractCode,HiringDate=@HiringDate,HiringDateHijri=@HiringDateHijri,ContractDate=@ContractDate,ContractDateHijri=@ContractDateHijri,ContractExpireDate=@ContractExpireDate,ContractExpireDateHijri=@ContractExpireDateHijri,ProbationDate=@ProbationDate,ProbationDateHijri=@ProbationDateHijri,ExperienceDate=@ExperienceDate,ExperienceDateHijri=@ExperienceDateHijri,NextWageReviewDate=@NextWageReviewDate,InsuranceCode=@InsuranceCode,InsuranceNumber=@InsuranceNumber,ReligionCode=@ReligionCode,NationalityCode=@NationalityCode,TotalSalary=@TotalSalary,MaritalCode=@MaritalCode,RestaurantCode=@RestaurantCode,GeneralTypeCode=@GeneralTypeCode,CurrencyCode=@CurrencyCode,TempValue=@TempValue,New=@New,ResignationCode=@ResignationCode,ResignationDate=@ResignationDate,ResignationDateHijri=@ResignationDateHijri,Hirable=@Hirable,ResignationComment=@ResignationComment,Active=@Active,EngFullAddress=@EngFullAddress,ArabicFullAddress=@ArabicFullAddress,OldFullAddress=@OldFullAddress,Area=@Area,Police_Station=@Police_Station,Telephone=@Telephone,Mobile=@Mobile,EMail=@EMail,ResignationPostingDate=@ResignationPostingDate,ResignationPostingDateHijri=@ResignationPostingDateHijri,SpecialID=@SpecialID,EmployeeType=@EmployeeType,HRStatusCode=@HRStatusCode,PayStatusCode=@PayStatusCode,PostingRecordDate=@PostingRecordDate,EmployeeGradeCode=@EmployeeGradeCode,Security=@Security,OutofattendanceMachine=@OutofattendanceMachine,Org4Code=@Org4Code,Org5Code=@Org5Code,Org6Code=@Org6Code,Org7Code=@Org7Code,Org8Code=@Org8Code,Org9Code=@Org9Code ,BankCode=@BankCode ,BankAccountNumber=@BankAccountNumber ,ProjectCode=@ProjectCode,WorkHoures=@WorkHoures,MDT=@MDT,CityCode=@CityCode,BasicSalary=@BasicSalary,CostCenter=@CostCenter where EmployeeCode=@EmployeeCode ",
                                        item);
                            }
                            else
                            {
                                // The insert also fills AttendWorkingHours from WorkHoures and
                                // ShortName/ShortNameAr from Name/Arabic_Name.
                                // KeepHimActiveForOneMonth is written on insert but not on update.
                                if (!HaveTrigger)
                                    db.Execute(
                                        $"INSERT INTO dbo.Employees  (EmployeeCode,Name,Arabic_Name,Sex,BirthDate,BirthDateHijri,LocationCode,DivisionCode,DepartmentCode,SectionCode,PositionCode,LevelCode,LokerNumber,IDTypeCode,IdIssueFrom,IdIssueFromArabic,IdNumber,IDpolice_station,IdCityCode,IdIssueDate,IdExpireDate,ContractCode,HiringDate,HiringDateHijri,ContractDate,ContractDateHijri,ContractExpireDate,ContractExpireDateHijri,ProbationDate,ProbationDateHijri,ExperienceDate,ExperienceDateHijri,NextWageReviewDate,InsuranceCode,InsuranceNumber,ReligionCode,NationalityCode,TotalSalary,MaritalCode,RestaurantCode,GeneralTypeCode,CurrencyCode,TempValue,New,ResignationCode,ResignationDate,ResignationDateHijri,Hirable,ResignationComment,Active,EngFullAddress,ArabicFullAddress,OldFullAddress,Area,Police_Station,Telephone,Mobile,EMail,ResignationPostingDate,ResignationPostingDateHijri,SpecialID,EmployeeType,HRStatusCode,PayStatusCode,KeepHimActiveForOneMonth,PostingRecordDate,EmployeeGradeCode,Security,OutofattendanceMachine,Org4Code,Org5Code,Org6Code,Org7Code,Org8Code,Org9Code ,BankCode,BankAccountNumber,ProjectCode,WorkHoures,MDT,CityCode,BasicSalary,AttendWorkingHours,CostCenter,ShortName,ShortNameAr) VALUES(@EmployeeCode,@Name,@Arabic_Name,@Sex,@BirthDate,@BirthDateHijri,@LocationCode,@DivisionCode,@DepartmentCode,@SectionCode,@PositionCode,@LevelCode,@LokerNumber,@IDTypeCode,@IdIssueFrom,@IdIssueFromArabic,@IdNumber,@IDpolice_station,@IdCityCode,@IdIssueDate,@IdExpireDate,@ContractCode,@HiringDate,@HiringDateHijri,@ContractDate,@ContractDateHijri,@ContractExpireDate,@ContractExpireDateHijri,@ProbationDate,@ProbationDateHijri,@ExperienceDate,@ExperienceDateHijri,@NextWageReviewDate,@InsuranceCode,@InsuranceNumber,@ReligionCode,@NationalityCode,@TotalSalary,@MaritalCode,@RestaurantCode,@GeneralTypeCode,@CurrencyCode,@TempValue,@New,@ResignationCode,@ResignationDate,@ResignationDateHijri,@Hirable,@ResignationComment,@Active,@EngFullAddress,@ArabicFullAddress,@OldFullAddress,@Area,@Police_Station,@Telephone,@Mobile,@EMail,@ResignationPostingDate,@ResignationPostingDateHijri,@SpecialID,@EmployeeType,@HRStatusCode,@PayStatusCode,@KeepHimActiveForOneMonth,@PostingRecordDate,@EmployeeGradeCode,@Security,@OutofattendanceMachine,@Org4Code,@Org5Code,@Org6Code,@Org7Code,@Org8Code,@Org9Code,@BankCode,@BankAccountNumber,@ProjectCode,@WorkHoures,@MDT,@CityCode,@BasicSalary,@WorkHoures,@CostCenter,@Name,@Arabic_Name)",
                                        item);
                                // Links are inserted for every new employee, even when HaveTrigger
                                // skipped the row insert.
                                InsertSecurityUserEmployee(sectionUsers, db, item);
                            }

                            // Login accounts are handled only when the Close app setting is 2. A
                            // missing setting converts to 0 and skips this block; a non-numeric
                            // one throws, and the per-employee catch logs it.
                            if (Convert.ToInt16(ConfigurationManager.AppSettings["Close"]) == 2)
                            {
                                var employeeCount1 = db
                                    .Query<int>("SELECT EmployeeCode from dbo.SecurityUser where EmployeeCode=@Code ",
                                        new { Code = item.EmployeeCode }, buffered: true).Count();
                                // No user exists for this employee yet, so one is created.
                                if (employeeCount1 == 0)
                                {
                                    // Picks a group linked to both the employee's level and
                                    // general type. If several groups match, the first row
                                    // returned wins.
                                    var SecurityGroupCode = db.Query<int?>(
                                        $"SELECT        dbo.SecurityGroup.SecurityGroupCode FROM  dbo.SecurityGroup INNER JOIN dbo.SecurityGroupGeneralTypes ON dbo.SecurityGroup.SecurityGroupCode = dbo.SecurityGroupGeneralTypes.SecurityGroupCode INNER JOIN dbo.SecurityGrouplevels ON dbo.SecurityGroup.SecurityGroupCode = dbo.SecurityGrouplevels.SecurityGroupCode "
                                        + "where SecurityGrouplevels.LevelCode =@LevelCode and SecurityGroupGeneralTypes.GeneralTypeCode=@GeneralTypeCode",
                                        new { LevelCode = item.LevelCode, GeneralTypeCode = item.GeneralTypeCode }).FirstOrDefault();
                                    if (!SecurityGroupCode.HasValue)
                                    {
                                        // Falls back to the group flagged IsDefault. Query<int>
                                        // yields 0 when there is none, so SecurityGroupCode always
                                        // has a value here and .Value below does not throw.
                                        SecurityGroupCode = db.Query<int>("SELECT SecurityGroupCode from dbo.SecurityGroup where IsDefault =1 ").FirstOrDefault();
                                    }
                                    var DefualtPassword = string.Empty;
                                    var EncryptedPassword = string.Empty;
                                    // With random passwords on, the plain password is kept only
                                    // for the email and the encrypted form is what gets stored.
                                    if (Convert.ToBoolean(commonRepositry.GetConfigValue("WorkedByRandomPassword")) == true)
                                    {
                                        DefualtPassword = GeneratorRandomPassword();
                                        EncryptedPassword = EncryptionManager.Encrypt(DefualtPassword);
                                        // The same password always encrypts alike: another one is drawn
                                        // until its encrypted form has none of the special characters.
                                        while (EncryptionManager.RegenerateEncryptedText(EncryptedPassword))
                                        {
                                            DefualtPassword = GeneratorRandomPassword();
                                            EncryptedPassword = EncryptionManager.Encrypt(DefualtPassword);
                                        }
                                    }
                                    else { EncryptedPassword = commonRepositry.GetConfigValue("DefualtPassword"); }
                                    // The user name is the employee code. New users are active,
                                    // non-admin and editable, and do not receive email
                                    // notifications.
                                    SecurityUser user = new SecurityUser()
                                    {
                                        UserName = item.EmployeeCode.ToString(),
                                        Password = EncryptedPassword,
                                        EmployeeCode = item.EmployeeCode,
                                        IsActive = true,
                                        IsAdmin = false,
                                        Lang = "en",
                                        Skin = "skin-1",
                                        Arabic_Name = item.Arabic_Name,
                                        Name = item.Name,
                                        SecurityGroupCode = SecurityGroupCode.Value,
                                        IsEditable = true,
                                        RecieveEmailNotifications = false,
                                        MobileLang = "ar"
                                    };
                                    // The INSERT and SCOPE_IDENTITY run in one batch, so the new
                                    // user's identity comes back in the same call.
                                    string query =
                                        "INSERT INTO dbo.SecurityUser  (UserName,Password,IsActive,EmployeeCode,IsAdmin,Lang,MobileLang,Skin,Arabic_Name,Name ,SecurityGroupCode,IsEditable,RecieveEmailNotifications) VALUES(@UserName,@Password,@IsActive,@EmployeeCode,@IsAdmin,@Lang,@MobileLang,@Skin,@Arabic_Name,@Name,@SecurityGroupCode,@IsEditable,@RecieveEmailNotifications);\r\n                                SELECT CAST(SCOPE_IDENTITY() as int)";
                                    // Single expects exactly one row, the identity of the user
                                    // just inserted, which is then used as the key for the
                                    // location row.
                                    var securityUseId = db.Query<int>(query, user, buffered: true).Single();
                                    // Every newly created user gets exactly one location row.
                                    AddLocationToUser(db, item, securityUseId);
                                    if (Convert.ToBoolean(commonRepositry.GetConfigValue("WorkedByRandomPassword")) == true)
                                    {
                                        SecurityUserFields secure = new SecurityUserFields();
                                        secure.UserName = item.EmployeeCode.ToString();
                                        secure.Password = DefualtPassword;
                                        secure.Name = item.Name;
                                        secure.Arabic_Name = item.Arabic_Name;
                                        // The template body is rendered with the user name, names
                                        // and plain password, then mailed to the employee's EMail
                                        // address.
                                        var EmailTemplate = commonRepositry.GetEmailTemplate(496);
                                        EmailTemplate.Body = RazorParse(EmailTemplate.Body, secure);
                                        var emailStatus = this.SendMail(item.EMail, EmailTemplate.Body, EmailTemplate.Subject);
                                        // RandomPasswordStatus records the mail outcome by user
                                        // name: 2 when SendMail reports success, 1 otherwise.
                                        if (emailStatus == true)
                                        {
                                            var querymail = $"Update dbo.SecurityUser set RandomPasswordStatus =2 where   UserName=@UserName ";
                                            var affectedRowCount = db.Execute(querymail, new { UserName = user.UserName });
                                        }
                                        else
                                        {
                                            var querymail = $"Update dbo.SecurityUser set RandomPasswordStatus =1 where   UserName=@UserName ";
                                            var affectedRowCount = db.Execute(querymail, new { UserName = user.UserName });
                                        }
                                    }
                                }
                                // Update Locaton
                                else
                                {
                                    // For an existing user, the location is moved only when the
                                    // employee had a non-zero previous location that differs from
                                    // the incoming one, with a null incoming location counted as
                                    // 0. For example, old 3 and new 5 updates the user's row from
                                    // 3 to 5, while old 0 leaves the user unchanged.
                                    if (LocationCode != (int)(item.LocationCode ?? 0) && LocationCode != 0)
                                    {
                                        int? SecurityUserCode = 0;
                                        // If no user row is found, FirstOrDefault gives 0, and the
                                        // update below then matches no row.
                                        SecurityUserCode = db
                                            .Query<int>("SELECT SecurityUserCode from dbo.SecurityUser where EmployeeCode=@Code ",
                                                new { Code = item.EmployeeCode }, buffered: true).FirstOrDefault();


                                        // The old location is narrowed to byte, the same type
                                        // AddLocationToUser reads location codes as.
                                        UpdateLocationToUser(db, item, SecurityUserCode.Value, (byte)LocationCode);
                                    }
                                }
                            }

                            // Default workflow tracks are assigned on every run to every listed
                            // employee, new or existing. Each helper inserts only the rows that
                            // are missing, so repeated runs do not duplicate them.
                            HandelDefaultTrack(db, item);
                            HandelDefaultVacationTypeTrack(db, item);
                            HandelDefaultGeneralRequestTypeTrack(db, item);
                            HandelDefaultPermissionTypeTrack(db, item);
                            HandelDefaulTLetterRequestTypeTrack(db, item);

                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In EmployeeMainTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In EmployeeMainTransfer on Time:  ");
            }
        }




        /// <summary>
        /// Builds a six-character password from the comma-separated character list. Each character
        /// is chosen from four fresh bytes produced by a cryptographic generator, read as an
        /// unsigned int and reduced modulo 20 to an index.
        /// </summary>
        public string GeneratorRandomPassword()
        {
            string data1 = "A,B,C,F,G,K,M,N,O,P,Q,H,0,1,2,3,4,5,6,7,8,9";
            string[] chars = data1.Split(new char[] { ',' });
            string generator = "";
            using (var rand = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < 6; i++)
                {
                    rand.GetBytes(buffer);
                    int rndNum = (int)(BitConverter.ToUInt32(buffer, 0) % 20);
                    generator += chars[rndNum];
                }
            }

            return generator;

        }

        /// <summary>
        /// Creates and enables a domain user account for the employee. It binds with the domain
        /// name and LDAP credentials read from app settings, and a missing setting throws on
        /// ToString.
        /// </summary>
        public void GenerateActivDirectory(Employee emp)
        {
            string domainName = ConfigurationManager.AppSettings["DomainName"].ToString();
            string ldapUserName = ConfigurationManager.AppSettings["LdapUserName"].ToString();
            string ldapPassword = ConfigurationManager.AppSettings["LdapPassword"].ToString();

            using (PrincipalContext principalContext = new PrincipalContext(ContextType.Domain, domainName, ldapUserName, ldapPassword))
            {
                UserPrincipal userPrincipal = new UserPrincipal(principalContext);
                // LastSpace counts the characters after the last space. The last name is that tail
                // and the first name is the text before the first space. "First Middle Last" gives
                // the account name "FirstLast" and the principal name "FirstLast@" plus the
                // domain. With no space, LastIndexOf returns -1, so both parts are the whole name,
                // and "Solo" becomes "SoloSolo".
                int LastSpace = emp.Name.Length - emp.Name.LastIndexOf(' ') - 1;
                string lName = emp.Name.Substring(emp.Name.LastIndexOf(' ') + 1, LastSpace);
                string fName = emp.Name.Split(' ')[0].ToString();


                userPrincipal.SamAccountName = fName + lName;
                userPrincipal.UserPrincipalName = fName + lName + "@" + domainName;
                userPrincipal.Name = fName + lName;
                userPrincipal.GivenName = fName;
                userPrincipal.Surname = lName;
                userPrincipal.DisplayName = emp.Name;
                userPrincipal.EmailAddress = emp.EMail;
                userPrincipal.EmployeeId = emp.EmployeeCode.ToString();
                userPrincipal.SetPassword("<DEFAULT_PASSWORD>");
                userPrincipal.Enabled = true;
                // Save writes the new principal to the directory. It runs inside the using block,
                // while the context is still open.
                userPrincipal.Save();


            }


        }

        /// <summary>
        /// Performs the same account creation as the overload above, but for an Employee built here
        /// with only Name set. EmailAddress therefore receives the default EMail value and
        /// EmployeeId the default employee code.
        /// </summary>
        public void GenerateActivDirectory()
        {
            string domainName = ConfigurationManager.AppSettings["DomainName"].ToString();
            string ldapUserName = ConfigurationManager.AppSettings["LdapUserName"].ToString();
            string ldapPassword = ConfigurationManager.AppSettings["LdapPassword"].ToString();

            using (PrincipalContext principalContext = new PrincipalContext(ContextType.Domain, domainName, ldapUserName, ldapPassword))

            {
                Employee emp = new Employee();
                emp.Name = "Jane Example Doe";
                UserPrincipal userPrincipal = new UserPrincipal(principalContext);
                int LastSpace = emp.Name.Length - emp.Name.LastIndexOf(' ') - 1;
                string lName = emp.Name.Substring(emp.Name.LastIndexOf(' ') + 1, LastSpace);
                string fName = emp.Name.Split(' ')[0].ToString();


                userPrincipal.SamAccountName = fName + lName;
                userPrincipal.UserPrincipalName = fName + lName + "@" + domainName;

                userPrincipal.Name = fName + lName;
                userPrincipal.GivenName = fName;
                userPrincipal.Surname = lName;
                userPrincipal.DisplayName = emp.Name;
                userPrincipal.EmailAddress = emp.EMail;
                userPrincipal.EmployeeId = emp.EmployeeCode.ToString();
                userPrincipal.SetPassword("<DEFAULT_PASSWORD>");
                userPrincipal.Enabled = true;
                userPrincipal.Save();

            }
        }


        /// <summary>
        /// Gives a newly created user one SecurityUserLocation row. It uses the employee's own
        /// location, or the location flagged IsMain when the employee has none. If there is no main
        /// location, the byte query yields 0 and 0 is inserted.
        /// </summary>
        private static void AddLocationToUser(IDbConnection db, Employee item, int id)
        {
            var userLocation = new UserLocation() { SecurityUserCode = id };
            if (item.LocationCode.HasValue)
            {
                userLocation.LocationCode = item.LocationCode.Value;
                var queryInsert =
                    $"INSERT INTO dbo.SecurityUserLocation  (SecurityUserCode,LocationCode) VALUES(@SecurityUserCode,@LocationCode)";
                db.Execute(queryInsert, userLocation); ;
            }
            else
            {
                var location = db.Query<byte>("SELECT LocationCode from dbo.Location where IsMain =1 ", new { }).FirstOrDefault();

                userLocation.LocationCode = location;
                var queryInsert =
                    $"INSERT INTO dbo.SecurityUserLocation  (SecurityUserCode,LocationCode) VALUES(@SecurityUserCode,@LocationCode)";
                db.Execute(queryInsert, userLocation);
            }


        }
        /// <summary>
        /// Replaces only the row that holds the old location, so any other locations the user has
        /// are kept. If no row matches, nothing changes. item.LocationCode must have a value, since
        /// .Value is read directly.
        /// </summary>
        private static void UpdateLocationToUser(IDbConnection db, Employee item, int id, byte oldLocationCode)
        {
            var userLocation = new UserLocation() { SecurityUserCode = id };
            userLocation.LocationCode = item.LocationCode.Value;


            var queryInsert =
                @"Update dbo.SecurityUserLocation set LocationCode=@LocationCode where  SecurityUserCode=@SecurityUserCode and LocationCode=@OldLocationCode";
            db.Execute(queryInsert, new
            {
                LocationCode = userLocation.LocationCode,
                SecurityUserCode = userLocation.SecurityUserCode,
                OldLocationCode = oldLocationCode
            });
        }


        /// <summary>
        /// Assigns the employee every default track that is not tied to a vacation, general
        /// request, time permission or letter code.
        /// </summary>
        private static void HandelDefaultTrack(IDbConnection db, Employee item)
        {
            List<EmployeeTrack> list = new List<EmployeeTrack>();
            list = db
                .Query<EmployeeTrack>(
                    "SELECT TrackId,RequestTypeId from dbo.WF_Track where VacationCode is null and GeneralRequestTypeCode is null and TimePermissionCode is null and LetterAuthenticationCode is null  and IsDefault=@isdef ",
                    new { isdef = true }, buffered: true).ToList();
            foreach (var item1 in list)
            {
                // Existence is checked per request type, not per track. If two default tracks
                // share a request type, the first one inserts a row, and the second then finds
                // that row and is skipped.
                var employeeCount = db
                    .Query<int>(
                        $"SELECT EmployeeId from dbo.WF_EmployeeTrack where EmployeeId=@Code and RequestTypeId=@requestId ",
                        new { Code = item.EmployeeCode, requestId = item1.RequestTypeId }, buffered: true).Count();

                if (employeeCount == 0)
                {
                    // The track row read from WF_Track is reused as the insert parameters once the
                    // employee code is set on it.
                    item1.EmployeeId = item.EmployeeCode;
                    var queryInsert =
                           "INSERT INTO dbo.WF_EmployeeTrack  (EmployeeId,RequestTypeId,TrackId) VALUES(@EmployeeId,@RequestTypeId,@TrackId)";


                    var result = db.Execute(queryInsert, item1);
                }


            }
        }
        /// <summary>
        /// Applies the same idea to default tracks bound to a vacation code. Rows are keyed by
        /// employee, request type and vacation code, with the code stored in OtherCode.
        /// </summary>
        private static void HandelDefaultVacationTypeTrack(IDbConnection db, Employee item)
        {
            List<OtherEmployeeTrack> list = new List<OtherEmployeeTrack>();
            list = db
                .Query<OtherEmployeeTrack>(
                    "SELECT TrackId,RequestTypeId,VacationCode from dbo.WF_Track where VacationCode is not null  and IsDefault=@isdef ",
                    new { isdef = true }, buffered: true).ToList();
            foreach (var item1 in list)
            {
                // Because the vacation code is part of the check, one request type can hold
                // several rows for the same employee, one per vacation code.
                var employeeCount = db
                    .Query<int>(
                        $"SELECT EmployeeId from dbo.WF_OtherEmployeeTrack where EmployeeId=@Code and RequestTypeId=@requestId and OtherCode=@VacationCode ",
                        new { Code = item.EmployeeCode, requestId = item1.RequestTypeId, VacationCode = item1.VacationCode },
                        buffered: true).Count();

                if (employeeCount == 0)
                {
                    item1.EmployeeId = item.EmployeeCode;
                    var queryInsert =
                           "INSERT INTO dbo.WF_OtherEmployeeTrack  (EmployeeId,RequestTypeId,TrackId,OtherCode) VALUES(@EmployeeId,@RequestTypeId,@TrackId,@VacationCode)";


                    // The VacationCode property of the reused track row supplies the OtherCode
                    // column.
                    var result = db.Execute(queryInsert, item1);
                }


            }
        }
        #endregion
    }
}
