/*
 * Copies changed reference and employee rows from the source database to the destination database,
 * keeps directory accounts and database user names in step, and runs the request-posting steps in
 * a fixed order. Each transfer method loads the rows whose MDT is on or after getDate.Date, then
 * updates or inserts them one by one in the destination, keyed by their code column.
 * UpdateUserFromActivDirectory links directory accounts to SecurityUser rows by employeeID and,
 * when IsSyncTwoWayWithActivDirectory is set, copies mail and ipPhone back to the source and then
 * calls SetProperitiesValue. SetProperitiesValue pushes names, office, phone, title, department,
 * company and manager from the source onto the matching directory entries, each attribute gated by
 * its own Sync flag. Errors are written through CreateErrorFileAndWritErro and do not stop the
 * run.
 */
using BLL.TransferData.WorkFlow;
using Dapper;
using DirectoryEntry = System.DirectoryServices.DirectoryEntry;
using DirectorySearcher = System.DirectoryServices.DirectorySearcher;
using PrincipalSearcher = System.DirectoryServices.AccountManagement.PrincipalSearcher;
using Principal = System.DirectoryServices.AccountManagement.Principal;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using DAL.TransferData;
using DAL.DestinationTransfer;
using BLL.TransferData.EmpProfile;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {

        #region Source Connection

        /// <summary>
        /// Upserts the Foundations rows changed since getDate.Date. A failing row is logged and
        /// skipped, and the loop goes on to the next row; a failure to read the source is logged by
        /// the outer catch and nothing is written.
        /// </summary>
        private void FoundationsTransfer()
        {
            try
            {
                List<Foundations> Foundations;
                // The source rows are fully read with ToList, and that connection is closed before
                // the destination connection opens, so only one connection is open at a time.
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {

                    // MDT>=@mdt uses the date part only, so every row touched at any time on
                    // getDate's day or later is picked up again on each run. Rerunning is harmless
                    // because the loop below updates rows that already exist.
                    Foundations = db.Query<Foundations>("SELECT  * from Foundations where   MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                // One destination connection serves every row, and each row makes two round trips:
                // an existence check, then an update or an insert.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Foundations)
                    {
                        try
                        {
                            // Count is the number of destination rows with this FoundationCode.
                            // Any count above zero takes the update path, so a code that appears
                            // twice in the destination has both rows updated by the single UPDATE.
                            int l_result = db.Query<int>("SELECT  FoundationCode from dbo.Foundations where FoundationCode=@FoundationCode ", new { FoundationCode = item.FoundationCode }).Count();
                            if (l_result > 0)
                            {
                                // Dapper binds each @name to the property of the same name on
                                // item, so a renamed property must also be renamed here and in the
                                // INSERT below.
                                string sql = @"Update dbo.Foundations  set Name=@Name,Arabic_Name=@Arabic_Name,InteriorMinistryNumber=@InteriorMinistryNumber,LaborMinistryNumber=@LaborMinistryNumber,PhoneNumber=@PhoneNumber,FullAddress=@FullAddress,FullAddressArabic=@FullAddressArabic,MDT=@MDT where FoundationCode=@FoundationCode";
                                int affectedRows = db.Execute(sql, item);

                            }
                            else
                            {
                                // The insert writes the source's FoundationCode explicitly, so the
                                // destination key equals the source key rather than being
                                // generated by the destination.
                                string sql = "INSERT INTO dbo.Foundations  (FoundationCode,Name,Arabic_Name,InteriorMinistryNumber,LaborMinistryNumber,PhoneNumber,FullAddress,FullAddressArabic,MDT) VALUES(@FoundationCode,@Name,@Arabic_Name,@InteriorMinistryNumber,@LaborMinistryNumber,@PhoneNumber,@FullAddress,@FullAddressArabic,@MDT)";
                                int affectedRows = db.Execute(sql, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            // Logged per row so one bad row, such as a constraint violation, does
                            // not end the batch.
                            CreateErrorFileAndWritErro(ex, " In Foundations List on Time:  ");

                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Reached only when the source query or opening the destination connection fails;
                // in that case no row of this table is written.
                CreateErrorFileAndWritErro(ex, " In Foundations on Time:  ");

            }
        }

        /// <summary>
        /// Same read, check and upsert flow as FoundationsTransfer, for Establishments keyed by
        /// EstablishmentCode. FoundationCode is copied as a plain column, so when foreign keys
        /// exist in the destination, Foundations has to be transferred before this method for the
        /// link to be accepted.
        /// </summary>
        private void EstablishmentsTransfer()
        {
            try
            {
                List<Establishments> Establishments;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {

                    // Rows are selected by the day of getDate, not by time, as in
                    // FoundationsTransfer.
                    Establishments = db.Query<Establishments>("SELECT  * from Establishments where   MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Establishments)
                    {
                        try
                        {
                            // The existence check and the write run as two separate statements
                            // with no transaction, so a row added by someone else in between makes
                            // the INSERT fail, which is then logged and skipped.
                            int l_result = db.Query<int>("SELECT  EstablishmentCode from dbo.Establishments where EstablishmentCode=@EstablishmentCode ", new { EstablishmentCode = item.EstablishmentCode }).Count();
                            if (l_result > 0)
                            {
                                string sql = @"Update dbo.Establishments  set Name=@Name,Arabic_Name=@Arabic_Name,EstablishmenNumber=@EstablishmenNumber,FoundationCode=@FoundationCode,MDT=@MDT where EstablishmentCode=@EstablishmentCode";
                                int affectedRows = db.Execute(sql, item);

                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.Establishments  (EstablishmentCode,Name,Arabic_Name,EstablishmenNumber,FoundationCode,MDT) VALUES(@EstablishmentCode,@Name,@Arabic_Name,@EstablishmenNumber,@FoundationCode,@MDT)";
                                int affectedRows = db.Execute(sql, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In Establishments List on Time:  ");

                        }
                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In Establishments on Time:  ");

            }
        }

        /// <summary>
        /// Upserts EmployeeLaborOffice keyed by EmployeeCode, so the destination holds at most one
        /// labour-office row per employee unless duplicates already exist there.
        /// </summary>
        private void EmployeeLaborOfficeTransfer()
        {
            try
            {
                List<EmployeeLaborOffice> EmpLaborOffice;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {

                    EmpLaborOffice = db.Query<EmployeeLaborOffice>("SELECT  * from EmployeeLaborOffice where   MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in EmpLaborOffice)
                    {
                        try
                        {
                            // An EmployeeCode already present takes the update path, which also
                            // rewrites EstablishmentCode, so an employee moved to another
                            // establishment is moved in the destination as well.
                            int l_result = db.Query<int>("SELECT  EmployeeCode from dbo.EmployeeLaborOffice where EmployeeCode=@EmployeeCode ", new { EmployeeCode = item.EmployeeCode }).Count();
                            if (l_result > 0)
                            {
                                // Every listed column is overwritten with the source value,
                                // including null, so a null in the source clears the destination
                                // value.
                                string sql = @"Update dbo.EmployeeLaborOffice  set LaborOfficeExist=@LaborOfficeExist,LaborOfficeNumber=@LaborOfficeNumber,NationalityStandardCode=@NationalityStandardCode,JobCode=@JobCode,MDT=@MDT, EstablishmentCode=@EstablishmentCode where EmployeeCode=@EmployeeCode";
                                int affectedRows = db.Execute(sql, item);

                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.EmployeeLaborOffice  (EmployeeCode,EstablishmentCode,LaborOfficeExist,LaborOfficeNumber,NationalityStandardCode,JobCode,MDT) VALUES(@EmployeeCode,@EstablishmentCode,@LaborOfficeExist,@LaborOfficeNumber,@NationalityStandardCode,@JobCode,@MDT)";
                                int affectedRows = db.Execute(sql, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In EmployeeLaborOffice List on Time:  ");

                        }
                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In EmployeeLaborOffice on Time:  ");

            }
        }

        /// <summary>
        /// Upserts the source EmployeesData rows into the destination table of the same name, keyed
        /// by EmployeeCode.
        /// </summary>
        private void EmployeeDataTransfer()
        {
            try
            {
                List<EmployeeData> EmployeeData;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {

                    // The age columns are copied as they are stored in the source; nothing is
                    // recomputed here, so they are only as current as the source row's last
                    // change.
                    EmployeeData = db.Query<EmployeeData>("SELECT  * from EmployeesData where   MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }

                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in EmployeeData)
                    {
                        try
                        {
                            int l_result = db.Query<int>("SELECT  EmployeeCode from dbo.EmployeesData where EmployeeCode=@EmployeeCode ", new { EmployeeCode = item.EmployeeCode }).Count();
                            if (l_result > 0)
                            {
                                // The UPDATE and the INSERT list the same columns, so a column
                                // added to one statement must be added to the other, or new and
                                // existing rows will differ.
                                string sql = @"Update dbo.EmployeesData  set AgeText=@AgeText,AgeYear=@AgeYear,AgeMonth=@AgeMonth,AgeDay=@AgeDay,MDT=@MDT, AgeNumber=@AgeNumber,EstimatedEndDateOfService=@EstimatedEndDateOfService,OfficePlace=@OfficePlace,PrefixTypeCode=@PrefixTypeCode where EmployeeCode=@EmployeeCode";
                                int affectedRows = db.Execute(sql, item);

                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.EmployeesData  (EmployeeCode,AgeText,AgeYear,AgeMonth,AgeDay,AgeNumber,MDT,EstimatedEndDateOfService,OfficePlace,PrefixTypeCode) VALUES(@EmployeeCode,@AgeText,@AgeYear,@AgeMonth,@AgeDay,@AgeNumber,@MDT,@EstimatedEndDateOfService,@OfficePlace,@PrefixTypeCode)";
                                int affectedRows = db.Execute(sql, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In EmployeesData List on Time:  ");

                        }
                    }
                }


            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In EmployeesData on Time:  ");

            }
        }

        /// <summary>
        /// Links each domain user to a SecurityUser row by employeeID and, when two-way sync is on,
        /// copies the user's mail and ipPhone back into the source Employees tables, then runs
        /// SetProperitiesValue once all users have been handled.
        /// </summary>
        private void UpdateUserFromActivDirectory()
        {
            try
            {
                // A missing key makes the indexer return null and ToString throw; the outer catch
                // then logs it and no user is processed.
                string _domainName = ConfigurationManager.AppSettings["DomainName"].ToString();
                string _ldapUserName = ConfigurationManager.AppSettings["LdapUserName"].ToString();
                string _ldapPassword = ConfigurationManager.AppSettings["LdapPassword"].ToString();
                // Both the context and the searcher bind with the configured account, and both are
                // disposed when the loop ends, including when it ends by an exception.
                using (var context = new PrincipalContext(ContextType.Domain, _domainName, _ldapUserName, _ldapPassword))
                using (var searcher = new PrincipalSearcher(new UserPrincipal(context)))
                {
                    // An empty UserPrincipal used as the query example matches every user object
                    // in the domain.
                    foreach (var entry in searcher.FindAll())
                    {
                        try
                        {
                            // If the underlying object is not a DirectoryEntry, de is null, the
                            // next line throws, and the per-user catch logs it.
                            DirectoryEntry de = entry.GetUnderlyingObject() as DirectoryEntry;


                            // Accounts without samAccountName are skipped silently.
                            if (de.Properties["samAccountName"].Value != null)
                            {
                                string _username = de.Properties["samAccountName"].Value.ToString();
                                // A second lookup by sam name is done on purpose; when several
                                // principals share the name it throws, and the catch below drops
                                // exactly that case without logging.
                                UserPrincipal up = UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, _username);
                                if (up != null)
                                {
                                    int l_empCode = 0;
                                    if (de.Properties["employeeID"].Value != null)
                                    {
                                        // A non-numeric employeeID throws here and the whole user
                                        // is skipped and logged. An absent employeeID leaves
                                        // l_empCode at 0, so the update below targets EmployeeCode
                                        // 0.
                                        l_empCode = Convert.ToInt32(de.Properties["employeeID"].Value.ToString());
                                    }

                                    using (IDbConnection db = new SqlConnection(DestinationConnection))
                                    {
                                        // Count is the number of SecurityUser rows that already
                                        // carry this user name; only a name not yet used anywhere
                                        // is assigned, so a name is never written onto a second
                                        // row.
                                        int l_result = db.Query<int>("SELECT EmployeeCode from dbo.SecurityUser where [UserName]=@UserName", new { UserName = _username.ToString() }).Count();
                                        if (l_result == 0)
                                        {

                                            // Dapper's Query buffers by default, so the UPDATE
                                            // runs immediately; the empty result is not used. When
                                            // no row has this EmployeeCode, nothing changes.
                                            string sql = @"update dbo.SecurityUser  set [UserName]=@UserName where EmployeeCode=@EmployeeCode";
                                            var affectedRows = db.Query<int>(sql, new { UserName = _username.ToString(), EmployeeCode = l_empCode });
                                        }
                                    }
                                    // The reverse direction, from directory to source, runs only
                                    // when two-way sync is enabled.
                                    if (IsSyncTwoWayWithActivDirectory)
                                    {
                                        using (IDbConnection db = new SqlConnection(SourceConnection))
                                        {
                                            // Only employees that exist in the source Employees
                                            // table are updated.
                                            int l_result = db.Query<int>("SELECT EmployeeCode from dbo.Employees where [EmployeeCode]=@EmployeeCode", new { EmployeeCode = l_empCode.ToString() }).Count();
                                            if (l_result != 0)
                                            {
                                                // Value is null when the account has no mail or
                                                // ipPhone; ToString then throws, and the per-user
                                                // catch logs the error, so neither the e-mail nor
                                                // the extension is written for that user.
                                                string l_Email = de.Properties["mail"].Value.ToString();
                                                string l_Extension = de.Properties["ipPhone"].Value.ToString();

                                                string sql = @"update dbo.Employees  set [EMail]=@EMail where EmployeeCode=@EmployeeCode";
                                                // The e-mail is written first and the extension
                                                // second, with no transaction, so if the second
                                                // statement fails the e-mail change stays.
                                                var affectedRows = db.Query<int>(sql, new { EMail = l_Email, EmployeeCode = l_empCode });
                                                var sql1 = @"update dbo.EmployeesExtend  set [ExtensionNumber]=@ExtensionNumber where EmployeeExtendCode=@EmployeeExtendCode";
                                                var affectedRows1 = db.Query<int>(sql1, new { ExtensionNumber = l_Extension, EmployeeExtendCode = l_empCode });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Matched by message text, so this filter depends on the exception
                            // text staying the same.
                            if (!e.ToString().Contains("Multiple principals contain a matching Identity"))
                            {
                                CreateErrorFileAndWritErro(e, " In UpdateUserFromActivDirectoryList on Time:  ");
                            }
                        }

                    }
                }
                // Runs after every directory user has been read, so the attribute push below works
                // on source data that already contains the e-mails written above.
                if (IsSyncTwoWayWithActivDirectory)
                {
                    SetProperitiesValue();
                }

            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In UpdateUserFromActivDirectory on Time:  ");
            }
        }
        /// <summary>
        /// Public entry that runs only the attribute push of SetProperitiesValue; it writes to
        /// directory entries already found by employeeID and creates none.
        /// </summary>
        public void AddUserToActivDirectory()
        {
            try
            {

                SetProperitiesValue();


            }
            catch (Exception ex)
            {
                // Uses the same log label as UpdateUserFromActivDirectory, so the two cannot be
                // told apart in the log.
                CreateErrorFileAndWritErro(ex, " In UpdateUserFromActivDirectory on Time:  ");
            }
        }
        /// <summary>
        /// Diagnostic pass: it logs the default naming context of the current domain and, when
        /// WorkedByActiveDirectory is true, every property name and first value of every
        /// user/person object. It writes nothing to the directory or the databases.
        /// </summary>
        private void UpdateUserFromActivDirectory1()
        {
            try
            {
                DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE");
                // The search root is built from the first naming context only; any further values
                // are only logged, by the branch below.
                var domain = "LDAP://" + rootDSE.Properties["defaultNamingContext"][0].ToString();
                var count = rootDSE.Properties["defaultNamingContext"].Count;
                // With more than one value every one is logged, otherwise only the first, so
                // exactly one line per value is written.
                if (count > 1)
                {
                    for (int i = 0; i < count; i++)
                    {
                        CreateErrorFileAndWritErro("Server Name is :" + rootDSE.Properties["defaultNamingContext"][i].ToString() + " ");
                    }
                }
                else
                {
                    CreateErrorFileAndWritErro("Server Name is :" + rootDSE.Properties["defaultNamingContext"][0].ToString() + " ");
                }


                var entry = new DirectoryEntry(domain);


                // The doubled & only groups the same two conditions, so the filter matches objects
                // that are both user and person.
                var mysearcher = new DirectorySearcher(entry)
                {
                    Filter = "(&(&(objectClass=user)(objectClass=person)))"
                };
                // FindAll runs before the config check, so the search is made even when the
                // logging below is switched off.
                var result = mysearcher.FindAll();
                // A missing or non-boolean setting throws and is logged by the outer catch.
                var WorkedByActiveDirectory = Convert.ToBoolean(ConfigurationManager.AppSettings["WorkedByActiveDirectory"].ToString());
                if (WorkedByActiveDirectory)
                {
                    foreach (SearchResult resultItem in result)
                    {
                        try
                        {
                            // Each property writes two log lines, name and first value; an empty
                            // value list throws at [0] and the catch ends that object's listing
                            // early.
                            foreach (var propName in resultItem.Properties.PropertyNames)
                            {
                                CreateErrorFileAndWritErro("ProperityName Is :" + propName.ToString() + " ");
                                CreateErrorFileAndWritErro("Value Is  : " + resultItem.Properties[propName.ToString()][0].ToString() + " ");
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In UpdateUserFromActivDirectoryList on Time:  ");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In UpdateUserFromActivDirectory on Time:  ");

            }
        }



        /// <summary>
        /// Pushes source employee data onto directory entries. It loads employees (all of them in
        /// configured hours, otherwise only those changed since getDate.Date), finds each one's
        /// directory entry by employeeID, resolves the manager's distinguished name, and writes
        /// each enabled attribute with its own commit. Errors are logged per attribute and per
        /// employee; a failure before the loop is swallowed, and the finally block always disposes
        /// the searchers and the root entry.
        /// </summary>
        private void SetProperitiesValue()
        {
            DirectoryEntry ADentry = null;
            DirectorySearcher mysearcher = null;
            DirectorySearcher mysearcher2 = null;
            try
            {
                // Binds with the configured account and Secure authentication; every write below
                // reopens entries with the same credentials.
                ADentry = new DirectoryEntry("LDAP://" + (DomainName), LdapUserName, LdapPassword, AuthenticationTypes.Secure);
                mysearcher = new DirectorySearcher(ADentry);

                // This searcher finds the employee's own entry; the loaded properties limit what
                // the result returns, while writes go through a fresh entry opened from the result
                // path.
                mysearcher.PropertiesToLoad.Add("givenName");
                mysearcher.PropertiesToLoad.Add("initials");
                mysearcher.PropertiesToLoad.Add("sn");
                mysearcher.PropertiesToLoad.Add("displayName");
                mysearcher.PropertiesToLoad.Add("employeeID");
                mysearcher.PropertiesToLoad.Add("physicalDeliveryOfficeName");
                mysearcher.PropertiesToLoad.Add("mobile");
                mysearcher.PropertiesToLoad.Add("title");
                mysearcher.PropertiesToLoad.Add("department");
                mysearcher.PropertiesToLoad.Add("company");
                mysearcher.PropertiesToLoad.Add("manager");
                mysearcher.PropertiesToLoad.Add("directreports");

                // A second searcher is used for manager lookups, so changing its Filter does not
                // disturb the employee search, and each search loads only employeeID and
                // distinguishedName.
                mysearcher2 = new DirectorySearcher(ADentry);
                mysearcher2.PropertiesToLoad.Add("employeeID");
                mysearcher2.PropertiesToLoad.Add("distinguishedName");
                List<EmployeeInfo> employees;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // A full resync runs when the current hour is listed in TimeSyncAllEmployees;
                    // for example, with 2 listed, a run at 02:40 sends every employee, while a run
                    // at 03:10 sends only changed ones.
                    if (TimeSyncAllEmployees.Contains(DateTime.Now.Hour))
                    {
                        // The inner joins keep only employees that have matching Location,
                        // Departments, Positions, GeneralTypes and EmployeesExtend rows.
                        // ManagerName starts out as the manager's e-mail from the subquery and is
                        // replaced below when the manager is found in the directory.
                        employees = db.Query<EmployeeInfo>(@"SELECT  EmployeeCode,Employees.Name,Mobile,Departments.Name as DepartmentName,Location.Name as LocationName,Positions.Name as PositionName,GeneralTypes.Name as GeneralTypeName,extend.ManagerCode,(select Email from employees where EmployeeCode=extend.ManagerCode) as ManagerName FROM dbo.Employees inner join Location on Location.LocationCode=employees.LocationCode inner join Departments on Departments.DepartmentCode=Employees.DepartmentCode inner join Positions on Positions.PositionCode=Employees.PositionCode inner join GeneralTypes on GeneralTypes.GeneralTypeCode=Employees.GeneralTypeCode inner join EmployeesExtend extend on Employees.EmployeeCode=extend.EmployeeExtendCode   order by EmployeeCode ").ToList();
                    }
                    else
                    {
                        // Same query as the full one, limited to employees whose MDT is on or
                        // after getDate's day.
                        employees = db.Query<EmployeeInfo>(@"SELECT  EmployeeCode,Employees.Name,Mobile,Departments.Name as DepartmentName,Location.Name as LocationName,Positions.Name as PositionName,GeneralTypes.Name as GeneralTypeName,extend.ManagerCode,(select Email from employees where EmployeeCode=extend.ManagerCode) as ManagerName FROM dbo.Employees inner join Location on Location.LocationCode=employees.LocationCode inner join Departments on Departments.DepartmentCode=Employees.DepartmentCode inner join Positions on Positions.PositionCode=Employees.PositionCode inner join GeneralTypes on GeneralTypes.GeneralTypeCode=Employees.GeneralTypeCode inner join EmployeesExtend extend on Employees.EmployeeCode=extend.EmployeeExtendCode  where    employees.MDT>=@mdt order by EmployeeCode ", new { mdt = getDate.Date }).ToList();
                    }
                }
                // Each employee is handled in its own try, so a bad name or a directory error
                // affects only that employee.
                foreach (var emp in employees)
                {
                    try
                    {

                        string ManagerValue = string.Empty;
                        using (IDbConnection db = new SqlConnection(SourceConnection))
                        {
                            // SUBSTRING from position 0 with length LEN returns one character less
                            // than the string, which removes the trailing comma: "a,b," has LEN 4
                            // and gives "a,b". When no report has an e-mail, @tmp stays empty and
                            // the result is an empty string.
                            ManagerValue = db.Query<string>(@"declare  @tmp varchar(max);SET @tmp = '';(select @tmp=@tmp+  (select val from f_split(Email,'@') where seq=1)+',' from Employees  where len(EMail)>0 and EmployeeCode in (select EmployeeExtendCode from EmployeesExtend where ManagerCode=@mangerCode));select SUBSTRING(@tmp, 0, LEN(@tmp))", new { mangerCode = emp.EmployeeCode }).FirstOrDefault();

                        }
                        // Splits on single spaces, so two spaces in a row produce an empty token
                        // that counts as a name part.
                        var myData = emp.Name.Split(' ');
                        string first = "";
                        string sec = "";
                        string third = "";
                        string fourth = "";
                        // A first token listed here is joined with the next token into one given
                        // name, so such names need at least four tokens.
                        string[] firstnameContains = { "Abd", "abd", "Abdu" };
                        // Example: "Abd X Y Z W" gives first "Abd X", sec "Y", third "Z", fourth
                        // "W". A name of three tokens starting with Abd throws at myData[3], and
                        // the employee is logged and skipped.
                        if (firstnameContains.Contains(myData[0]))
                        {
                            first = myData[0] + " " + myData[1];
                            sec = myData[2];
                            third = myData[3];
                            if (myData.Length > 4)
                            {
                                fourth = myData[myData.Length - 1];
                            }
                        }
                        else
                        {
                            first = myData[0];
                            sec = myData[1];
                            // Example: "P Q" gives first "P", sec "Q", third and fourth empty; a
                            // single-token name throws at myData[1] and the employee is skipped.
                            // Tokens between the third and the last are dropped.
                            third = myData.Length > 2 ? myData[2] : "";
                            if (myData.Length > 3)
                            {
                                fourth = myData[myData.Length - 1];
                            }
                        }
                        // The first letters of first, sec and fourth are used, but third is
                        // appended whole: "Abd Xa Yb Zc Wd" gives "A"+"Y"+"Zc"+"W" = "AYZcW", and
                        // "P Q" gives "PQ".
                        string initials = first.Substring(0, 1) + sec.Substring(0, 1) + third + (fourth.Length > 0 ? fourth.Substring(0, 1) : "");
                        // EmployeeCode is placed into the LDAP filter as it is; FindOne returns
                        // the first match, or null when no entry carries that employeeID.
                        mysearcher.Filter = ("(employeeID=" + emp.EmployeeCode + ")");
                        System.DirectoryServices.SearchResult l_result = mysearcher.FindOne();

                        // The manager lookup runs whether or not the employee's own entry was
                        // found.
                        if (emp.ManagerCode != null)
                        {

                            mysearcher2.Filter = ("(employeeID=" + emp.ManagerCode + ")");

                            var mangerResult = mysearcher2.FindOne();

                            // This line is logged for every employee that has a manager code,
                            // before the lookup result is checked.
                            CreateErrorFileAndWritErro(" EmployeeCode :" + emp.EmployeeCode + " l_resultM havenot value  manager Way");
                            if (mangerResult != null)
                            {
                                try
                                {
                                    // Each entry is opened from the result's path: under Mono, GetDirectoryEntry() gives the searcher's own entry, which disposing breaks.
                                    using (DirectoryEntry directoryEntryM = new DirectoryEntry(mangerResult.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                                    {
                                        // When the manager is not found, ManagerName keeps the
                                        // e-mail loaded by the query, and that value is what the
                                        // manager step below writes.
                                        emp.ManagerName = directoryEntryM.Properties["distinguishedName"].Value.ToString();

                                    }
                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " distinguishedName");
                                }

                            }

                        }

                        // Without a directory entry for this employee, nothing is written; the
                        // lookups above still ran.
                        if (l_result != null)
                        {

                            // Each attribute gets its own entry, try and CommitChanges, so one
                            // rejected value is logged and does not stop the other attributes from
                            // being written. Each entry is opened from the result's path (see the manager's above).
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    // When SyncInitials is off, the entry is opened and disposed
                                    // without any change.
                                    if (SyncInitials)
                                    {
                                        directoryEntryM.Properties["initials"].Clear();
                                        directoryEntryM.Properties["initials"].Add(initials);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " initials Way");
                                }
                            }

                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncGivenName)
                                    {
                                        directoryEntryM.Properties["givenName"].Clear();
                                        directoryEntryM.Properties["givenName"].Add(first);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " givenName Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncDisplayName)
                                    {
                                        directoryEntryM.Properties["displayName"].Clear();
                                        directoryEntryM.Properties["displayName"].Add(emp.Name);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " displayName Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncSN)
                                    {
                                        directoryEntryM.Properties["sn"].Clear();
                                        // fourth is empty unless the name has more than four
                                        // tokens (Abd case) or more than three (other names), so
                                        // sn is cleared and set to an empty string for shorter
                                        // names.
                                        directoryEntryM.Properties["sn"].Add(fourth);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " sn Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncEmployeeID)
                                    {
                                        directoryEntryM.Properties["employeeID"].Clear();
                                        // Writes back the same code that was used to find the
                                        // entry, so this only rewrites the value in its current
                                        // form.
                                        directoryEntryM.Properties["employeeID"].Add(emp.EmployeeCode);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " employeeID Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncPhysicalDeliveryOfficeName)
                                    {
                                        directoryEntryM.Properties["physicalDeliveryOfficeName"].Clear();
                                        directoryEntryM.Properties["physicalDeliveryOfficeName"].Add(emp.LocationName);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " physicalDeliveryOfficeName Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncMobile)
                                    {
                                        directoryEntryM.Properties["mobile"].Clear();
                                        directoryEntryM.Properties["mobile"].Add(emp.Mobile);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " mobile Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncTitle)
                                    {
                                        directoryEntryM.Properties["title"].Clear();
                                        directoryEntryM.Properties["title"].Add(emp.PositionName);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " title Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncDepartment)
                                    {
                                        directoryEntryM.Properties["department"].Clear();
                                        directoryEntryM.Properties["department"].Add(emp.DepartmentName);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " department Way");
                                }
                            }
                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncCompany)
                                    {
                                        directoryEntryM.Properties["company"].Clear();
                                        directoryEntryM.Properties["company"].Add(emp.GeneralTypeName);
                                        directoryEntryM.CommitChanges();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " company Way");
                                }
                            }


                            using (DirectoryEntry directoryEntryM = new DirectoryEntry(l_result.Path, LdapUserName, LdapPassword, AuthenticationTypes.Secure))
                            {
                                try
                                {
                                    if (SyncManager)
                                    {
                                        // An empty ManagerName leaves the existing manager value
                                        // untouched instead of clearing it.
                                        if (!string.IsNullOrEmpty(emp.ManagerName))
                                        {
                                            directoryEntryM.Properties["manager"].Clear();
                                            directoryEntryM.Properties["manager"].Add(emp.ManagerName);
                                            directoryEntryM.CommitChanges();
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CreateErrorFileAndWritErro(ex.ToString() + " manager Way");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches name-splitting index errors and search failures for this
                        // employee; the loop then moves on to the next one.
                        CreateErrorFileAndWritErro(ex.ToString() + " ANother Way");
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The root entry and both searchers are disposed here whether the method ends
                // normally or by an exception, so no directory handle outlives the call.
                if (mysearcher != null)
                {
                    mysearcher.Dispose();
                }
                if (ADentry != null)
                {
                    ADentry.Dispose();
                }
                if (mysearcher2 != null)
                {
                    mysearcher2.Dispose();
                }
            }


        }





        #endregion



        /// <summary>
        /// Builds the destination and source entity contexts and a CommonRepositry, then runs the
        /// request-posting steps in a fixed order and calls Dispose. There is no try block here, so
        /// an exception from any step leaves the method and skips the remaining steps, including
        /// Dispose.
        /// </summary>
        public void RequstPost()
        {
            // The entity fields are assigned before any Request step runs, since those steps are
            // called right after with no arguments.
            _destinationEntities = new DestinationEntities(this.DestinationConnection);
            _sourceEntities = new SourceEntities(this.SourceConnection);
            CommonRepositry sourceRepo = new CommonRepositry(SourceConnection, DestinationConnection);



            RequestVacationPost();
            RequestSocialCarePost();
            RequestPermissionPost();
            RequestLoanPost();

            // The setting is parsed here, so a value that is not a boolean throws before the
            // overtime steps run.
            var ApiWorked = Convert.ToBoolean(sourceRepo.GetConfigValue("ApiWorked"));

            RequestBackToWorkPost();
            // Overtime posting has three modes: WFOvertimeTable 2 runs both Symphony overtime
            // steps; any other value runs the final-transaction step when WFOverTimeFinalRequired
            // is true, and the plain overtime step otherwise. Exactly one mode runs on each call.
            if (Convert.ToInt32(GetValueConfig("WFOvertimeTable")) == 2)
            {
                RequestOverTimeFromSymphonyPost();
                RequestSymphonyOverTimePost();
            }
            else
            {
                if (Convert.ToBoolean(GetValueConfig("WFOverTimeFinalRequired")))
                {
                    RequestOverTimeFinalTransactionPost();
                }
                else
                {
                    RequestOverTimePost();
                }
            }





            // These three run after overtime posting, whichever overtime mode was taken.
            RequestAssignmentPost();
            NewHirerequestTimePost();
            OverTimeTypeTransfer();
            // Dispose is called on this repository itself, so it should not be used again after
            // RequstPost returns.
            Dispose();



        }








    }
}
