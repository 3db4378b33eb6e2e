/*
 * Copies employee data from the source database into the destination database and keeps the
 * destination's security-user rows in step with it. Most transfer methods first read rows from
 * SourceConnection into a list and close that connection, then walk the list on
 * DestinationConnection: an existence query picks either an update or an insert, or a deletion.
 * DeleteEmployee runs the other way round, reading destination codes and checking each against the
 * source. The shared getDate value is the cut-off for changed or hired rows, and the Country app
 * setting picks how "active" is tested. Failures go to CreateErrorFileAndWritErro and are not
 * rethrown, so each step fails on its own.
 */
using BLL.TransferData.EmpProfile;
using Dapper;
using DAL.DestinationTransfer;
using Models.Admin;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
namespace BLL.TransferData
{

    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region helper functions
        // HandelDefault is Other Employee Track for Track that has General Request

        private static void HandelDefaultGeneralRequestTypeTrack(IDbConnection db, Employee item)
        {
            #region

            // For every default track that has a general request type code, adds a
            // WF_OtherEmployeeTrack row for this employee unless one already exists. It uses the
            // connection the caller passes in.
            List<OtherEmployeeTrack> lst = new List<OtherEmployeeTrack>();
            // Only tracks with IsDefault true and a non-null GeneralRequestTypeCode are taken, so
            // an employee gets one default track per such code.
            lst = db.Query<OtherEmployeeTrack>($@"SELECT TrackId,RequestTypeId,GeneralRequestTypeCode from dbo.WF_Track where GeneralRequestTypeCode is not null  and IsDefault=@isdef ", new { isdef = true }).ToList();
            foreach (var by in lst)
            {
                // Counts the rows returned to test whether they exist. A row already present for
                // the same employee, request type and code is left as it is, so repeat runs add no
                // duplicates.
                int countotraTrack = db.Query<int>($@"SELECT EmployeeId from dbo.WF_OtherEmployeeTrack where EmployeeId=@Code and RequestTypeId=@requestId and OtherCode=@GeneralRequestTypeCode ", new { Code = item.EmployeeCode, requestId = by.RequestTypeId, GeneralRequestTypeCode = by.GeneralRequestTypeCode }).Count();
                if (countotraTrack == 0)
                { //   insert them
                    by.EmployeeId = item.EmployeeCode;
                    // The track object itself is the parameter object, so Dapper fills @TrackId,
                    // @RequestTypeId and @GeneralRequestTypeCode from its properties and
                    // @EmployeeId from the value set just above. The general code is stored in
                    // OtherCode.
                    string sqlInsertStatement = "INSERT INTO dbo.WF_OtherEmployeeTrack  (EmployeeId,RequestTypeId,TrackId,OtherCode) VALUES(@EmployeeId,@RequestTypeId,@TrackId,@GeneralRequestTypeCode)";
                    var result = db.Execute(sqlInsertStatement, by);
                }
            }
            #endregion
        }

        /// <summary>
        /// Works like the general-request helper, but with WF_Track rows that carry a
        /// TimePermissionCode. That code is what gets matched against, and written to, OtherCode.
        /// </summary>
        private static void HandelDefaultPermissionTypeTrack(IDbConnection db, Employee item)
        {//  TimePermissionCode
            #region
            List<OtherEmployeeTrack> lst = new List<OtherEmployeeTrack>();
            lst = db.Query<OtherEmployeeTrack>($@"SELECT TrackId,RequestTypeId,TimePermissionCode from dbo.WF_Track where TimePermissionCode is not null  and IsDefault=@isdef ", new { isdef = true }).ToList();
            foreach (var by in lst)
            {
                // Checks for existence by employee, request type and time-permission code. Because
                // of this, a second default track with the same request type and code is skipped
                // for this employee.
                int countotraTrack = db.Query<int>($@"SELECT EmployeeId from dbo.WF_OtherEmployeeTrack where EmployeeId=@Code and RequestTypeId=@requestId and OtherCode=@TimePermissionCode ", new { Code = item.EmployeeCode, requestId = by.RequestTypeId, TimePermissionCode = by.TimePermissionCode }).Count();
                if (countotraTrack == 0)
                { //   insert them
                    by.EmployeeId = item.EmployeeCode;
                    // @TimePermissionCode is read from the track object's own property, so the row
                    // returned by the SELECT above must have that column filled.
                    string sqlInsertStatement = "INSERT INTO dbo.WF_OtherEmployeeTrack  (EmployeeId,RequestTypeId,TrackId,OtherCode) VALUES(@EmployeeId,@RequestTypeId,@TrackId,@TimePermissionCode)";
                    var result = db.Execute(sqlInsertStatement, by);
                }
            }
            #endregion
        }

        /// <summary>
        /// Same pattern again, keyed on LetterAuthenticationCode. Only default tracks where that
        /// column is not null are considered.
        /// </summary>
        private static void HandelDefaulTLetterRequestTypeTrack(IDbConnection db, Employee item)
        {
            #region
            List<OtherEmployeeTrack> lst = new List<OtherEmployeeTrack>();
            // LetterAuthenticationCode
            lst = db.Query<OtherEmployeeTrack>($@"SELECT TrackId,RequestTypeId,LetterAuthenticationCode from dbo.WF_Track where LetterAuthenticationCode is not null  and IsDefault=@isdef ", new { isdef = true }).ToList();
            foreach (var by in lst)
            {
                // A match on employee, request type and letter code means the row already exists,
                // and nothing is written for that track.
                int countotraTrack = db.Query<int>($@"SELECT EmployeeId from dbo.WF_OtherEmployeeTrack where EmployeeId=@Code and RequestTypeId=@requestId and OtherCode=@LetterAuthenticationCode ", new { Code = item.EmployeeCode, requestId = by.RequestTypeId, LetterAuthenticationCode = by.LetterAuthenticationCode }).Count();
                if (countotraTrack == 0)
                { //   insert them
                    by.EmployeeId = item.EmployeeCode;
                    // EmployeeId was just set on the track object. The remaining parameters come
                    // from the values the WF_Track query returned.
                    string sqlInsertStatement = "INSERT INTO dbo.WF_OtherEmployeeTrack  (EmployeeId,RequestTypeId,TrackId,OtherCode) VALUES(@EmployeeId,@RequestTypeId,@TrackId,@LetterAuthenticationCode)";
                    var result = db.Execute(sqlInsertStatement, by);
                }
            }

            #endregion
        }

        // fill security user Employees 

        private static void InsertSecurityUserEmployee(List<int> UserList, IDbConnection db, Employee item)
        {
            #region

            // For each security user code given, links the employee to that user in
            // SecurityUserEmployee unless the link already exists. Existing links are not updated.
            foreach (var code in UserList)
            {
                int countuserEmployee = db.Query<int>($@"SELECT SecurityUserEmployeeCode from SecurityUserEmployee where SecurityUserCode=@SecurityUserCode and EmployeeCode=@EmployeeCode ", new { SecurityUserCode = code, EmployeeCode = item.EmployeeCode }).Count();
                // The Salaries flag comes from the user's SecurityUserSection row for the
                // employee's section. FirstOrDefault gives false when there is no such row, so the
                // link is then created with FullOption false.
                bool IsSalaries = db.Query<bool>($@"SELECT Salaries from SecurityUserSection where SectionCode=@SectionCode and SecurityUserCode=@SecurityUserCode ", new { SectionCode = item.SectionCode, SecurityUserCode = code }).FirstOrDefault();
                if (countuserEmployee == 0)
                { //   insert them
                    // The location stored on the link is the employee's LocationCode, not the
                    // section's.
                    SecurityUserEmployee entity = new SecurityUserEmployee() { SecurityUserCode = code, EmployeeCode = item.EmployeeCode, LocationCode = item.LocationCode, FullOption = IsSalaries };
                    string sqlInsertStatement = "INSERT INTO dbo.SecurityUserEmployee  (SecurityUserCode,EmployeeCode,LocationCode,FullOption) VALUES(@SecurityUserCode,@EmployeeCode,@LocationCode,@FullOption)";
                    var result = db.Execute(sqlInsertStatement, entity);
                }
            }
            #endregion
        }

        #endregion

        #region 1  Employee Extend Data 
        /// <summary>
        /// Copies EmployeesExtend rows from the source to the destination, updating rows that exist
        /// by EmployeeExtendCode and inserting the rest.
        /// </summary>
        private void EmployeeExtendTransfer()
        {
            // The outer catch handles failures while reading the source or opening the
            // destination. The inner catch keeps a single bad row from stopping the loop.
            try
            {
                List<BLL.TransferData.EmpProfile.EmployeesExtend> lst = new List<BLL.TransferData.EmpProfile.EmployeesExtend>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Only employees whose section exists in Sections and who were hired on or
                    // before midnight after getDate's day are taken. For example, if getDate falls
                    // on any time of day D, then any HiringDate up to D+1 00:00 passes.
                    lst = db.Query<BLL.TransferData.EmpProfile.EmployeesExtend>($@"SELECT EmployeeExtendCode,ManagerCode,ManagerCode2 ,TimeScheduleTypeCode ,ResidenceNumber,ResidenceExpireDate,ResidenceExpireDateHijri,ResidenceJob,ExtensionNumber ,EMail2,LastStartDate,LastStartDateHijri,DefaultShiftCode,StandardNet,OutOfTimePenaltiesActions,HeHasNoRightToReceiveTheSalaryReceipt,PassportNumber,PassportIssueDate,PassportExpireDate " +
                        $@" FROM dbo.EmployeesExtend where EmployeeExtendCode in (select EmployeeCode from  Employees where  SectionCode in (select SectionCode from Sections) and HiringDate<=@mdt )", new { mdt = getDate.Date.AddDays(1) }).ToList();
                }
                // The source connection is already disposed at this point, so the whole list sits
                // in memory before any destination write happens.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in lst)
                    {
                        #region
                        try
                        {
                            // Counts the returned rows to decide between update and insert. Any
                            // count above zero leads to the update branch.
                            int count = db.Query<int>($@"SELECT EmployeeExtendCode from dbo.EmployeesExtend where EmployeeExtendCode=@Code  ", new { Code = item.EmployeeExtendCode }).Count();
                            if (count > 0)
                            {  //   update them
                                // Updates every copied column except the key, so destination
                                // values for these columns are overwritten with the source values,
                                // including nulls.
                                string sqlUpdateStatement = $@"UPDATE EmployeesExtend SET ManagerCode2 = @ManagerCode2,ManagerCode = @ManagerCode,TimeScheduleTypeCode=@TimeScheduleTypeCode ,"
                                   + $@"ResidenceNumber=@ResidenceNumber ,ResidenceExpireDate=@ResidenceExpireDate,ResidenceExpireDateHijri=@ResidenceExpireDateHijri,ResidenceJob=@ResidenceJob,ExtensionNumber=@ExtensionNumber,EMail2=@EMail2 ,LastStartDate=@LastStartDate,LastStartDateHijri=@LastStartDateHijri,DefaultShiftCode=@DefaultShiftCode ,StandardNet=@StandardNet,"
                                   + $@"HeHasNoRightToReceiveTheSalaryReceipt=@HeHasNoRightToReceiveTheSalaryReceipt,OutOfTimePenaltiesActions=@OutOfTimePenaltiesActions ,PassportNumber=@PassportNumber,PassportIssueDate=@PassportIssueDate,PassportExpireDate=@PassportExpireDate where EmployeeExtendCode=@EmployeeExtendCode ";
                                var updatedResult = db.Execute(sqlUpdateStatement, item);
                            }
                            else
                            {   // insert them
                                // The insert lists the same nineteen columns that the SELECT read.
                                // If you add a column to the SELECT, it also has to go here and
                                // into the UPDATE.
                                string sqlInsertStatement = "INSERT INTO dbo.EmployeesExtend  ([EmployeeExtendCode],[ManagerCode2],[ManagerCode],TimeScheduleTypeCode,ResidenceNumber,ResidenceExpireDate,ResidenceExpireDateHijri,ResidenceJob,ExtensionNumber,EMail2,LastStartDate,LastStartDateHijri,DefaultShiftCode,StandardNet,HeHasNoRightToReceiveTheSalaryReceipt,OutOfTimePenaltiesActions,PassportNumber,PassportIssueDate,PassportExpireDate) " +
                                  $@"VALUES(@EmployeeExtendCode,@ManagerCode2,@ManagerCode,@TimeScheduleTypeCode,@ResidenceNumber,@ResidenceExpireDate,@ResidenceExpireDateHijri,@ResidenceJob,@ExtensionNumber,@EMail2,@LastStartDate,@LastStartDateHijri,@DefaultShiftCode,@StandardNet,@HeHasNoRightToReceiveTheSalaryReceipt,@OutOfTimePenaltiesActions,@PassportNumber,@PassportIssueDate,@PassportExpireDate)";

                                var result = db.Execute(sqlInsertStatement, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure for this row and continues with the next employee.
                            CreateErrorFileAndWritErro(ex, " In EmployeeExtendTransfer List on Time:  ");
                        }

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In EmployeeExtendTransfer on Time:  ");
            }
        }
        #endregion

        #region 2  Employee Education Data 
        /// <summary>
        /// Upserts one EmployeeEducationData row per employee from source to destination, for
        /// active employees whose rows changed since the start of getDate's day.
        /// </summary>
        private void EmployeeEducationDataTransfer()
        {
            try
            {
                #region

                // If the Country key is missing, ToString throws on null, and the outer catch logs
                // it. The comparison ignores case because of ToUpper.
                var country = ConfigurationManager.AppSettings["Country"].ToString().ToUpper();
                // For "SA", an employee counts as active when their HRStatus has HRActive 1. For
                // any other country, the Employees.Active column is used. The string is pasted
                // into the SQL as is.
                var cond = country == "SA" ? "HRStatusCode  in (select HRStatusCode from HRStatus where HRActive=1)" : " Active=1";

                List<EmployeeEducationData> lst = new List<EmployeeEducationData>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // MDT>=@mdt takes rows modified from midnight of getDate's day onward. Only
                    // employees whose section exists in Sections qualify.
                    lst = db.Query<EmployeeEducationData>($@"SELECT [EmployeeCode]      ,[UniversityCode]      ,[FacultyCode]      ,[QualificationCode]      ,[SpecializationCode]      ,[GradeCode]      ,[gradeYear]      ,[EducationDescription]  FROM [dbo].[EmployeeEducationData] where EmployeeCode in (select EmployeeCode from  Employees where {cond} and SectionCode in (select SectionCode from Sections)) and MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in lst)
                    {
                        // Existence is tested by EmployeeCode alone. If the source has several
                        // education rows for one employee, the first is inserted and each later
                        // one overwrites it, so the last one in the list wins.
                        int count = db.Query<int>($@"SELECT EmployeeCode from dbo.EmployeeEducationData where EmployeeCode=@Code ", new { Code = item.EmployeeCode }).Count();
                        if (count > 0)
                        {  //   update them
                            string sqlUpdateStatement = "Update dbo.EmployeeEducationData  " +
                                $@"set UniversityCode=@UniversityCode,FacultyCode=@FacultyCode,QualificationCode=@QualificationCode,SpecializationCode=@SpecializationCode,GradeCode=@GradeCode,gradeYear=@gradeYear,EducationDescription=@EducationDescription   " +
                                  $@" where EmployeeCode=@EmployeeCode ";
                            // Unlike EmployeeExtendTransfer, there is no per-row catch. One
                            // failing row ends the loop, and the outer catch logs it.
                            var updatedResult = db.Execute(sqlUpdateStatement, item);
                        }
                        else
                        {   // insert them
                            string sqlInsertStatement = "INSERT INTO dbo.EmployeeEducationData  (EmployeeCode,UniversityCode,FacultyCode,QualificationCode,SpecializationCode,GradeCode,gradeYear,EducationDescription) " +
                                $@"VALUES(@EmployeeCode,@UniversityCode,@FacultyCode,@QualificationCode,@SpecializationCode,@GradeCode,@gradeYear,@EducationDescription)";

                            var result = db.Execute(sqlInsertStatement, item);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In EmployeeEducationDataTransfer on Time:  ");
            }
        }
        #endregion

        #region 3  Deactivate User  -Active if user become not Active in Employee table 
        /// <summary>
        /// Sets IsActive false on the destination SecurityUser of each employee who became inactive
        /// and whose resignation date has been reached.
        /// </summary>
        private void DeactivateUser()
        {
            try
            {
                #region
                var country = ConfigurationManager.AppSettings["Country"].ToString().ToUpper();
                // This is the negation of the active test: HRActive!=1 for "SA", otherwise
                // Active!=1.
                var cond = country == "SA" ? "HRStatusCode  in (select HRStatusCode from HRStatus where HRActive!=1)" : " Active!=1";
                CommonRepositry repo = new CommonRepositry(SourceConnection, DestinationConnection);
                List<Employee> lst = new List<Employee>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Employees must have been modified since the start of getDate's day and have
                    // a ResignationDate on or before that day. Rows with a NULL ResignationDate
                    // fail the SQL comparison and are not deactivated.
                    lst = db.Query<Employee>($@"SELECT  EmployeeCode,HRStatusCode,Active  FROM dbo.Employees where {cond} and MDT>=@mdt and ResignationDate<=@currentDate", new { mdt = getDate.Date, currentDate = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in lst)
                    {
                        // The parameter object supplies both @IsActive and @EmployeeCode to the
                        // update below.
                        var entity = new SecurityUser() { EmployeeCode = item.EmployeeCode, IsActive = false };
                        // An employee without a SecurityUser row is skipped. This step never
                        // creates users.
                        int count = db.Query<int>($@"SELECT EmployeeCode from dbo.SecurityUser where EmployeeCode=@Code ", new { Code = item.EmployeeCode }).Count();
                        if (count > 0)
                        {

                            //   update them
                            string sqlUpdateStatement = $@"update dbo.SecurityUser  set IsActive=@IsActive where EmployeeCode=@EmployeeCode";
                            // The UPDATE runs through Query, which executes the statement. Since
                            // it returns no result set, the value in updatedResult is empty.
                            var updatedResult = db.Query<int>(sqlUpdateStatement, entity);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In DeactivateUser on Time:  ");
            }
        }




        #endregion

        #region 4  Activate User  -Active if user become not Active in Employee table 
        /// <summary>
        /// Mirror of DeactivateUser: sets IsActive true for the SecurityUser of each employee who
        /// is active and was modified since the start of getDate's day.
        /// </summary>
        private void ActivateUser()
        {
            try
            {

                #region

                var country = ConfigurationManager.AppSettings["Country"].ToString().ToUpper();
                // Same active test as in EmployeeEducationDataTransfer, chosen by the Country
                // setting.
                var cond = country == "SA" ? "HRStatusCode  in (select HRStatusCode from HRStatus where HRActive=1)" : " Active=1";
                CommonRepositry repo = new CommonRepositry(SourceConnection, DestinationConnection);
                List<Employee> lst = new List<Employee>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Unlike DeactivateUser, there is no resignation-date condition here, only the
                    // active test and the MDT cut-off.
                    lst = db.Query<Employee>($@"SELECT  EmployeeCode,HRStatusCode,Active  FROM dbo.Employees where {cond} and MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in lst)
                    {
                        var entity = new SecurityUser() { EmployeeCode = item.EmployeeCode, IsActive = true };
                        // Only employees who already have a SecurityUser row are changed.
                        int count = db.Query<int>($@"SELECT EmployeeCode from dbo.SecurityUser where EmployeeCode=@Code ", new { Code = item.EmployeeCode }).Count();
                        if (count > 0)
                        {

                            //   update them
                            string sqlUpdateStatement = $@"update dbo.SecurityUser  set IsActive=@IsActive where EmployeeCode=@EmployeeCode";
                            var updatedResult = db.Query<int>(sqlUpdateStatement, entity);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In ActivateUser on Time:  ");
            }
        }



        #endregion

        #region 5  User Section  
        /// <summary>
        /// Gives each changed section's manager a SecurityUserSection row for that section, at the
        /// mandatory location of the section's division.
        /// </summary>
        private void UserSection()
        {
            try
            {
                #region

                List<SectionModel> lst = new List<SectionModel>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // The joins through Departments to Divisions supply MandatoryLocation. A
                    // section without a matching department or division drops out of the list.
                    lst = db.Query<SectionModel>($@"SELECT  Sections.SectionCode,Sections.ManagerCode,Divisions.MandatoryLocation   from Sections inner join Departments on Departments.DepartmentCode=Sections.DepartmentCode inner join Divisions on Divisions.DivisionCode=Departments.DivisionCode  where  Sections.MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in lst)
                    {
                        try
                        {
                            // SingleOrDefault returns 0 when the manager has no SecurityUser. It
                            // throws when the manager has more than one, and the per-row catch
                            // logs that and moves on.
                            item.SecurityUserCode = db.Query<int>($@"SELECT SecurityUserCode from dbo.SecurityUser where EmployeeCode=@Code ", new { Code = item.ManagerCode }).SingleOrDefault();
                            // Existence is checked on user, section and location together. If the
                            // division's MandatoryLocation changes, the result is a new row, not
                            // an update.
                            int count = db.Query<int>($@"SELECT SecurityUserSectionCode from dbo.SecurityUserSection where SecurityUserCode=@user and SectionCode=@section and LocationCode =@location", new { user = item.SecurityUserCode, section = item.SectionCode, location = item.MandatoryLocation }).Count();
                            if (count == 0)
                            {   // insert them
                                string sqlInsertStatement = "INSERT INTO dbo.SecurityUserSection  (SecurityUserCode,SectionCode,LocationCode) VALUES(@SecurityUserCode,@SectionCode,@MandatoryLocation) ";
                                // The SectionModel item is the parameter object, so
                                // @SecurityUserCode, @SectionCode and @MandatoryLocation come from
                                // its properties, including the user code set above.
                                var result = db.Query<int>(sqlInsertStatement, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In UserSection List on Time:  ");
                        }

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In UserSection on Time:  ");
            }
        }
        #endregion

        #region 6  User Authority 
        /// <summary>
        /// Links each division's manager to the AC_Authority whose AuthoritySerial equals the
        /// DivisionCode, through SecurityUserAuthority.
        /// </summary>
        private void UserAuthority()
        {
            try
            {
                #region

                List<DivisionModel> lst = new List<DivisionModel>();
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Every division is read on each run, with no MDT filter, so this step relies
                    // on the existence check below to stay idempotent.
                    lst = db.Query<DivisionModel>($@"SELECT  DivisionCode,ManagerCode   from Divisions  ").ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in lst)
                    {
                        try
                        {
                            // 0 here means the manager has no SecurityUser. More than one match
                            // throws, and the per-row catch handles it.
                            item.SecurityUserCode = db.Query<int>($@"SELECT SecurityUserCode from dbo.SecurityUser where EmployeeCode=@Code ", new { Code = item.ManagerCode }).SingleOrDefault();
                            // The authority is found by matching AuthoritySerial to the division
                            // code. 0 means there is no such authority.
                            item.AuthorityCode = db.Query<int>($@"SELECT AuthorityCode from dbo.AC_Authority where AuthoritySerial=@Code ", new { Code = item.DivisionCode }).SingleOrDefault();
                            int count = db.Query<int>($@"SELECT SecurityUserAuthorityCode from dbo.SecurityUserAuthority where SecurityUserCode=@user and AuthorityCode=@AuthorityCode ", new { user = item.SecurityUserCode, AuthorityCode = item.AuthorityCode }).Count();
                            // A row is written only when the link is missing and both codes are
                            // non-zero. A division with no user or no authority is skipped instead
                            // of being stored with 0.
                            if (count == 0 && item.AuthorityCode != 0 && item.SecurityUserCode != 0)
                            {   // insert them
                                string sqlInsertStatement = "INSERT INTO dbo.SecurityUserAuthority  (SecurityUserCode,AuthorityCode) VALUES(@SecurityUserCode,@AuthorityCode) ";
                                // An anonymous object is passed instead of the item, so only the
                                // two needed values are bound.
                                var result = db.Query<int>(sqlInsertStatement, new { SecurityUserCode = item.SecurityUserCode, AuthorityCode = item.AuthorityCode });
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In UserAuthority List on Time:  ");
                        }

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In UserAuthority on Time:  ");
            }
        }
        #endregion

        #region 7  Delete Employee if user  Deleted  from Source Employee table 
        /// <summary>
        /// Removes from the destination every employee whose code no longer exists in the source,
        /// along with that employee's workflow, security and profile rows.
        /// </summary>
        private void DeleteEmployee()
        {
            try
            {
                #region
                var country = ConfigurationManager.AppSettings["Country"].ToString().ToUpper();
                CommonRepositry repo = new CommonRepositry(SourceConnection, DestinationConnection);
                List<Employee> lstDist = new List<Employee>();
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // Reads every destination employee code, so the work grows with the size of
                    // the destination table. Each code needs one lookup in the source.
                    lstDist = db.Query<Employee>($@"SELECT  EmployeeCode  FROM dbo.Employees ").ToList();
                }
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    foreach (var item in lstDist)
                    {
                        try
                        {
                            // A count of zero means the employee is gone from the source. Only
                            // then does deletion start.
                            int count = db.Query<int>($@"SELECT EmployeeCode from dbo.Employees where EmployeeCode=@Code ", new { Code = item.EmployeeCode }).Count();
                            if (count == 0)
                            {


                                // Deletions use a separate destination connection while the source
                                // connection stays open for the loop.
                                using (IDbConnection dbDist = new SqlConnection(DestinationConnection))
                                {
                                    // The ambient transaction makes all the deletes below commit
                                    // together. If any statement throws before Complete, disposing
                                    // the scope rolls back the deletes done so far for this
                                    // employee, and the catch logs the failure.
                                    using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required))
                                    {
                                        string sqlStatement = "Delete from dbo.WF_EmployeeTrack where EmployeeId=@EmployeeCode";
                                        var result = dbDist.Execute(sqlStatement, item);

                                        string sqlStatementWF_OtherEmployeeTrack = "Delete from dbo.WF_OtherEmployeeTrack where EmployeeId=@EmployeeCode";
                                        var resultWF_OtherEmployeeTrack = dbDist.Execute(sqlStatementWF_OtherEmployeeTrack, item);

                                        // The user code must be read before the SecurityUser row
                                        // is deleted, because the location and favourite-menu rows
                                        // are found by that code. FirstOrDefault gives 0 when the
                                        // employee has no user.
                                        int securityCode = dbDist.Query<int>($@"SELECT SecurityUserCode from dbo.SecurityUser where EmployeeCode=@Code ", new { Code = item.EmployeeCode }).FirstOrDefault();

                                        string sqlStatementlevel2 = "Delete from dbo.SecurityUserLocation where SecurityUserCode=@SecurityUserCode";
                                        var resultsqlStatementlevel2 = dbDist.Execute(sqlStatementlevel2, new { SecurityUserCode = securityCode });

                                        string sqlStatementlevel3 = "Delete from dbo.SecurityUserFavoriteMenu where SecurityUserCode=@SecurityUserCode";
                                        var resultsqlStatementlevel3 = dbDist.Execute(sqlStatementlevel3, new { SecurityUserCode = securityCode });

                                        // SecurityUser is deleted only after the rows keyed by its
                                        // SecurityUserCode have been removed above.
                                        string sqlStatementSecUser = "Delete from dbo.SecurityUser where EmployeeCode=@EmployeeCode";
                                        var resultsqlStatementSecUser = dbDist.Execute(sqlStatementSecUser, item);

                                        string sqlStatementSecUserEmployee = "Delete from dbo.SecurityUserEmployee where EmployeeCode=@EmployeeCode";
                                        var resultsqlStatementSecUserEmployee = dbDist.Execute(sqlStatementSecUserEmployee, item);

                                        string sqlStatementEducationData = "Delete from dbo.EmployeeEducationData where EmployeeCode=@EmployeeCode";
                                        var resultsqlStatementEducationData = dbDist.Execute(sqlStatementEducationData, item);

                                        // EmployeesExtend is keyed by EmployeeExtendCode, which is
                                        // matched with the employee's code here, the same way
                                        // EmployeeExtendTransfer does.
                                        string sqlStatementEmployeesExtend = "Delete from dbo.EmployeesExtend where EmployeeExtendCode=@EmployeeCode";
                                        var resultsqlStatementEmployeesExtend = dbDist.Execute(sqlStatementEmployeesExtend, item);


                                        // The Employees row is deleted last, after every other
                                        // table that was cleared by EmployeeCode.
                                        string sqlStatementEmployees = "Delete from dbo.Employees where EmployeeCode=@EmployeeCode";
                                        var resultsqlStatementEmployees = dbDist.Execute(sqlStatementEmployees, item);
                                        // Without Complete, disposing the scope would undo every
                                        // delete for this employee.
                                        transaction.Complete();
                                    }


                                }



                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In DeleteEmployee List on Time:  ");
                        }



                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In DeleteEmployee on Time:  ");
            }
        }


        #endregion
    }
}
