/*
 * Copies reference and transactional data from a source SQL Server database to a destination one
 * with Dapper, one table at a time. Each transfer reads its source rows into a list on a
 * short-lived connection. It then opens a destination connection and, for each row, counts
 * existing rows by a business key to choose between UPDATE and INSERT. The inventory steps depend
 * on the order InventoryTransfer calls them in, because items and store balances look up
 * destination keys written by earlier steps. Errors go to CreateErrorFileAndWritErro: a per-row
 * catch lets the loop continue, and an outer catch ends that transfer without rethrowing.
 */
using BLL.TransferData.Dashboard;
using BLL.TransferData.WorkFlow;
using DAL.DestinationTransfer;
using Dapper;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry: BaseRepository
    {
        /// <summary>
        /// Upserts yearly attendance evaluations changed on or after the date part of getDate,
        /// matched in the destination on EmployeeCode, PYear and Period together.
        /// </summary>
        public void TimeAttendanceEvaluationYearlyTransfer()
        {
            try
            {
                    List<TimeAttendanceEvaluationMonthlyModel> allCounts;
                // The source list is fully materialized with ToList inside this block, so the
                // source connection is closed before any destination write starts.
                using (IDbConnection conn = new SqlConnection(this.SourceConnection))
                {
                     // The MDT filter limits the pull to rows whose MDT falls on or after midnight
                     // of that day, so earlier rows are not revisited.
                     allCounts = conn.Query<TimeAttendanceEvaluationMonthlyModel>("select * FROM dbo.TimeAttendanceEvaluationYealy where MDT>=@mdt", new { mdt= getDate.Date }).ToList();
                }

                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allCounts)
                    {
                        try 
                        {

                            // The branch depends only on the row count: any count above zero,
                            // including several rows sharing the key, takes the UPDATE path, which
                            // then rewrites all of them.
                            int result = destDB.Query<int>("SELECT EmployeeCode from dbo.TimeAttendanceEvaluationYealy where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period ", new { EmployeeCode = item.EmployeeCode, PYear = item.PYear, Period = item.Period }).Count();
                            if (result > 0)
                            {
                                string Sql = "Update dbo.TimeAttendanceEvaluationYealy  set [Points]=@Points ,ReasonCode=@ReasonCode ,ActionDate=@ActionDate ,ActionDateHijri=@ActionDateHijri ,NotesNumber=@NotesNumber,NotesText=@NotesText,Exemption=@Exemption  where EmployeeCode=@EmployeeCode and PYear=@PYear and Period=@Period  ";
                                // Dapper binds each @name in the SQL to the item's property of the
                                // same name, so the model's property names must match the SQL
                                // parameter names; otherwise the statement fails and only this row
                                // is logged.
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                // Insert and update write the same value columns, so a row looks
                                // the same in the destination whichever branch ran.
                                string Sql = "INSERT INTO dbo.TimeAttendanceEvaluationYealy  (EmployeeCode,PYear,Period,[Points],ReasonCode,ActionDate,ActionDateHijri,NotesNumber,NotesText,Exemption) VALUES(@EmployeeCode,@PYear,@Period,@Points,@ReasonCode,@ActionDate,@ActionDateHijri,@NotesNumber,@NotesText,@Exemption)";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimeAttendanceEvaluationYealyTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In TimeAttendanceEvaluationYealyTransfer on Time:  "); }
        }
        /// <summary>
        /// Runs the inventory and finance transfers against the passed source connection rather
        /// than SourceConnection. Stores, categories, types and units must be written before items,
        /// since ItemsTransfer resolves destination keys from them, and StoreItemsDataTransfer
        /// needs both items and stores. Each step catches its own errors, so a failed earlier step
        /// still lets the later ones run, and their lookups then return default keys.
        /// </summary>
        public void InventoryTransfer(string sourceConnection)
        {
            StoreTransfer(sourceConnection);
            ItemCategoriesTransfer(sourceConnection);
            ItemTypesTransfer(sourceConnection);
            ItemUnitsTransfer(sourceConnection);
            ItemsTransfer(sourceConnection);
            StoreItemsDataTransfer(sourceConnection);

            // Cost centers and accounts do not read the inventory tables, so their position after
            // the inventory steps does not matter to the lookups.
            CostCenterChartTransfer(sourceConnection);
            ChartOfAccountsTransfer(sourceConnection);

        }
        #region Inventory 
        /// <summary>
        /// Source StoreCode is stored as destination StoreNumber. The destination StoreCode column
        /// is not written here; StoreItemsDataTransfer reads it back by StoreNumber as the store's
        /// key.
        /// </summary>
        private void StoreTransfer(string sourceConnection)
        {
            try
            {
                 List<StoreModel> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                     allData = conn.Query<StoreModel>("select * FROM dbo.ScnStores").ToList();
                }

                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {

                            // The existence check compares the source code against StoreNumber,
                            // not StoreCode, because StoreNumber is where the source code is
                            // stored.
                            int result = destDB.Query<int>("SELECT StoreCode from dbo.INV_Stores where StoreNumber=@StoreCode ", new { StoreCode=item.StoreCode }).Count();
                            if (result > 0)
                            {
                                // The parameter @StoreCode comes from the item's StoreCode
                                // property, so the WHERE clause matches the same StoreNumber the
                                // count just found.
                                string Sql = "Update dbo.INV_Stores  set Name=@Name ,Arabic_Name=@Arabic_Name ,GLAccount=@GLAccount ,Closed=@Closed   where StoreNumber=@StoreCode  ";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.INV_Stores  (StoreNumber,Name ,Arabic_Name ,GLAccount ,Closed) VALUES(@StoreCode,@Name ,@Arabic_Name ,@GLAccount ,@Closed)";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In StoreTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In StoreTransfer on Time:  "); }
        }
        /// <summary>
        /// Uses the same upsert pattern for categories: the source CategoryCode is kept as
        /// destination CategoryNumber, and ItemsTransfer later translates it to the destination
        /// CategoryCode.
        /// </summary>
        private void ItemCategoriesTransfer(string sourceConnection)
        {
            try
            {
                List<ItemCategoriesModel> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    allData = conn.Query<ItemCategoriesModel>("select * FROM dbo.ScnItemCategories").ToList();
                }

                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {

                            int result = destDB.Query<int>("SELECT CategoryCode from dbo.INV_ItemCategories where CategoryNumber=@CategoryCode ", new { CategoryCode= item.CategoryCode }).Count();
                            
                            if (result > 0)
                            {
                                string Sql = "Update dbo.INV_ItemCategories  set Name=@Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed   where CategoryNumber=@CategoryCode  ";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.INV_ItemCategories  (CategoryNumber,Name ,Arabic_Name,Closed ) VALUES(@CategoryCode,@Name ,@Arabic_Name,@Closed )";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemCategoriesTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemCategoriesTransfer on Time:  "); }
        }
        /// <summary>
        /// Item types are matched and inserted on ItemTypeNumber. ItemsTransfer later reads back
        /// the destination ItemTypeCode for that number.
        /// </summary>
        private void ItemTypesTransfer(string sourceConnection)
        {
            try
            {
          List<ItemTypesModel> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    allData = conn.Query<ItemTypesModel>("select * FROM dbo.ScnItemTypes").ToList();
                }

                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {

                            int result = destDB.Query<int>("SELECT ItemTypeNumber from dbo.INV_ItemTypes where ItemTypeNumber=@ItemTypeCode ", new { ItemTypeCode = item.ItemTypeCode }).Count();
                            if (result > 0)
                            {
                                string Sql = "Update dbo.INV_ItemTypes  set Name=@Name ,Arabic_Name=@Arabic_Name    where ItemTypeNumber=@ItemTypeCode  ";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.INV_ItemTypes  (ItemTypeNumber,Name ,Arabic_Name ) VALUES(@ItemTypeCode,@Name ,@Arabic_Name )";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemTypesTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemTypesTransfer on Time:  "); }
        }
        /// <summary>
        /// Source gauges from ScnItemGauges become destination units. GaugeCode is stored as
        /// UnitNumber, and the destination UnitCode, which is not written here, is what
        /// ItemsTransfer reads back.
        /// </summary>
        private void ItemUnitsTransfer(string sourceConnection)
        {
            try
            {
          List<ItemUnitsModel> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    allData = conn.Query<ItemUnitsModel>("select * FROM dbo.ScnItemGauges").ToList();
                }

                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {

                            int result = destDB.Query<int>("SELECT UnitNumber from dbo.INV_ItemUnits where UnitNumber=@GaugeCode ", new { GaugeCode=item.GaugeCode }).Count();
                            if (result > 0)
                            {
                                string Sql = "Update dbo.INV_ItemUnits  set Name=@Name ,Arabic_Name=@Arabic_Name    where UnitNumber=@GaugeCode  ";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.INV_ItemUnits  (UnitNumber,Name ,Arabic_Name ) VALUES(@GaugeCode,@Name ,@Arabic_Name )";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemUnitsTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemUnitsTransfer on Time:  "); }
        }
        /// <summary>
        /// Upserts items after translating their unit, type and category references from source
        /// numbers to destination keys.
        /// </summary>
        private void ItemsTransfer(string sourceConnection)
        {
            try
            {
            List<ItemModel> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    allData = conn.Query<ItemModel>("select * FROM dbo.ScnItems").ToList();
                }

                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in allData)
                    {
                        try
                        {

                            // For example, an item with GaugeCode 3 gets the UnitCode of the
                            // INV_ItemUnits row whose UnitNumber is 3. With no such row,
                            // FirstOrDefault yields 0, and 0 is written as the unit.
                            item.UnitCode= destDB.Query<int>("SELECT [UnitCode] from dbo.INV_ItemUnits where UnitNumber=@GaugeCode ", new { GaugeCode=item.GaugeCode }).FirstOrDefault();
                            // The source type number is copied out first because the next line
                            // overwrites ItemTypeCode with the destination key. An unmatched
                            // number becomes 0.
                            int? itemtypeCode1= item.ItemTypeCode;
                            item.ItemTypeCode=destDB.Query<int>("SELECT ItemTypeCode from dbo.INV_ItemTypes where ItemTypeNumber=@itemtypeCode ", new { itemtypeCode = itemtypeCode1 }).FirstOrDefault();

                            // The category lookup returns a string, so an unmatched category
                            // leaves CategoryCode null rather than 0.
                            string categorycode1 = item.CategoryCode;
                            item.CategoryCode = destDB.Query<string>("SELECT CategoryCode from dbo.INV_ItemCategories where CategoryNumber=@itemcategory ", new { itemcategory = categorycode1 }).FirstOrDefault();
                           
                            
                            // The match is on ItemNumber, which holds the source ItemCode;
                            // ItemCode itself is never overwritten, so it still carries the source
                            // value here.
                            int result = destDB.Query<int>("SELECT ItemCode from dbo.INV_Items where ItemNumber=@ItemCode ", new { ItemCode = item.ItemCode }).Count();
                            if (result > 0)
                            {
                                string Sql = "Update dbo.INV_Items  set Name=@Name ,Arabic_Name=@Arabic_Name ,ItemTypeCode=@ItemTypeCode ,Alternative_Code=@Alternative_Code,CategoryCode=@CategoryCode,UnitCode=@UnitCode   where ItemNumber=@ItemCode  ";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.INV_Items  (ItemNumber,Name ,Arabic_Name ,ItemTypeCode ,Alternative_Code,CategoryCode ,UnitCode) VALUES(@ItemCode,@Name ,@Arabic_Name ,@ItemTypeCode ,@Alternative_Code,@CategoryCode ,@UnitCode)";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemsTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ItemsTransfer on Time:  "); }
        }
        /// <summary>
        /// Upserts per-store item balances and prices. In the destination these rows are keyed by
        /// destination item and store keys, so both keys are resolved first.
        /// </summary>
        private void StoreItemsDataTransfer(string sourceConnection)
        {
            try
            {
               List<StoreItemsDataModel> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    allData = conn.Query<StoreItemsDataModel>("select * FROM dbo.ScnStoreItemsData").ToList();
                }
                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {

                    foreach (var item in allData)
                    {
                        try
                        {

                            // These lookups read the keys written by ItemsTransfer and
                            // StoreTransfer; a miss yields 0.
                            item.ERPItemCode = destDB.Query<int>("SELECT ItemCode from dbo.INV_Items where ItemNumber=@ItemCode ", new { ItemCode = item.ItemCode }).FirstOrDefault();
                            item.ERPStoreCode = destDB.Query<int>("SELECT StoreCode from dbo.INV_Stores where StoreNumber=@StoreCode ", new { StoreCode = item.StoreCode }).FirstOrDefault();
                            // The existence check uses the resolved ERP keys; if a lookup missed,
                            // 0 is used as that key in both the count and the write.
                            int result = destDB.Query<int>("SELECT StoreItemCode from dbo.INV_StoreItemsData where ItemCode=@ItemCode and StoreCode=@StoreCode", new { ItemCode = item.ERPItemCode, StoreCode = item.ERPStoreCode }).Count();
                            if (result > 0)
                            {
                                // Only ERPItemCode and ERPStoreCode identify the row; the source
                                // ItemCode and StoreCode are never written to this table.
                                string Sql = "Update dbo.INV_StoreItemsData  set ShelfLocation =@ShelfLocation,ActualBalance =@ActualBalance,BeginningBlaance=@BeginningBlaance,BeginningCost =@BeginningCost,AverageCost=@AverageCost,Reorder=@Reorder,Minimum=@Minimum,Maximum=@Maximum,SaleCommission=@SaleCommission,SalesPrice1=@SalesPrice1,SalesPrice2=@SalesPrice2,SalesPrice3=@SalesPrice3,SalesPrice4=@SalesPrice4,Stopped=@Stopped,UseBackOrder=@UseBackOrder,NegativeBalances=@NegativeBalances,TaxExemption=@TaxExemption,Closed=@Closed,LastCost=@LastCost,Reserved=@Reserved,PriceCode=@PriceCode,Expire_Date=@Expire_Date   where ItemCode=@ERPItemCode and StoreCode=@ERPStoreCode  ";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                // The ERP keys go into the StoreCode and ItemCode columns, so the
                                // destination table holds destination keys, not source codes.
                                string Sql = "INSERT INTO dbo.INV_StoreItemsData  (StoreCode,ItemCode ,ShelfLocation ,ActualBalance ,BeginningBlaance,BeginningCost ,AverageCost,Reorder,Minimum,Maximum,SaleCommission,SalesPrice1,SalesPrice2,SalesPrice3,SalesPrice4,Stopped,UseBackOrder,NegativeBalances,TaxExemption,Closed,LastCost,Reserved,PriceCode,Expire_Date) VALUES(@ERPStoreCode,@ERPItemCode ,@ShelfLocation ,@ActualBalance ,@BeginningBlaance,@BeginningCost ,@AverageCost,@Reorder,@Minimum,@Maximum,@SaleCommission,@SalesPrice1,@SalesPrice2,@SalesPrice3,@SalesPrice4,@Stopped,@UseBackOrder,@NegativeBalances,@TaxExemption,@Closed,@LastCost,@Reserved,@PriceCode,@Expire_Date)";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In StoreItemsDataTransfer List on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In StoreItemsDataTransfer on Time:  "); }
        }
        /// <summary>
        /// Cost centers keep their source CostCenterId in the destination, so no key translation is
        /// needed, and MyFather is copied unchanged.
        /// </summary>
        private void CostCenterChartTransfer(string sourceConnection)
        {
            try
            {
          List<CostCenterChartTransfer> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    // The table name has no schema prefix, so it resolves against the source
                    // connection's default schema.
                    allData = conn.Query<CostCenterChartTransfer >("SELECT  * from ChartOfCostCenters ").ToList();
                }
                using (IDbConnection destDB = new SqlConnection(DestinationConnection)) 
                {
                    foreach (var item in allData)
                    {
                        try
                        {

                            int result = destDB.Query<int>("SELECT  CostCenterId from dbo.ChartOfCostCenters " +
                       "where CostCenterId=@CostCenterId", new { CostCenterId = item.CostCenterId }).Count();
                            if (result > 0)
                            {
                                string Sql = "Update dbo.ChartOfCostCenters  set Name= @Name ,Arabic_Name=@Arabic_Name ,MyFather= @MyFather ,CostCenterLevel=@CostCenterLevel, Closed= @Closed  where CostCenterId=@CostCenterId";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.ChartOfCostCenters  (CostCenterId ,Name ,Arabic_Name,MyFather ,CostCenterLevel,Closed ) VALUES(@CostCenterId, @Name,@Arabic_Name, @MyFather,@CostCenterLevel, @Closed)";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In CostCenterChartTransferList on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In CostCenterChartTransfer on Time:  "); }
        }
        /// <summary>
        /// Accounts keep their source AccountCode, and MyFather, Account_Type and CostCenterType
        /// are copied unchanged.
        /// </summary>
        private void ChartOfAccountsTransfer(string sourceConnection)
        {
            try
            {
           List<ChartOfAccountsTransfer> allData;
                using (IDbConnection conn = new SqlConnection(sourceConnection))
                {
                    allData = conn.Query<ChartOfAccountsTransfer>("SELECT  * from ChartOfAccounts ").ToList();
                }
                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        try
                        {

                            int result = destDB.Query<int>("SELECT  AccountCode from dbo.ChartOfAccounts " +
                       "where AccountCode=@AccountCode", new { AccountCode = item.AccountCode }).Count();
                            if (result > 0)
                            {
                                string Sql = "Update dbo.ChartOfAccounts  set Name= @Name ,Arabic_Name=@Arabic_Name ,MyFather= @MyFather ,Account_Type=@Account_Type,CostCenterType=@CostCenterType, Closed= @Closed  where AccountCode=@AccountCode";
                                int res = destDB.Execute(Sql, item);
                            }
                            else
                            {
                                string Sql = "INSERT INTO dbo.ChartOfAccounts  (AccountCode ,Name ,Arabic_Name,MyFather ,Account_Type,CostCenterType,Closed ) VALUES(@AccountCode, @Name,@Arabic_Name, @MyFather,@Account_Type,@CostCenterType, @Closed)";
                                int res = destDB.Execute(Sql, item);
                            }
                        }
                        catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ChartOfAccountsTransferList on Time:  "); }

                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In ChartOfAccountsTransfer on Time:  "); }
        }
        #endregion
        /// <summary>
        /// Writes each leave day's vacation abbreviation into the TimeSheet column named by that
        /// day's position in the attendance period after the closing one. The period comes from the
        /// closing year and month reported by CommonRepositry, together with the period start day
        /// from GetStratDay.
        /// </summary>
        private void LeaveTransactionTransferToTimeSheet()
        {
            try
            {
                CommonRepositry commonR = new CommonRepositry(SourceConnection, DestinationConnectionString);
                int startdat = GetStratDay();
                // The closing month is looked up for the closing year, so the year must be read
                // first.
                int year = Convert.ToInt32( commonR.GetClosingYearForAttendance());
                int month = Convert.ToInt32(commonR.GetClosingMonthForAttendance(year));
                // Example with closing year 2023, month 5: if the start day is 1, this gives
                // 2023-06-01, so the sheet period is 2023/6. If the start day is 21, it gives
                // 2023-06-21.
                DateTime StartfromDate = new DateTime(year, month, startdat).AddMonths(1);

                int SecondyPyear = StartfromDate.Year;
                int SecondyPeriod = StartfromDate.Month;

                // seconddate keeps the pre-shift date and is the default period date handed to the
                // handlers.
                DateTime seconddate = StartfromDate;
                // When periods start mid-month, the window moves back one month. With start day
                // 21, StartfromDate becomes 2023-05-21, and the window runs from 2023-05-21 up to
                // but not including 2023-06-21.
                if (startdat > 1)
                {
                    StartfromDate = StartfromDate.AddMonths(-1);
                }
                List<LeaveTransaction> allData;
                using (IDbConnection conn = new SqlConnection(SourceConnection))
                {
                    // Joins VacationType to get the Abbreviation to write. Only leaves whose
                    // FromDate lies in the half-open window are taken, so a leave that starts
                    // before the window is not picked up even if it runs into it.
                    allData = conn.Query<LeaveTransaction >("SELECT Serial,EmployeeCode,leav.VacationCode,vac.Abbreviation,FromDate,ToDate,DaysCount  FROM dbo.LeaveTransaction leav " +
                        " inner join VacationType vac on leav.VacationCode = vac.VacationCode  where FromDate>=@from and FromDate<@to",new { from= StartfromDate.Date, to = StartfromDate.Date.AddMonths(1) }).ToList();
                }
                int[] fourMonth = new int[] { 4, 6, 9,11 };
                int[] otherMonth = new int[] { 1, 3, 5, 7,8,10,12 };
              
                using (IDbConnection destDB = new SqlConnection(DestinationConnection))
                {
                    foreach (var item in allData)
                    {
                        string sql = "";
                        // Issues one UPDATE per leave day, covering DaysCount consecutive days
                        // from FromDate; a DaysCount of 0 writes nothing.
                        for (int i = 0; i < item.DaysCount; i++)
                        {
                            var StarDay = item.FromDate.AddDays(i);
                            // The day number is one-based from the window start. A leave day on
                            // StartfromDate gives 1, and 2023-05-25 against 2023-05-21 gives 5.
                            // Days past the window's end give numbers larger than the window's
                            // length.
                            var differenceindays = (StarDay - StartfromDate).TotalDays;
                            double day = differenceindays + 1;
                            double daynumber = day;
                            // daynumber and selectedDate start as the raw day and seconddate and
                            // are passed by ref, so the handler chosen by the start day can
                            // replace the column number and the period date.
                            DateTime selectedDate = seconddate;
                            if (i != 32)
                            {
                                if (startdat == 1)
                                {
                                    HandleStartPeriodFromOne(SecondyPyear, SecondyPeriod, seconddate, otherMonth, day, ref daynumber, ref selectedDate);
                                }
                                else
                                {
                                    HandleStartPeriodFromOther(SecondyPyear, SecondyPeriod, seconddate, otherMonth, day, ref daynumber, ref selectedDate);
                                }
                                // The two-digit day becomes the column name, for example 5 becomes
                                // [05]. It is formatted into the SQL text because a column name
                                // cannot be a parameter; the values stay parameterized.
                                sql = string.Format("Update dbo.TimeSheet " +
                                    " set  [{0}]=@Abbreviation " +
                                    " where EmployeeCode=@EmployeeCode and Period=@Period and PYear=@PYear ",
                                    daynumber.ToString("00"));
                                // Period and PYear come from selectedDate, so one leave can touch
                                // rows of different periods. If no TimeSheet row exists for that
                                // employee and period, the update affects nothing and no row is
                                // created.
                                int result = destDB.Execute(sql, new { Abbreviation = item.Abbreviation, EmployeeCode = item.EmployeeCode, Period = selectedDate.Month, PYear = selectedDate.Year });
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { this.CreateErrorFileAndWritErro(ex, " In LeaveTransactionTransferToTimeSheet on Time:  "); }
        }
    }
}
