/*
 * Copies rows changed on or after the day of getDate from the source SQL Server database into the
 * destination database, one table per method. Each method first reads the qualifying rows through
 * SourceConnection into a list and closes that connection. It then opens DestinationConnection
 * and, row by row, checks whether the destination already holds that row's key, updating it if so
 * and inserting it if not. A failure on one row is logged through CreateErrorFileAndWritErro and
 * the loop moves on, while a failure outside the loop is logged and ends that method. All methods
 * share SourceConnection, DestinationConnection and getDate.
 */
using Dapper;
using DAL.DestinationTransfer;
using Models.Admin;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Upserts MarineCertificate rows keyed on EmployeeCode alone, so the destination keeps one
        /// certificate per employee as far as this code is concerned. Example: if the source
        /// returns employees 100 and 200 and the destination already has 100, then 100 is updated
        /// and 200 is inserted.
        /// </summary>
        void MarineCertificateTransfer()
        {
            try
            {
                // The whole result set is held in memory so that the source connection is disposed
                // before any destination write starts. The two databases are never open at the
                // same time in this method.
                List<MarineCertificateModel> list;

                // Dapper opens a closed connection for each call and closes it again afterwards,
                // so no explicit Open is needed here or on the destination side.
                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // getDate.Date drops the time part, so the cutoff is midnight of that day.
                    // Example: with getDate at 15:30, rows whose MDT falls at 09:00 on the same
                    // day still qualify. Dapper maps columns to model properties by name, and
                    // selected columns with no matching property are ignored.
                    list = db.Query<MarineCertificateModel>("select * FROM dbo.MarineCertificate where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                // There is no transaction, so each Execute commits on its own and rows written
                // before a failure stay written.
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    // An empty list leaves this loop with nothing to do, and the method returns
                    // without touching the destination.
                    foreach (var item in list)
                    {
                        // This try is inside the loop so that one bad row, such as a constraint or
                        // conversion error, is logged without stopping the rows after it.
                        try
                        {
                            // Only the number of rows returned matters here, not their values.
                            // Count() materialises every matching row, so duplicate keys in the
                            // destination give a count above one.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.MarineCertificate where EmployeeCode=@EmployeeCode  ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode
                               }).Count();
                            // Any existing match, even several, selects the update branch. Only a
                            // count of zero leads to an insert.
                            if (count > 0)
                            {
                                // The UPDATE filters on EmployeeCode alone, so when duplicates
                                // exist it rewrites every destination row with that code.
                                string sql = "Update dbo.MarineCertificate  set CardNumber=@CardNumber,IssueDate=@IssueDate,ExpireDate=@ExpireDate ,IssuePlace=@IssuePlace ,IssueDateHijri=@IssueDateHijri ,ExpireDateHijri=@ExpireDateHijri   where EmployeeCode=@EmployeeCode  ";
                                // Dapper fills each @name from the item property of the same name.
                                // Result holds the affected-row count and is not read afterwards.
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // The INSERT supplies EmployeeCode explicitly along with the six
                                // data columns, so the key in the destination matches the source
                                // value.
                                string sql = "INSERT INTO dbo.MarineCertificate  (EmployeeCode,CardNumber,IssueDate,ExpireDate,IssuePlace,IssueDateHijri,ExpireDateHijri) VALUES(@EmployeeCode,@CardNumber,@IssueDate,@ExpireDate,@IssuePlace,@IssueDateHijri,@ExpireDateHijri)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The "List" label in the message marks a per-row failure, as distinct
                            // from the outer handler's label.
                            CreateErrorFileAndWritErro(ex, " In MarineCertificateTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers a failed source read or a failed destination connection. If
                // the read fails, list is never filled and nothing is written.
                CreateErrorFileAndWritErro(ex, " In MarineCertificateTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Follows the same read-then-upsert pattern as MarineCertificateTransfer, but on
        /// RescueCertificate, with the same key and the same column set.
        /// </summary>
        void RescueCertificateTransfer()
        {
            try
            {
                List<RescueCertificateModel> list;

                // The source read finishes and its connection closes before the destination is
                // opened.
                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    list = db.Query<RescueCertificateModel>("select * FROM dbo.RescueCertificate where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                // Each row is written on its own through Dapper, with no batch and no transaction
                // around the loop.
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // A destination row is matched on EmployeeCode only, and any match
                            // count above zero means update.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.RescueCertificate where EmployeeCode=@EmployeeCode  ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode
                               }).Count();
                            if (count > 0)
                            {
                                // The update overwrites all six data columns, including both
                                // Gregorian and Hijri dates, with the source values.
                                string sql = "Update dbo.RescueCertificate  set CardNumber=@CardNumber,IssueDate=@IssueDate,ExpireDate=@ExpireDate ,IssuePlace=@IssuePlace ,IssueDateHijri=@IssueDateHijri ,ExpireDateHijri=@ExpireDateHijri   where EmployeeCode=@EmployeeCode  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.RescueCertificate  (EmployeeCode,CardNumber,IssueDate,ExpireDate,IssuePlace,IssueDateHijri,ExpireDateHijri) VALUES(@EmployeeCode,@CardNumber,@IssueDate,@ExpireDate,@IssuePlace,@IssueDateHijri,@ExpireDateHijri)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged and the loop continues with the next
                            // certificate.
                            CreateErrorFileAndWritErro(ex, " In RescueCertificateTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This is reached only when the read or the destination connection fails, not when
                // a single row fails.
                CreateErrorFileAndWritErro(ex, " In RescueCertificateTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts SkillTestCertificate rows by EmployeeCode, using the same column layout as the
        /// marine and rescue certificates.
        /// </summary>
        void SkillTestCertificateTransfer()
        {
            try
            {
                List<SkillTestCertificateModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Only rows whose MDT is on or after midnight of getDate are copied, and rows
                    // modified earlier are left out of this run.
                    list = db.Query<SkillTestCertificateModel>("select * FROM dbo.SkillTestCertificate where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // The key check and the write that follows are two separate round
                            // trips on the same destination connection.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.SkillTestCertificate where EmployeeCode=@EmployeeCode  ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode
                               }).Count();
                            if (count > 0)
                            {
                                // Every SET column comes from the item, so null properties on the
                                // item write NULL over the existing destination values.
                                string sql = "Update dbo.SkillTestCertificate  set CardNumber=@CardNumber,IssueDate=@IssueDate,ExpireDate=@ExpireDate ,IssuePlace=@IssuePlace ,IssueDateHijri=@IssueDateHijri ,ExpireDateHijri=@ExpireDateHijri   where EmployeeCode=@EmployeeCode  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                string sql = "INSERT INTO dbo.SkillTestCertificate  (EmployeeCode,CardNumber,IssueDate,ExpireDate,IssuePlace,IssueDateHijri,ExpireDateHijri) VALUES(@EmployeeCode,@CardNumber,@IssueDate,@ExpireDate,@IssuePlace,@IssueDateHijri,@ExpireDateHijri)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures are logged per row, and the rows processed before this one
                            // are already committed.
                            CreateErrorFileAndWritErro(ex, " In SkillTestCertificateTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Handles failures to read from the source or to reach the destination for this
                // table.
                CreateErrorFileAndWritErro(ex, " In SkillTestCertificateTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts WorkPermissions by EmployeeCode. Its data columns differ from the certificate
        /// tables: PermissionsNumber, period and Comment, with no Hijri dates.
        /// </summary>
        void WorkPermissionsTransfer()
        {
            try
            {
                List<WorkPermissionsModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // WorkPermissionsModel must expose properties named to match the parameters
                    // used below, or Dapper cannot bind them.
                    list = db.Query<WorkPermissionsModel>("select * FROM dbo.WorkPermissions where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // As elsewhere, the existence check looks at EmployeeCode only, so an
                            // employee is assumed to hold at most one permission row.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.WorkPermissions where EmployeeCode=@EmployeeCode  ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode
                               }).Count();
                            if (count > 0)
                            {
                                // Replaces the permission number, the dates, the place, the period
                                // and the comment of every destination row for that employee.
                                string sql = "Update dbo.WorkPermissions  set PermissionsNumber=@PermissionsNumber,IssueDate=@IssueDate,ExpireDate=@ExpireDate ,IssuePlace=@IssuePlace ,period=@period ,Comment=@Comment   where EmployeeCode=@EmployeeCode  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // Inserts the employee's permission with the key and all six data
                                // columns.
                                string sql = "INSERT INTO dbo.WorkPermissions  (EmployeeCode,PermissionsNumber,IssueDate,ExpireDate,IssuePlace,period,Comment) VALUES(@EmployeeCode,@PermissionsNumber,@IssueDate,@ExpireDate,@IssuePlace,@period,@Comment)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The "List" message marks a failure on a single permission row.
                            CreateErrorFileAndWritErro(ex, " In WorkPermissionsTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs failures that happen before or around the loop for this table.
                CreateErrorFileAndWritErro(ex, " In WorkPermissionsTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts EmployeeDrivingLicence by EmployeeCode, copying seven licence columns: the type,
        /// both Gregorian and both Hijri dates, the number and the district.
        /// </summary>
        void EmployeeDrivingLicenceTransfer()
        {
            try
            {
                List<EmployeeDrivingLicenceModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // The rows are fully read into memory before the destination connection is
                    // created.
                    list = db.Query<EmployeeDrivingLicenceModel>("select * FROM dbo.EmployeeDrivingLicence where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // Any existing row for the employee selects the update branch,
                            // regardless of the licence type or number.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.EmployeeDrivingLicence where EmployeeCode=@EmployeeCode  ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode
                               }).Count();
                            if (count > 0)
                            {
                                // Because the filter is only on EmployeeCode, the update rewrites
                                // the licence type as well, replacing whatever type the
                                // destination held.
                                string sql = "Update dbo.EmployeeDrivingLicence  set DrivingLicenceTypeCode=@DrivingLicenceTypeCode,DrivingLicenceIssueDate=@DrivingLicenceIssueDate,DrivingLicenceExpireDate=@DrivingLicenceExpireDate ,DrivingLicenceIssueDateHijri=@DrivingLicenceIssueDateHijri ,DrivingLicenceExpireDateHijri=@DrivingLicenceExpireDateHijri ,DrivingLicenceNumber=@DrivingLicenceNumber,DrivingLicenceDistrict=@DrivingLicenceDistrict   where EmployeeCode=@EmployeeCode  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // The insert carries the key and the seven licence columns, and
                                // its column list matches the parameter list position by position.
                                string sql = "INSERT INTO dbo.EmployeeDrivingLicence  (EmployeeCode,DrivingLicenceTypeCode,DrivingLicenceIssueDate,DrivingLicenceExpireDate,DrivingLicenceIssueDateHijri,DrivingLicenceExpireDateHijri,DrivingLicenceNumber,DrivingLicenceDistrict) VALUES(@EmployeeCode,@DrivingLicenceTypeCode,@DrivingLicenceIssueDate,@DrivingLicenceExpireDate,@DrivingLicenceIssueDateHijri,@DrivingLicenceExpireDateHijri,@DrivingLicenceNumber,@DrivingLicenceDistrict)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The licence row is logged and skipped, and the loop continues with
                            // the next employee.
                            CreateErrorFileAndWritErro(ex, " In EmployeeDrivingLicenceTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when reading licences or connecting to the destination throws.
                CreateErrorFileAndWritErro(ex, " In EmployeeDrivingLicenceTransfer on Time:  ");
            }
        }


        /// <summary>
        /// Upserts SectionsClose rows on the composite key SectionCode, PYear and Period. Rows are
        /// filtered twice: in SQL against '^' and in C# against "All".
        /// </summary>
        void SectionsCloseTransfer()
        {
            try
            {
                List<SectionsCloseModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {

                    // The NOT LIKE '%^%' filter drops any section code containing a caret. Because
                    // NOT LIKE on NULL is not true, rows with a NULL SectionCode are also
                    // excluded, which keeps the Contains call below from meeting a null.
                    list = db.Query<SectionsCloseModel>("select * FROM dbo.SectionsClose where SectionCode not like '%^%' and  MDT>=@mdt",
                              new
                              {
                                  mdt = getDate.Date
                              }).ToList();
                }
                // From here on, each remaining section row is handled independently on the
                // destination connection.
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {


                    foreach (var item in list)
                    {
                        try
                        {
                            // string.Contains is case-sensitive and ordinal here. Example:
                            // "AllSections" is skipped, while "all" or "ALL" passes through and is
                            // written.
                            if (!item.SectionCode.Contains("All"))
                            {

                                // Existence is judged on all three key parts. The same section in
                                // a different year or period counts as a separate row.
                                var count = db.Query<int>("SELECT SectionCode from dbo.SectionsClose where SectionCode=@SectionCode and PYear=@PYear and Period=@Period ",
                               new
                               {
                                   SectionCode = item.SectionCode,
                                   PYear = item.PYear,
                                   Period = item.Period
                               }).Count();
                                // A count of zero means this section, year and period combination
                                // is new to the destination.
                                if (count > 0)
                                {
                                    // [Close] is bracketed because CLOSE is a reserved word in
                                    // T-SQL. Only the four flag columns change, and the key
                                    // columns stay as matched.
                                    string sql = "Update dbo.SectionsClose  set [Close]=@Close ,Overtime=@Overtime ,ExtraClosed=@ExtraClosed ,Temporary=@Temporary   where SectionCode=@SectionCode and PYear=@PYear and Period=@Period  ";
                                    int Result = db.Execute(sql, item);
                                }
                                else
                                {
                                    // The insert writes all three key parts together with the four
                                    // flag columns.
                                    string sql = "INSERT INTO dbo.SectionsClose  (SectionCode,PYear,Period,[Close],Overtime,ExtraClosed,Temporary) VALUES(@SectionCode,@PYear,@Period,@Close,@Overtime,@ExtraClosed,@Temporary)";
                                    int Result = db.Execute(sql, item);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed section row, whether skipped by an exception or rejected,
                            // is logged while the others continue.
                            CreateErrorFileAndWritErro(ex, " In SectionsCloseTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers a failed source query or destination connection for SectionsClose.
                CreateErrorFileAndWritErro(ex, " In SectionsCloseTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts the CoursesTypes lookup table on CourseTypeCode, copying only Name and
        /// Arabic_Name.
        /// </summary>
        void CoursesTypesTransfer()
        {
            try
            {
                List<CoursesTypesModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Course types modified on or after the cutoff day are read from the source.
                    list = db.Query<CoursesTypesModel>("select * FROM dbo.CoursesTypes where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // Matching is on CourseTypeCode alone.
                            var count = db.Query<int>("SELECT CourseTypeCode from dbo.CoursesTypes where CourseTypeCode=@CourseTypeCode ",
                               new
                               {
                                   CourseTypeCode = item.CourseTypeCode
                               }).Count();
                            if (count > 0)
                            {
                                // Renames an existing type in both languages and leaves its code
                                // unchanged.
                                string sql = "Update dbo.CoursesTypes  set Name=@Name,Arabic_Name=@Arabic_Name  where CourseTypeCode=@CourseTypeCode ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // Adds a type that the destination does not yet have.
                                string sql = "INSERT INTO dbo.CoursesTypes  (CourseTypeCode,Name,Arabic_Name ) VALUES(@CourseTypeCode,@Name,@Arabic_Name )";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs a failure on one course type and continues.
                            CreateErrorFileAndWritErro(ex, " In CoursesTypesTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs failures of the read or of the destination connection for this table.
                CreateErrorFileAndWritErro(ex, " In CoursesTypesTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts Courses on CourseCode, copying the two names and the CourseTypeCode.
        /// </summary>
        void CoursesTransfer()
        {
            try
            {
                List<CoursesModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Courses are selected by the same MDT cutoff as the other tables.
                    list = db.Query<CoursesModel>("select * FROM dbo.Courses where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // A course is considered present when any destination row has the same
                            // CourseCode.
                            var count = db.Query<int>("SELECT CourseCode from dbo.Courses where CourseCode=@CourseCode ",
                               new
                               {
                                   CourseCode = item.CourseCode
                               }).Count();
                            if (count > 0)
                            {
                                // Updating CourseTypeCode here moves an existing course to
                                // whatever type the source now gives it.
                                string sql = "Update dbo.Courses  set Name=@Name,Arabic_Name=@Arabic_Name ,CourseTypeCode=@CourseTypeCode   where CourseCode=@CourseCode  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // Inserts the course with its code, both names and its type code.
                                string sql = "INSERT INTO dbo.Courses  (CourseCode,Name,Arabic_Name ,CourseTypeCode) VALUES(@CourseCode,@Name,@Arabic_Name ,@CourseTypeCode)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs a failed course row, and the loop goes on to the next course.
                            CreateErrorFileAndWritErro(ex, " In CoursesTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs failures outside the per-course loop.
                CreateErrorFileAndWritErro(ex, " In CoursesTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts CoursesPlanning on GroupNumber, copying eleven scheduling and cost columns per
        /// group.
        /// </summary>
        void CoursesPlanningTransfer()
        {
            try
            {
                List<CoursesPlanningModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Planning rows changed on or after the cutoff day are loaded into memory.
                    list = db.Query<CoursesPlanningModel>("select * FROM dbo.CoursesPlanning where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // Each planning group is identified solely by GroupNumber.
                            var count = db.Query<int>("SELECT GroupNumber from dbo.CoursesPlanning where GroupNumber=@GroupNumber  ",
                               new
                               {
                                   GroupNumber = item.GroupNumber
                               }).Count();
                            if (count > 0)
                            {
                                // The update replaces the course, place, date range, hours, day
                                // count, cost, refund months, employee count and Hijri dates of
                                // the matched group.
                                string sql = "Update dbo.CoursesPlanning  set CourseCode=@CourseCode,TrainingPlace=@TrainingPlace ,Datafrom=@Datafrom,DataTo=@DataTo,TotalHours=@TotalHours,DaysCount=@DaysCount,Cost=@Cost,RefundMonths=@RefundMonths,EmployeesCount=@EmployeesCount,DatafromHijri=@DatafromHijri,DataToHijri=@DataToHijri   where GroupNumber=@GroupNumber  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // The column list and the VALUES list must stay in the same order,
                                // because the INSERT pairs them by position.
                                string sql = "INSERT INTO dbo.CoursesPlanning  (GroupNumber,CourseCode,TrainingPlace ,Datafrom,DataTo,TotalHours ,DaysCount,Cost,RefundMonths ,EmployeesCount,DatafromHijri,DataToHijri) VALUES(@GroupNumber,@CourseCode,@TrainingPlace ,@Datafrom,@DataTo,@TotalHours ,@DaysCount,@Cost,@RefundMonths ,@EmployeesCount,@DatafromHijri,@DataToHijri)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs a failed planning group and continues with the rest.
                            CreateErrorFileAndWritErro(ex, " In CoursesPlanningTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs read or connection failures for CoursesPlanning.
                CreateErrorFileAndWritErro(ex, " In CoursesPlanningTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Upserts WorkCube by EmployeeCode into a model type named WorkCube, copying six issue and
        /// save columns.
        /// </summary>
        void WorkCubeTransfer()
        {
            try
            {
                List<WorkCube> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // WorkCube rows on or after the cutoff day are read from the source.
                    list = db.Query<WorkCube>("select * FROM dbo.WorkCube where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // At most one row per employee is assumed, because only EmployeeCode
                            // is checked.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.WorkCube where EmployeeCode=@EmployeeCode  ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode
                               }).Count();
                            if (count > 0)
                            {
                                // Rewrites the issue date, place, number, saved date and their
                                // Hijri forms for the employee.
                                string sql = "Update dbo.WorkCube  set CubeIssueDate=@CubeIssueDate,CubeIssuePlace=@CubeIssuePlace,CubeSavedDate=@CubeSavedDate ,CubeIssueNumber=@CubeIssueNumber ,CubeIssueDateHijri=@CubeIssueDateHijri ,CubeSavedDateHijri=@CubeSavedDateHijri   where EmployeeCode=@EmployeeCode  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // Inserts the employee key with the six WorkCube columns.
                                string sql = "INSERT INTO dbo.WorkCube  (EmployeeCode,CubeIssueDate,CubeIssuePlace,CubeSavedDate,CubeIssueNumber,CubeIssueDateHijri,CubeSavedDateHijri) VALUES(@EmployeeCode,@CubeIssueDate,@CubeIssuePlace,@CubeSavedDate,@CubeIssueNumber,@CubeIssueDateHijri,@CubeSavedDateHijri)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs a failed WorkCube row and continues.
                            CreateErrorFileAndWritErro(ex, " In WorkCubeTransfer List on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs read or connection failures for WorkCube.
                CreateErrorFileAndWritErro(ex, " In WorkCubeTransfer on Time:  ");
            }
        }

        /// <summary>
        /// The only public method in this file, so it can be called from outside the class on its
        /// own. It upserts monthly evaluations keyed on EmployeeCode, PYear and Period.
        /// </summary>
        public void TimeAttendanceEvaluationMonthlyTransfer()
        {
            try
            {
                List<TimeAttendanceEvaluationMonthlyModel> list;

                using (System.Data.IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // Monthly evaluation rows with MDT on or after midnight of getDate are read in
                    // one query.
                    list = db.Query<TimeAttendanceEvaluationMonthlyModel>("select * FROM dbo.TimeAttendanceEvaluationMonthly where MDT>=@mdt",
                        new
                        {
                            mdt = getDate.Date
                        }).ToList();
                }
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in list)
                    {
                        try
                        {
                            // All three key parts are matched, so one employee can hold a separate
                            // row for every year and period.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.TimeAttendanceEvaluationMonthly where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period ",
                               new
                               {
                                   EmployeeCode = item.EmployeeCode,
                                   PYear = item.PYear,
                                   Period = item.Period
                               }).Count();
                            if (count > 0)
                            {
                                // Points is bracketed in the same way as the other columns would
                                // allow. Only the seven evaluation columns change for the matched
                                // month.
                                string sql = "Update dbo.TimeAttendanceEvaluationMonthly  set [Points]=@Points ,ReasonCode=@ReasonCode ,ActionDate=@ActionDate ,ActionDateHijri=@ActionDateHijri ,NotesNumber=@NotesNumber,NotesText=@NotesText,Exemption=@Exemption  where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period  ";
                                int Result = db.Execute(sql, item);
                            }
                            else
                            {
                                // The insert writes the three key parts plus the seven evaluation
                                // columns.
                                string sql = "INSERT INTO dbo.TimeAttendanceEvaluationMonthly  (EmployeeCode,PYear,Period,[Points],ReasonCode,ActionDate,ActionDateHijri,NotesNumber,NotesText,Exemption) VALUES(@EmployeeCode,@PYear,@Period,@Points,@ReasonCode,@ActionDate,@ActionDateHijri,@NotesNumber,@NotesText,@Exemption)";
                                int Result = db.Execute(sql, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed month row is logged, and the remaining rows are still
                            // processed.
                            CreateErrorFileAndWritErro(ex, " In TimeAttendanceEvaluationMonthlyTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Logs failures of the source read or of the destination connection for this
                // table.
                CreateErrorFileAndWritErro(ex, " In TimeAttendanceEvaluationMonthlyTransfer on Time:  ");
            }
        }
    }
}
