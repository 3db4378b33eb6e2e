/*
 * Copies basic-data tables from the source SQL Server database to the destination one with Dapper,
 * one private method per table. Each method reads rows from the source, mostly those whose MDT is
 * on or after the date part of getDate, and closes that connection. For every row it counts
 * matching keys in the destination and runs an UPDATE when any exist, otherwise an INSERT, passing
 * the row object itself as the parameter source. Failures go to CreateErrorFileAndWritErro, and
 * VacationDueTransfer is the public entry that runs six other transfer steps in a fixed order.
 */
using DAL.TransferData;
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

        #region EmployeesSubContractsTransfer

        /// <summary>
        /// Incremental upsert of employee sub-contract rows keyed on Serial; each row has its own
        /// try, so a failing row is logged and the loop moves on to the next one.
        /// </summary>
        private void EmployeesSubContractsTransfer()
        {
            // This outer catch only sees failures outside the per-row try, such as opening the
            // source or running the source query; then nothing is written for this table.
            try
            {
                // The whole source result is held in memory so the source connection can be closed
                // before the destination work starts.
                List<WorkFlow.EmployeesSubContracts> EmployeesSubContractsList;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // getDate.Date drops the time, so a getDate of 14:30 on some day selects every
                    // row modified from midnight of that day onward, including later days.
                    EmployeesSubContractsList = ctx.Query<WorkFlow.EmployeesSubContracts>("SELECT * from dbo.EmployeesSubContracts where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                // One destination connection serves every row; the statements run one by one with
                // no transaction, so rows written before a failure stay written.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in EmployeesSubContractsList)
                    {

                        try
                        {
                            // Query<int> returns one element per matching row and Count() gives
                            // their number, so isFound is 0 for a new Serial and 1 or more for an
                            // existing one; the selected values themselves are not used.
                            var isFound = db.Query<int>("SELECT  Serial from dbo.EmployeesSubContracts  where Serial=@Serial", new { Serial = item.Serial }).Count();
                            if (isFound > 0)
                            {
                                // Every column except Serial is overwritten from the source row;
                                // Serial, taken from the item, only picks the target row.
                                var query = @"Update dbo.EmployeesSubContracts  set EmployeeCode= @EmployeeCode ,SubContractCode=@SubContractCode ,SubContractDate= @SubContractDate ,SubContractDateHijri=@SubContractDateHijri ,SubContractExpireDate= @SubContractExpireDate ,SubContractExpireDateHijri=@SubContractExpireDateHijri ,Amount= @Amount ,LocalAmount=@LocalAmount ,SectionCode=@SectionCode,CostCenter= @CostCenter ,ManagerCode=@ManagerCode ,SubContractPositionCode=@SubContractPositionCode,BandCode= @BandCode ,CurrencyCode=@CurrencyCode ,Closed=@Closed,SubContractGroupCode=@SubContractGroupCode,AssignmentTitle=@AssignmentTitle   where Serial=@Serial";
                                var result = db.Execute(query, item);
                            }

                            else
                            {
                                // The insert writes Serial explicitly, so the destination key
                                // keeps the source value rather than getting a new one.
                                var insertQuery = "INSERT INTO dbo.EmployeesSubContracts  (Serial ,EmployeeCode ,SubContractCode,SubContractDate ,SubContractDateHijri,SubContractExpireDate ,SubContractExpireDateHijri,Amount ,LocalAmount,SectionCode,CostCenter ,ManagerCode,SubContractPositionCode,BandCode ,CurrencyCode,Closed,SubContractGroupCode,AssignmentTitle) VALUES(@Serial, @EmployeeCode, @SubContractCode, @SubContractDate, @SubContractDateHijri, @SubContractExpireDate, @SubContractExpireDateHijri, @Amount, @LocalAmount,@SectionCode, @CostCenter, @ManagerCode,@SubContractPositionCode, @BandCode, @CurrencyCode,@Closed, @SubContractGroupCode,@AssignmentTitle)";
                                // Dapper binds each @name in the SQL to the item property of the
                                // same name, so renaming a property or column on either side
                                // breaks this statement for every row.
                                var result = db.Execute(insertQuery, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            // The message text tells the per-row failure apart from the
                            // whole-table failure logged by the outer catch.
                            CreateErrorFileAndWritErro(ex, " In EmployeesSubContractsTransferList on Time:  ");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In EmployeesSubContractsTransfer on Time:  ");

            }
        }

        #endregion EmployeesSubContractsTransfer



        #region ResidenceTypeTransfer

        /// <summary>
        /// Same incremental upsert pattern for residence types, keyed on ResidenceCode, copying
        /// only Name and Arabic_Name.
        /// </summary>
        private void ResidenceTypeTransfer()
        {
            try
            {
                List<ResidenceTypes> ResidenceTypesList;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // Only rows changed on or after the date part of getDate are read; older
                    // unchanged residence types are left as they are in the destination.
                    ResidenceTypesList = ctx.Query<ResidenceTypes>("SELECT * from dbo.ResidenceTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in ResidenceTypesList)
                    {

                        try
                        {
                            // A count above zero means ResidenceCode already exists; for example a
                            // code present once gives 1 and takes the update branch.
                            var isFound = db.Query<int>("SELECT  ResidenceCode from dbo.ResidenceTypes  where ResidenceCode=@ResidenceCode", new { ResidenceCode = item.ResidenceCode }).Count();
                            if (isFound > 0)
                            {
                                var query = @"Update dbo.ResidenceTypes  set Name= @Name ,Arabic_Name=@Arabic_Name  where ResidenceCode=@ResidenceCode";
                                var result = db.Execute(query, item);
                            }

                            else
                            {
                                // New residence types keep their source ResidenceCode as the
                                // destination key.
                                var insertQuery = "INSERT INTO dbo.ResidenceTypes  (ResidenceCode ,Name ,Arabic_Name) VALUES(@ResidenceCode, @Name, @Arabic_Name)";
                                var result = db.Execute(insertQuery, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            // Logs one failing residence type and lets the loop carry on with the
                            // rest.
                            CreateErrorFileAndWritErro(ex, " In ResidenceTypesList on Time:  ");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In ResidenceTypes on Time:  ");

            }
        }

        #endregion ResidenceTypeTransfer


        #region ProjectTransfer

        /// <summary>
        /// Upserts projects keyed on ProjectCode; unlike the other methods here, the loop has no
        /// per-row try, so the first failing project ends the loop and the projects after it are
        /// skipped for this run.
        /// </summary>
        private void ProjectTransfer()
        {
            try
            {
                List<Basic_Data.Projects> Projects;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // Only the five columns used by the update and insert are read, rather than
                    // SELECT *.
                    Projects = ctx.Query<Basic_Data.Projects>("SELECT  ProjectCode ,Name  ,Arabic_Name,Closed,ManagerCode  from Projects where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in Projects)
                    {
                        // isFound counts destination rows with this ProjectCode; zero routes the
                        // project to the insert branch.
                        var isFound = db.Query<int>("SELECT  ProjectCode from dbo.Projects where ProjectCode=@ProjectCode", new { ProjectCode = item.ProjectCode }).Count();
                        if (isFound > 0)
                        {
                            // Closed and ManagerCode are copied along with the names, so a project
                            // closed in the source is closed in the destination too.
                            var query = @"Update dbo.Projects  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,ManagerCode=@ManagerCode  where ProjectCode=@ProjectCode";
                            var result = db.Execute(query, item);
                        }

                        else
                        {
                            var insertQuery = "INSERT INTO dbo.Projects  (ProjectCode ,Name ,Arabic_Name,Closed,ManagerCode) VALUES(@ProjectCode, @Name, @Arabic_Name,@Closed,@ManagerCode)";
                            var result = db.Execute(insertQuery, item);
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // The only catch in this method, so both source failures and any single project
                // failure end up here.
                CreateErrorFileAndWritErro(ex, " In ProjectsTransfer on Time:  ");

            }
        }

        #endregion ProjectTransfer


        #region DocumentsTypes

        /// <summary>
        /// Upserts document types keyed on DocumentTypeCode, copying Name and Arabic_Name; new rows
        /// also get Serial set to the same code.
        /// </summary>
        private void DocumentsTypesTransfer()
        {
            try
            {
                List<Basic_Data.DocumentsTypes> DocumentsTypes;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // Reads only the three columns the writes need, limited to rows changed on or
                    // after the date part of getDate.
                    DocumentsTypes = ctx.Query<Basic_Data.DocumentsTypes>("SELECT  DocumentTypeCode ,Name  ,Arabic_Name  from DocumentsTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in DocumentsTypes)
                    {

                        try
                        {
                            // A non-zero count sends the document type to the update, which leaves
                            // its Serial unchanged.
                            var isFound = db.Query<int>("SELECT  DocumentTypeCode from dbo.DocumentsTypes where DocumentTypeCode=@DocumentTypeCode", new { DocumentTypeCode = item.DocumentTypeCode }).Count();
                            if (isFound > 0)
                            {
                                var query = @"Update dbo.DocumentsTypes  set Name= @Name ,Arabic_Name=@Arabic_Name   where DocumentTypeCode=@DocumentTypeCode";
                                var result = db.Execute(query, item);
                            }

                            else
                            {
                                // The batch turns IDENTITY_INSERT on so explicit values can go
                                // into the table's identity column, inserts with Serial equal to
                                // DocumentTypeCode (code 7 gives Serial 7), then turns it off; all
                                // three statements run in one call on the same connection.
                                var insertQuery = @"SET IDENTITY_INSERT dbo.DocumentsTypes ON INSERT INTO dbo.DocumentsTypes  (DocumentTypeCode ,Name ,Arabic_Name,Serial) VALUES(@DocumentTypeCode, @Name, @Arabic_Name,@DocumentTypeCode) SET IDENTITY_INSERT dbo.DocumentsTypes OFF";
                                var result = db.Execute(insertQuery, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            // Logs a single failing document type, for example a failed identity
                            // insert, and continues with the next row.
                            CreateErrorFileAndWritErro(ex, " In DocumentsTypesTransfer List on Time:  ");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In DocumentsTypesTransfer on Time:  ");

            }
        }

        #endregion DocumentsTypes



        #region CalculateTypes

        /// <summary>
        /// Copies source CalculateTypes into the destination WF_FactorType table, with
        /// CalculateType stored as FactorTypeCode.
        /// </summary>
        private void CalculateTypesTransfer()
        {
            try
            {
                List<Basic_Data.CalculateTypes> CalculateTypes;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // There is no MDT filter here, so every calculate type is read and upserted on
                    // every run.
                    CalculateTypes = ctx.Query<Basic_Data.CalculateTypes>("SELECT  CalculateType ,Name  ,Arabic_Name  from CalculateTypes ").ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in CalculateTypes)
                    {
                        try
                        {
                            // The parameter is named CalculateType to match the item property,
                            // while the column it is compared with is FactorTypeCode.
                            var isFound = db.Query<int>("SELECT  FactorTypeCode from dbo.WF_FactorType where FactorTypeCode=@CalculateType", new { CalculateType = item.CalculateType }).Count();
                            if (isFound > 0)
                            {
                                // The WHERE clause uses @CalculateType, which Dapper fills from
                                // the item's CalculateType property.
                                var query = @"Update dbo.WF_FactorType  set Name= @Name ,Arabic_Name=@Arabic_Name   where FactorTypeCode=@CalculateType";
                                var result = db.Execute(query, item);
                            }

                            else
                            {
                                // Inserts the source CalculateType value as the new
                                // FactorTypeCode.
                                var insertQuery = "INSERT INTO dbo.WF_FactorType  (FactorTypeCode ,Name ,Arabic_Name) VALUES(@CalculateType, @Name, @Arabic_Name)";
                                var result = db.Execute(insertQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing row is logged here and the loop continues.
                            CreateErrorFileAndWritErro(ex, " In CalculateTypesTransfer List on Time:  ");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In CalculateTypesTransfer on Time:  ");

            }
        }

        #endregion CalculateTypes



        #region PositionGroups

        /// <summary>
        /// Upserts position groups keyed on PositionGroupCode, copying Name and Arabic_Name.
        /// </summary>
        private void PositionGroupsTransfer()
        {
            try
            {
                List<PositionGroupsModel> PositionGroups;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // SELECT * maps into PositionGroupsModel by column name; columns without a
                    // matching property are not mapped.
                    PositionGroups = ctx.Query<PositionGroupsModel>("select * FROM dbo.PositionsGroups where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in PositionGroups)
                    {
                        try
                        {
                            // Counts destination rows with this PositionGroupCode; zero means the
                            // group is new.
                            var isFound = db.Query<int>("SELECT PositionGroupCode from dbo.PositionsGroups where PositionGroupCode=@PositionGroupCode ", new { PositionGroupCode = item.PositionGroupCode }).Count();
                            if (isFound > 0)
                            {
                                var query = @"Update dbo.PositionsGroups  set Name=@Name,Arabic_Name=@Arabic_Name  where PositionGroupCode=@PositionGroupCode ";
                                var result = db.Execute(query, item);
                            }
                            else
                            {
                                // New groups keep their source PositionGroupCode.
                                var insertQuery = "INSERT INTO dbo.PositionsGroups  (PositionGroupCode,Name,Arabic_Name ) VALUES(@PositionGroupCode,@Name,@Arabic_Name )";
                                var result = db.Execute(insertQuery, item);
                            }


                        }
                        catch (Exception ex)
                        {
                            // Logs a single failing position group and carries on with the rest.
                            CreateErrorFileAndWritErro(ex, " In PositionsGroupsTransfer List on Time:  ");

                        }
                    }

                }
            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In PositionsGroupsTransfer on Time:  ");

            }
        }

        #endregion PositionGroups


        #region SectionGroups

        /// <summary>
        /// Upserts section groups keyed on SectionGroupCode, in the same way as position groups but
        /// against dbo.SectionsGroups.
        /// </summary>
        private void SectionGroupsTransfer()
        {
            try
            {
                List<SectionGroupsModel> SectionGroups;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // Only section groups changed on or after the date part of getDate are read.
                    SectionGroups = ctx.Query<SectionGroupsModel>("select * FROM dbo.SectionsGroups where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in SectionGroups)
                    {
                        try
                        {
                            // Counts destination rows with this SectionGroupCode; any count above
                            // zero takes the update branch.
                            var isFound = db.Query<int>("SELECT SectionGroupCode from dbo.SectionsGroups where SectionGroupCode=@SectionGroupCode ", new { SectionGroupCode = item.SectionGroupCode }).Count();
                            if (isFound > 0)
                            {
                                var query = @"Update dbo.SectionsGroups  set Name=@Name,Arabic_Name=@Arabic_Name  where SectionGroupCode=@SectionGroupCode ";
                                var result = db.Execute(query, item);
                            }

                            else
                            {
                                // New section groups keep their source SectionGroupCode.
                                var insertQuery = "INSERT INTO dbo.SectionsGroups  (SectionGroupCode,Name,Arabic_Name ) VALUES(@SectionGroupCode,@Name,@Arabic_Name )";
                                var result = db.Execute(insertQuery, item);
                            }


                        }
                        catch (Exception ex)
                        {

                            // Logs a single failing section group and keeps looping.
                            CreateErrorFileAndWritErro(ex, " In SectionsGroupsTransfer List on Time:  ");

                        }
                    }
                }

            }
            catch (Exception ex)
            {

                CreateErrorFileAndWritErro(ex, " In SectionsGroupsTransfer on Time:  ");

            }
        }

        #endregion SectionGroups





        #region PrefixTypes

        /// <summary>
        /// Upserts prefix types keyed on PrefixTypeCode, copying names, short names, Closed and
        /// OnlyFor.
        /// </summary>
        private void PrefixTypesTransfer()
        {
            try
            {
                List<WorkFlow.PrefixTypes> PrefixTypes;
                using (IDbConnection ctx = new SqlConnection(SourceConnection))
                {
                    // SELECT * maps every column that matches a WorkFlow.PrefixTypes property, and
                    // only rows changed on or after the date part of getDate are read.
                    PrefixTypes = ctx.Query<WorkFlow.PrefixTypes>("SELECT  *   from PrefixTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in PrefixTypes)
                    {
                        try
                        {
                            // The query selects Closed, but only the number of rows returned is
                            // used, so this is still an existence test on PrefixTypeCode.
                            var isFound = db.Query<int>("SELECT Closed from dbo.PrefixTypes where PrefixTypeCode=@PrefixTypeCode", new { PrefixTypeCode = item.PrefixTypeCode }).Count();
                            if (isFound > 0)
                            {
                                // Every column except the key is overwritten, including OnlyFor
                                // and both short names.
                                var query = @"Update dbo.PrefixTypes  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,ShortName=@ShortName,ShortArabicName=@ShortArabicName ,OnlyFor=@OnlyFor  where PrefixTypeCode=@PrefixTypeCode";
                                var result = db.Execute(query, item);
                            }

                            else
                            {
                                // Inserts all seven columns, keeping the source PrefixTypeCode as
                                // the key.
                                var insertQuery = "INSERT INTO dbo.PrefixTypes  (PrefixTypeCode ,Name ,Arabic_Name,Closed,ShortName,ShortArabicName,OnlyFor) VALUES(@PrefixTypeCode, @Name, @Arabic_Name,@Closed,@ShortName,@ShortArabicName,@OnlyFor)";
                                var result = db.Execute(insertQuery, item);
                            }


                        }
                        catch (Exception ex)
                        {

                            // Logs a single failing prefix type and continues with the next one.
                            CreateErrorFileAndWritErro(ex, " In PrefixTypesferList on Time:  ");

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In PrefixTypesTransfer on Time:  ");

            }
        }

        #endregion PrefixTypes



        /// <summary>
        /// Runs six transfer steps one after another, each starting only after the previous one
        /// returns; DeleteLeaveTransaction always runs first and LeaveTransactionTransfer last, and
        /// any exception that escapes a step stops the later steps and reaches the caller.
        /// </summary>
        public void VacationDueTransfer()
        {
            DeleteLeaveTransaction();
            PromotionsTransfer();
            VacationsBalancesTransfer();
            SaveAirTicketTransfer();
            VacationDue();
            LeaveTransactionTransfer();
        }

    }

}
