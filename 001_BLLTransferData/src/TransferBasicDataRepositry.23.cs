/*
 * Copies rows changed since a cutoff day from a source SQL Server database into a destination
 * database. Each method handles one table: required-document types and records, Offset12,
 * installments and their details, housing types, buildings and transactions, health cards and
 * criminal-investigation cards. Every method takes the same two-phase path. It loads all
 * qualifying rows through SourceConnection into a list and releases that connection, then walks
 * the list against DestinationConnection, updating a row that matches on a key column or inserting
 * a new one. The cutoff comes from the shared getDate member, truncated to its date part. Failures
 * go to CreateErrorFileAndWritErro and are swallowed rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace BLL.TransferData
{

    public partial class TransferBasicDataRepositry : BaseRepository
    {
        /// <summary>
        /// Upserts RequiredDocumentsTypes keyed by RequiredDocumentTypeCode. An update rewrites
        /// only Name and Arabic_Name, so the code column of an existing destination row never
        /// changes.
        /// </summary>
        void RequiredDocumentsTypesTransfer()
        {
            // The outer try covers building both connections and running the source query. If the
            // source read fails, config stays null, but control goes straight to the catch, so the
            // loop never runs on a null list.
            try
            {
                // Declared outside the using so the rows outlive the source connection. ToList
                // fills the list completely before that connection is disposed.
                List<RequiredDocumentsTypesModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // MDT is compared with getDate.Date, which is midnight at the start of
                    // getDate's day. Every row stamped on that day or later qualifies whatever the
                    // time part of getDate is. For example, a getDate of 15:30 still picks up a
                    // row whose MDT is 09:00 on the same day.
                    config = db.Query<RequiredDocumentsTypesModel>(@"select * FROM dbo.RequiredDocumentsTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                // One destination connection object serves the whole loop. Dapper opens a closed
                // connection for each call and closes it afterwards, so each lookup and each write
                // runs as a separate statement with no surrounding transaction.
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        // The per-row try logs and skips a failing row while the remaining rows
                        // are still processed.
                        try
                        {
                            // The key query is buffered and its rows are counted, so count is the
                            // number of destination rows already holding this code. A count of 0
                            // leads to an insert, and 1 or more leads to an update.
                            var count = db.Query<int>("SELECT RequiredDocumentTypeCode from dbo.RequiredDocumentsTypes where RequiredDocumentTypeCode=@RequiredDocumentTypeCode ", new { item.RequiredDocumentTypeCode }).Count();
                            if (count > 0)
                            {
                                // Dapper binds each @name to the property of item with the same
                                // name, so model property names must match these parameter names.
                                string sqlQuery = @"Update dbo.RequiredDocumentsTypes  set Name=@Name,Arabic_Name=@Arabic_Name  where RequiredDocumentTypeCode=@RequiredDocumentTypeCode ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                string sqlQuery = @"INSERT INTO dbo.RequiredDocumentsTypes  (RequiredDocumentTypeCode,Name,Arabic_Name ) VALUES(@RequiredDocumentTypeCode,@Name,@Arabic_Name )";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Records the row's failure with a table label, then the loop moves on
                            // to the next item.
                            CreateErrorFileAndWritErro(ex, " In RequiredDocumentsTypesTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-row block, such as building a connection or
                // running the source query, so the method returns normally instead of throwing.
                CreateErrorFileAndWritErro(ex, " In RequiredDocumentsTypesTransfer on Time:  ");
            }
        }
        /// <summary>
        /// Upserts per-employee required-document records. A destination row counts as present when
        /// both RequiredDocumentTypeCode and EmployeeCode match the source row.
        /// </summary>
        void RequiredDocumentsTransfer()
        {
            try
            {
                List<RequiredDocumentsModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<RequiredDocumentsModel>(@"select * FROM dbo.RequiredDocuments where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // The anonymous parameter object carries only the two properties the
                            // WHERE clause names. For example, type 3 for employee 1001 counts as
                            // present only if a row with exactly that pair exists.
                            var count = db.Query<int>("SELECT RequiredDocumentTypeCode from dbo.RequiredDocuments where RequiredDocumentTypeCode=@RequiredDocumentTypeCode and  EmployeeCode=@EmployeeCode ", new { item.RequiredDocumentTypeCode, item.EmployeeCode }).Count();
                            if (count > 0)
                            {
                                // The update finds its row by Serial and rewrites every other
                                // column, including the two pair columns and the add/change audit
                                // fields, with the source values.
                                string sqlQuery = @"Update dbo.RequiredDocuments  set EmployeeCode=@EmployeeCode,RequiredDocumentTypeCode=@RequiredDocumentTypeCode ,DocumentState=@DocumentState ,RecordAddBy=@RecordAddBy ,RecordAddDate=@RecordAddDate ,RecordLastChangeBy=@RecordLastChangeBy,RecordChangeDate=@RecordChangeDate   where  Serial=@Serial ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                // Serial comes explicitly from the source row, so an inserted
                                // destination row carries the same Serial as its source.
                                string sqlQuery = @"INSERT INTO dbo.RequiredDocuments  (Serial,EmployeeCode,RequiredDocumentTypeCode,DocumentState,RecordAddBy,RecordAddDate,RecordLastChangeBy,RecordChangeDate ) VALUES(@Serial,@EmployeeCode,@RequiredDocumentTypeCode,@DocumentState,@RecordAddBy,@RecordAddDate,@RecordLastChangeBy,@RecordChangeDate )";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In RequiredDocumentsTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In RequiredDocumentsTransfer on Time:  ");
            }
        }

        #region Offset12
        /// <summary>
        /// Upserts Offset12 rows keyed by ID. ID is written explicitly on insert and is never
        /// changed by an update.
        /// </summary>
        void Offset12Transfer()
        {
            try
            {
                List<Offset12Model> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<Offset12Model>(@"select * FROM dbo.Offset12 where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // Counts destination rows with this ID to choose between update and
                            // insert.
                            var count = db.Query<int>("SELECT ID from dbo.Offset12 where ID=@ID  ", new { item.ID }).Count();
                            if (count > 0)
                            {
                                // Every non-key column is replaced with the source value, so any
                                // change made to these columns in the destination is overwritten
                                // on the next run that includes the row.
                                string sqlQuery = @"Update dbo.Offset12  set PYear=@PYear,Period=@Period,PerForG=@PerForG ,PerForNG=@PerForNG ,TotalGuestSalary=@TotalGuestSalary ,TotalNonGuestSalary=@TotalNonGuestSalary ,Way=@Way   where ID=@ID  ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                string sqlQuery = @"INSERT INTO dbo.Offset12  (ID,PYear,Period,PerForG,PerForNG,TotalGuestSalary,TotalNonGuestSalary,Way ) VALUES(@ID,@PYear,@Period,@PerForG,@PerForNG,@TotalGuestSalary,@TotalNonGuestSalary,@Way )";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In Offset12Transfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In Offset12Transfer on Time:  ");
            }
        }
        #endregion
        #region Installment
        /// <summary>
        /// Upserts Installment rows keyed by Serial, copying the full installment record from the
        /// source.
        /// </summary>
        void InstallmentTransfer()
        {
            try
            {
                List<InstallmentModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<InstallmentModel>(@"select * FROM dbo.Installment where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // Only Serial is passed, so the existence test ignores every other
                            // column.
                            var count = db.Query<int>("SELECT Serial from dbo.Installment where Serial=@Serial  ", new { item.Serial }).Count();
                            if (count > 0)
                            {
                                // Paid, NotPaid, Closed and Approved are overwritten along with
                                // the rest. After a run these columns always match the source for
                                // each transferred row.
                                string sqlQuery = @"Update dbo.Installment  set EmployeeCode=@EmployeeCode,BandCode=@BandCode,Total=@Total ,Count=@Count ,StartPeriod=@StartPeriod ,Comment=@Comment ,Paid=@Paid,NotPaid=@NotPaid,Closed=@Closed,CalculateNumber=@CalculateNumber,CurrencyCode=@CurrencyCode,MonthRate=@MonthRate,Imported=@Imported,AddBy=@AddBy,AddDate=@AddDate,LastChangeBy=@LastChangeBy,ChangeDate=@ChangeDate ,InstallmentDate=@InstallmentDate ,TotalSuspended=@TotalSuspended ,Approved=@Approved ,InstallmentDateHijri=@InstallmentDateHijri,PYear=@PYear,Period=@Period,RequestSerialLink=@RequestSerialLink    where Serial=@Serial  ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                // Serial is inserted explicitly, which keeps the source and
                                // destination keys identical. InstallmentDetails rows refer to
                                // installments through that key, via LinkSerial.
                                string sqlQuery = @"INSERT INTO dbo.Installment  (Serial,EmployeeCode,BandCode,Total,Count,StartPeriod,Comment,Paid,NotPaid,Closed,CalculateNumber,CurrencyCode,MonthRate,Imported,AddBy,AddDate,LastChangeBy,ChangeDate,InstallmentDate,TotalSuspended,Approved,InstallmentDateHijri,PYear,Period,RequestSerialLink ) VALUES(@Serial,@EmployeeCode,@BandCode,@Total,@Count,@StartPeriod,@Comment,@Paid,@NotPaid,@Closed,@CalculateNumber,@CurrencyCode,@MonthRate,@Imported,@AddBy,@AddDate,@LastChangeBy,@ChangeDate,@InstallmentDate,@TotalSuspended,@Approved,@InstallmentDateHijri,@PYear,@Period,@RequestSerialLink )";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In InstallmentTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In InstallmentTransfer on Time:  ");
            }
        }
        #endregion
        #region InstallmentDetails

        /// <summary>
        /// Upserts InstallmentDetails rows keyed by Serial. LinkSerial is copied as given, and this
        /// method does not look up the matching Installment row.
        /// </summary>
        void InstallmentDetailsTransfer()
        {
            try
            {
                List<InstallmentDetailsModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<InstallmentDetailsModel>(@"select * FROM dbo.InstallmentDetails where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            var count = db.Query<int>("SELECT Serial from dbo.InstallmentDetails where Serial=@Serial  ", new { item.Serial }).Count();
                            if (count > 0)
                            {
                                // Every column except Serial is rewritten from the source row,
                                // including Remnant and the payment fields.
                                string sqlQuery = @"Update dbo.InstallmentDetails  set LinkSerial=@LinkSerial,MyYear=@MyYear,Period=@Period ,Closed=@Closed ,CalculateNumber=@CalculateNumber ,Amount=@Amount ,Remnant=@Remnant,ManualPayment=@ManualPayment,PaymentDate=@PaymentDate,PaymentDateHijri=@PaymentDateHijri,PaymentComment=@PaymentComment,Suspended=@Suspended   where Serial=@Serial  ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                // The column list is in a different order from the update's SET
                                // list. This does not matter because each VALUES entry lines up
                                // with its column by position and Dapper binds parameters by name.
                                string sqlQuery = @"INSERT INTO dbo.InstallmentDetails  (Serial,LinkSerial,MyYear,Period,Amount,Closed,CalculateNumber,Remnant,ManualPayment,PaymentDate,PaymentDateHijri,PaymentComment,Suspended ) VALUES(@Serial,@LinkSerial,@MyYear,@Period,@Amount,@Closed,@CalculateNumber,@Remnant,@ManualPayment,@PaymentDate,@PaymentDateHijri,@PaymentComment,@Suspended )";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In InstallmentDetailsTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In InstallmentDetailsTransfer on Time:  ");
            }
        }
        #endregion



        #region HousingTypes
        /// <summary>
        /// Upserts the HousingTypes lookup table keyed by HousingTypeCode. An update changes only
        /// the two name columns.
        /// </summary>
        void HousingTypesTransfer()
        {
            try
            {
                List<HousingTypesModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    // The source table name has no schema prefix, so it resolves through the
                    // source login's default schema, while the destination statements name dbo
                    // explicitly.
                    config = db.Query<HousingTypesModel>(@"SELECT  *   from HousingTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // The parameter is named explicitly here, but binding behaves the same
                            // as the shorthand form used in the other methods.
                            var count = db.Query<int>("SELECT HousingTypeCode from dbo.HousingTypes where HousingTypeCode=@HousingTypeCode", new { HousingTypeCode = item.HousingTypeCode }).Count();
                            if (count > 0)
                            {
                                string sqlQuery = @"Update dbo.HousingTypes  set Name= @Name ,Arabic_Name=@Arabic_Name   where HousingTypeCode=@HousingTypeCode";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                string sqlQuery = @"INSERT INTO dbo.HousingTypes  (HousingTypeCode ,Name ,Arabic_Name) VALUES(@HousingTypeCode, @Name, @Arabic_Name)";

                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the row's failure under a housing-type label and continues with
                            // the next row.
                            CreateErrorFileAndWritErro(ex, " In HousingTypeTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In HousingTypeTransfer on Time:  ");
            }
        }
        #endregion

        #region HousingBuildings
        /// <summary>
        /// Upserts the HousingBuildings lookup table keyed by BuildingCode. An update changes only
        /// Name and Arabic_Name.
        /// </summary>
        void HousingBuildingsTransfer()
        {
            try
            {
                List<HousingBuildingsModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<HousingBuildingsModel>(@"SELECT  *   from HousingBuildings where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // Counts destination rows with this BuildingCode to choose update or
                            // insert.
                            var count = db.Query<int>("SELECT BuildingCode from dbo.HousingBuildings where BuildingCode=@BuildingCode", new { BuildingCode = item.BuildingCode }).Count();
                            if (count > 0)
                            {
                                string sqlQuery = @"Update dbo.HousingBuildings  set Name= @Name ,Arabic_Name=@Arabic_Name   where BuildingCode=@BuildingCode";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                // BuildingCode is inserted explicitly, so destination buildings
                                // keep the source codes. HousingTransactionTransfer takes its
                                // BuildingCode values from StaffRooms instead.
                                string sqlQuery = @"INSERT INTO dbo.HousingBuildings  (BuildingCode ,Name ,Arabic_Name) VALUES(@BuildingCode, @Name, @Arabic_Name)";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In HousingBuildingsTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In HousingBuildingsTransfer on Time:  ");
            }
        }
        #endregion

        #region HousingTransaction
        /// <summary>
        /// Upserts HousingTransaction rows, but unlike the other methods it reshapes each model
        /// before writing. The source Serial becomes the destination's PayrollSerial, Position is
        /// turned from a name into a code, and BuildingCode is derived from the room number.
        /// </summary>
        void HousingTransactionTransfer()
        {
            try
            {
                List<HousingTransactionModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<HousingTransactionModel>(@"SELECT  *   from HousingTransaction where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // The source key is carried in PayrollSerial. For example, source
                            // Serial 57 is stored as PayrollSerial 57, and a later run finds that
                            // row by PayrollSerial 57 and updates it instead of inserting a second
                            // copy. This assignment must come before the count query, which reads
                            // item.PayrollSerial.
                            item.PayrollSerial = item.Serial;
                            var count = db.Query<int>("SELECT Serial from dbo.HousingTransaction where PayrollSerial=@PayrollSerial", new { item.PayrollSerial }).Count();
                            // When EmployeeCode is 0 the lookup is skipped, and Position keeps the
                            // value read from the source.
                            if (item.EmployeeCode != 0)
                            {
                                // Position is matched against Positions.Name and replaced with
                                // that row's PositionCode. FirstOrDefault yields null when no name
                                // matches, so Position is then written as NULL. With several
                                // matches, the first row returned is used.
                                item.Position = db.Query<string>("SELECT PositionCode from dbo.Positions where Name=@Position", new { item.Position }).FirstOrDefault();
                            }
                            // The source BuildingCode is always discarded and replaced with the
                            // StaffRooms entry for the same RoomNumber in the destination. A room
                            // with no StaffRooms row leaves BuildingCode null.
                            item.BuildingCode = db.Query<string>("SELECT BuildingCode from dbo.StaffRooms where RoomNumber=@RoomNumber", new { item.RoomNumber }).FirstOrDefault();
                            if (count > 0)
                            {
                                // The row is located by PayrollSerial, and every other listed
                                // column, including the derived Position and BuildingCode, is
                                // overwritten.
                                string sqlQuery = @"Update dbo.HousingTransaction  set Name= @Name ,Arabic_Name=@Arabic_Name,HousingTypeCode=@HousingTypeCode,EmployeeCode=@EmployeeCode,BuildingCode=@BuildingCode,RoomNumber=@RoomNumber,Position=@Position,HousingDate=@HousingDate   where PayrollSerial=@PayrollSerial";

                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                // No Serial value is supplied, so the destination's own Serial for
                                // the new row is independent of the source Serial kept in
                                // PayrollSerial.
                                string sqlQuery = @"INSERT INTO dbo.HousingTransaction  (BuildingCode ,Name ,Arabic_Name,HousingTypeCode ,EmployeeCode,RoomNumber ,Position,HousingDate ,PayrollSerial) VALUES(@BuildingCode, @Name, @Arabic_Name, @HousingTypeCode, @EmployeeCode, @RoomNumber, @Position, @HousingDate, @PayrollSerial)";

                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In HousingTransactionTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In HousingBuildingsTransfer on Time:  ");
            }
        }
        #endregion
        #region HealthCard
        /// <summary>
        /// Upserts HealthCard rows keyed by EmployeeCode, so the destination is kept at one card
        /// record per employee code as far as this method is concerned.
        /// </summary>
        void HealthCardTransfer()
        {
            try
            {
                List<HealthCardModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<HealthCardModel>(@"select * FROM dbo.HealthCard where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // Counts destination cards for this employee to choose update or
                            // insert.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.HealthCard where EmployeeCode=@EmployeeCode  ", new { item.EmployeeCode }).Count();
                            if (count > 0)
                            {
                                // The update rewrites the card, training-end and invoice fields in
                                // both Gregorian and Hijri forms. EmployeeCode is used only to
                                // find the row.
                                string sqlQuery = @"Update dbo.HealthCard  set CardNumber=@CardNumber,IssueDate=@IssueDate,ExpireDate=@ExpireDate ,IssuePlace=@IssuePlace ,IssueDateHijri=@IssueDateHijri ,ExpireDateHijri=@ExpireDateHijri ,EndTrainingDate=@EndTrainingDate,EndTrainingDateHijri=@EndTrainingDateHijri,InvoiceNumber=@InvoiceNumber,InvoiceDate=@InvoiceDate,InvoiceDateHijri=@InvoiceDateHijri  where EmployeeCode=@EmployeeCode  ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                // EmployeeCode is inserted together with the card data, so a new
                                // card is tied to the same employee code as in the source.
                                string sqlQuery = @"INSERT INTO dbo.HealthCard  (EmployeeCode,CardNumber,IssueDate,ExpireDate,IssuePlace,IssueDateHijri,ExpireDateHijri,EndTrainingDate,EndTrainingDateHijri,InvoiceNumber,InvoiceDate,InvoiceDateHijri) VALUES(@EmployeeCode,@CardNumber,@IssueDate,@ExpireDate,@IssuePlace,@IssueDateHijri,@ExpireDateHijri,@EndTrainingDate,@EndTrainingDateHijri,@InvoiceNumber,@InvoiceDate,@InvoiceDateHijri )";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In HealthCardTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In HealthCardTransfer on Time:  ");
            }
        }
        #endregion
        #region EmployeeCriminalInvestigation
        /// <summary>
        /// Upserts EmployeeCriminalInvestigation rows keyed by EmployeeCode, following the same
        /// pattern as HealthCardTransfer with a shorter column set.
        /// </summary>
        void EmployeeCriminalInvestigationTransfer()
        {
            try
            {
                List<EmployeeCriminalInvestigationModel> config = null;
                using (IDbConnection db = new SqlConnection(SourceConnection))
                {
                    config = db.Query<EmployeeCriminalInvestigationModel>(@"select * FROM dbo.EmployeeCriminalInvestigation where MDT>=@mdt", new { mdt = getDate.Date }).ToList();

                }
                using (IDbConnection db = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in config)
                    {
                        try
                        {
                            // Counts destination rows for this employee to choose update or
                            // insert.
                            var count = db.Query<int>("SELECT EmployeeCode from dbo.EmployeeCriminalInvestigation where EmployeeCode=@EmployeeCode  ", new { item.EmployeeCode }).Count();
                            if (count > 0)
                            {
                                // The card number, issue and expiry dates with their Hijri forms,
                                // and the issue place are overwritten from the source row.
                                string sqlQuery = @"Update dbo.EmployeeCriminalInvestigation  set CardNumber=@CardNumber,IssueDate=@IssueDate,ExpireDate=@ExpireDate ,IssuePlace=@IssuePlace ,IssueDateHijri=@IssueDateHijri ,ExpireDateHijri=@ExpireDateHijri   where EmployeeCode=@EmployeeCode  ";
                                int res = db.Execute(sqlQuery, item);
                            }
                            else
                            {
                                string sqlQuery = @"INSERT INTO dbo.EmployeeCriminalInvestigation  (EmployeeCode,CardNumber,IssueDate,ExpireDate,IssuePlace,IssueDateHijri,ExpireDateHijri) VALUES(@EmployeeCode,@CardNumber,@IssueDate,@ExpireDate,@IssuePlace,@IssueDateHijri,@ExpireDateHijri)";
                                int res = db.Execute(sqlQuery, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the row's failure under this table's label and continues with
                            // the next row.
                            CreateErrorFileAndWritErro(ex, " In EmployeeCriminalInvestigationTransfer List on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Catches connection or source-query failures for this table so the method returns
                // normally instead of throwing.
                CreateErrorFileAndWritErro(ex, " In EmployeeCriminalInvestigationTransfer on Time:  ");
            }
        }
        #endregion

    }
}
