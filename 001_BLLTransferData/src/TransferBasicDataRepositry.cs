/*
 * Copies basic reference tables from a source SQL Server database into a destination one, and
 * exposes the application settings that steer the transfer. BasiData is the entry point: it always
 * runs two transfers, and when the WorkedByTrigger setting parses to false it also runs a long,
 * ordered list of further table transfers. Each table transfer in this file reads the rows whose
 * MDT is on or after the date from getDate. For every row it checks the destination by key and
 * issues an UPDATE or an INSERT through Dapper, which binds parameters by property name. The two
 * connection strings set in the constructor are the only state these transfers share, and errors
 * go to CreateErrorFileAndWritErro instead of being thrown.
 */
using DAL.DestinationTransfer;
using DAL.TransferData;

using Dapper;
using BLL;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using Basis = DAL.DestinationTransfer.Basis;

namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {
        #region Global Properties
        SourceEntities _sourceEntities;
        DestinationEntities _destinationEntities;

        /// <summary>
        /// Decides whether BasiData skips most of its table copies; true means only the transfers
        /// placed before the HaveTrigger check run. bool.TryParse accepts only "true" or "false" in
        /// any letter case, so a missing key or a value such as "1" falls back to true. Any
        /// exception while reading configuration also yields true.
        /// </summary>
        public bool HaveTrigger
        {
            get
            {
                try
                {
                    bool useTrigger;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["WorkedByTrigger"], out useTrigger))
                        useTrigger = true;
                    return useTrigger;
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Lower bound for the incremental copy: every transfer here keeps only source rows whose
        /// MDT is on or after this value's Date part, so the time of day is dropped. An unset or
        /// unparsable StartTransferDate falls back to the current moment minus one day, so a run
        /// with no setting picks up rows changed since the start of yesterday.
        /// </summary>
        public DateTime getDate
        {
            get
            {
                DateTime mdt;
                if (!DateTime.TryParse(ConfigurationManager.AppSettings["StartTransferDate"], out mdt))
                    mdt = DateTime.Now.AddDays((-1));
                return mdt;
            }
        }

        /// <summary>
        /// Read afresh from configuration on every access, like the other configuration properties
        /// here; anything other than a parsable true/false gives false.
        /// </summary>
        public bool IsWebTransaction
        {
            get
            {
                bool webTransaction;
                if (!bool.TryParse(ConfigurationManager.AppSettings["UsedWebTransaction"], out webTransaction))
                    webTransaction = false;
                return webTransaction;
            }
        }

        /// <summary>
        /// byte.TryParse accepts only whole numbers from 0 to 255. So "3" gives 3, while "300",
        /// "-1", "2.5" or a missing key all give 1.
        /// </summary>
        public byte OverTimeCalculateNumber
        {
            get
            {
                byte OverTimeCalculateNumber;
                if (!byte.TryParse(ConfigurationManager.AppSettings["OverTimeCalculateNumber"], out OverTimeCalculateNumber))
                    OverTimeCalculateNumber = 1;
                return OverTimeCalculateNumber;
            }
        }

        /// <summary>
        /// Falls back to true, so this is false only when the setting parses as false.
        /// </summary>
        public bool PermissionNeedApprove
        {
            get
            {
                bool PermissionNeedApprove;  //Permission need approve or not
                if (!bool.TryParse(ConfigurationManager.AppSettings["PermissionNeedApprove"], out PermissionNeedApprove))
                    PermissionNeedApprove = true;
                return PermissionNeedApprove;
            }
        }

        /// <summary>
        /// Source connection string, assigned in the constructor; each transfer opens its own
        /// SqlConnection from it just for the read and disposes it before any writing starts.
        /// </summary>
        public string SourceConnection { get; set; }

        /// <summary>
        /// Destination connection string; each transfer creates one SqlConnection from it and uses
        /// it for all of that table's existence checks, updates and inserts.
        /// </summary>
        public string DestinationConnection { get; set; }

        /// <summary>
        /// Same pattern as HaveTrigger but with the opposite fallback: a missing, unparsable or
        /// unreadable setting gives false.
        /// </summary>
        public bool HaveActiveDirectory
        {
            get
            {
                try
                {
                    bool haveActiveDirectory;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["WorkedByActiveDirectory"], out haveActiveDirectory))
                        haveActiveDirectory = false;
                    return haveActiveDirectory;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The ?? fallback applies only when the key is absent; a key that is present is returned
        /// unchanged, even if blank. The two properties below follow the same rule.
        /// </summary>
        public string DomainName
        {
            get
            {
                return ConfigurationManager.AppSettings["DomainName"] ?? "corp.example";
            }
        }

        public string LdapUserName
        {
            get
            {
                return ConfigurationManager.AppSettings["LdapUserName"] ?? "ldap.user";
            }
        }

        public string LdapPassword
        {
            get
            {
                return ConfigurationManager.AppSettings["LdapPassword"] ?? "<LDAP_PASSWORD>";
            }
        }

        /// <summary>
        /// Missing or unparsable values give false. Unlike the Sync* properties below, there is no
        /// catch here, so a configuration read error reaches the caller.
        /// </summary>
        public bool IsSyncTwoWayWithActivDirectory
        {
            get
            {
                bool IS_SYNC_TWO_WAY_WITH_ACTIV_DIRECTORY;
                if (!bool.TryParse(ConfigurationManager.AppSettings["IsSyncTwoWayWithActivDirectory"], out IS_SYNC_TWO_WAY_WITH_ACTIV_DIRECTORY))
                    IS_SYNC_TWO_WAY_WITH_ACTIV_DIRECTORY = false;
                return IS_SYNC_TWO_WAY_WITH_ACTIV_DIRECTORY;
            }
        }

        /// <summary>
        /// Falls back to false on a missing or unparsable value, again with no catch around the
        /// configuration read.
        /// </summary>
        public bool AddNewUserInActivDirectory
        {
            get
            {
                bool ADD_NEW_USER_IN_ACTIV_DIRECTORY;
                if (!bool.TryParse(ConfigurationManager.AppSettings["AddNewUserInActivDirectory"], out ADD_NEW_USER_IN_ACTIV_DIRECTORY))
                    ADD_NEW_USER_IN_ACTIV_DIRECTORY = false;
                return ADD_NEW_USER_IN_ACTIV_DIRECTORY;
            }
        }

        /// <summary>
        /// Each Sync* flag from here on follows one rule. It runs bool.TryParse on its own key and
        /// gives false when the key is missing or unparsable. It also gives false if reading
        /// configuration throws, so only a value that parses as true turns a flag on.
        /// </summary>
        public bool SyncInitials
        {
            get
            {
                try
                {
                    bool syncInitials;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncInitials"], out syncInitials))
                        syncInitials = false;
                    return syncInitials;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same fallbacks as SyncInitials, read from the SyncGivenName key.
        /// </summary>
        public bool SyncGivenName
        {
            get
            {
                try
                {
                    bool syncGivenName;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncGivenName"], out syncGivenName))
                        syncGivenName = false;
                    return syncGivenName;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncDisplayName
        {
            get
            {
                try
                {
                    bool syncDisplayName;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncDisplayName"], out syncDisplayName))
                        syncDisplayName = false;
                    return syncDisplayName;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncSN
        {
            get
            {
                try
                {
                    bool syncSn;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncSN"], out syncSn))
                        syncSn = false;
                    return syncSn;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same fallbacks as SyncInitials, read from the SyncEmployeeID key.
        /// </summary>
        public bool SyncEmployeeID
        {
            get
            {
                try
                {
                    bool syncEmployeeId;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncEmployeeID"], out syncEmployeeId))
                        syncEmployeeId = false;
                    return syncEmployeeId;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncPhysicalDeliveryOfficeName
        {
            get
            {
                try
                {
                    bool syncPhysicalDeliveryOfficeName;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncPhysicalDeliveryOfficeName"], out syncPhysicalDeliveryOfficeName))
                        syncPhysicalDeliveryOfficeName = false;
                    return syncPhysicalDeliveryOfficeName;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncMobile
        {
            get
            {
                try
                {
                    bool syncMobile;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncMobile"], out syncMobile))
                        syncMobile = false;
                    return syncMobile;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncTitle
        {
            get
            {
                try
                {
                    bool syncTitle;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncTitle"], out syncTitle))
                        syncTitle = false;
                    return syncTitle;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncDepartment
        {
            get
            {
                try
                {
                    bool syncDepartment;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncDepartment"], out syncDepartment))
                        syncDepartment = false;
                    return syncDepartment;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool SyncCompany
        {
            get
            {
                try
                {
                    bool syncCompany;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncCompany"], out syncCompany))
                        syncCompany = false;
                    return syncCompany;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Like every Sync* flag, values such as "yes" or "1" are rejected by bool.TryParse and
        /// leave this false.
        /// </summary>
        public bool SyncManager
        {
            get
            {
                try
                {
                    bool syncManager;
                    if (!bool.TryParse(ConfigurationManager.AppSettings["SyncManager"], out syncManager))
                        syncManager = false;
                    return syncManager;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Parses TimeSyncAllEmployees as a comma-separated list of integers. For example, "8,
        /// 14,20" gives [8, 14, 20], because Convert.ToInt32 tolerates spaces around each item.
        /// There is no fallback: the key must be present and every item must be an integer, or the
        /// getter throws. It is the only static property here, so it can be read without an
        /// instance.
        /// </summary>
        public static List<int> TimeSyncAllEmployees
        {
            get
            {
                List<int> result = new List<int>();
                // The loop bound is the item count; each iteration re-reads and re-splits the
                // setting to pick item i.
                int ArrayOflength = ConfigurationManager.AppSettings["TimeSyncAllEmployees"].Split(',').Length;
                for (int i = 0; i < ArrayOflength; i++)
                {
                    result.Add(Convert.ToInt32(ConfigurationManager.AppSettings["TimeSyncAllEmployees"].Split(',')[i]));
                }
                return result;

            }
        }
        /// <summary>
        /// Missing or unparsable values, and any exception while reading configuration, fall back
        /// to one fixed date parsed with Convert.ToDateTime.
        /// </summary>
        public DateTime StartDeductCompensetionDate
        {
            get
            {
                try
                {
                    DateTime StartDeductCompensetionDate;
                    if (!DateTime.TryParse(ConfigurationManager.AppSettings["StartDeductCompensetionDate"], out StartDeductCompensetionDate))
                        StartDeductCompensetionDate = Convert.ToDateTime("2025-07-01");
                    return StartDeductCompensetionDate;
                }
                catch (Exception)
                {
                    return Convert.ToDateTime("2025-07-01");
                }
            }
        }
        
        #endregion
        /// <summary>
        /// Both strings go to BaseRepository and are also kept in SourceConnection and
        /// DestinationConnection, which every transfer here uses to open its own connections.
        /// </summary>
        public TransferBasicDataRepositry(string connectionString, string destinationConnectionString) : base(connectionString, destinationConnectionString)
        {
            SourceConnection = connectionString;
            DestinationConnection = destinationConnectionString;
        }

        /// <summary>
        /// Runs the table transfers in a fixed order and returns true whatever happens. The
        /// transfer methods defined in this file catch and log their own exceptions, so their
        /// failures neither stop the sequence nor change the returned value.
        /// </summary>
        public bool BasiData() //Transfer Basic Data
        {
            #region *-* Tables db01 that in Destination has not transfer yet/db02
            // These two run on every call, whatever WorkedByTrigger says.
            CostCenterTransfer();
            VacationTypeTransfer();
            #region Global tables
            #region Basic_Data
            // When HaveTrigger is true, which is also its default, none of the following transfers
            // run.
            if (!HaveTrigger)
            {
                PrefixTypesTransfer();
                SectionGroupsTransfer();
                PositionGroupsTransfer();
                HolidyMapTransfer();
                ReligionTransfer();
                DocumentsTypesTransfer();
                ProjectTransfer();
                // Division, Department and Section run in that order, matching the parent codes
                // each row carries. A department row holds a DivisionCode and a section row holds
                // a DepartmentCode, so parents reach the destination first within the same run.
                // SectionGroupsTransfer has already run above, ahead of the SectionGroupCode that
                // sections carry.
                DivisionTransfer();
                DepartmentTransfer();
                SectionTransfer();
                SubContractGroupsTransfer();
                EmployeesSubContractsTransfer();
                Org4Transfer();
                Org5Transfer();
                Org6Transfer();
                Org7Transfer();
                EmployeeGradesTransfer();
                ShiftSectionTransfer();
                ShiftsTypesTransfer();
                RelativesTransfer();
                HealthInsuranceTypeTransfer();
                RelativeTypesTransfer();
                MilitaryTransfer();
                BasisTransfer();
                PenaltyCategoriesTransfer();
                PenaltiesListTransfer();
                PenaltiesTransfer();
                PromotionReasonsTransfer();
                AirTicketDueTransfer();
                TimeScheduleTypesTransfer();
                HRStatusTransfer();
                VacationCalculationWaysTransfer();
                ResignatioReasonTransfer();
                CitiesTransfer();
                IDTypesTransfer();
                LevelTransfer();
                InsuranceTypesTransfer();
                InsurersTransfer();
                GeneralTypeTransfer();
                CurrenciesTransfer();
                NationalityTransfer();
                MaritalStatusTransfer();
                LocationsTransfer();
                PositionsTransfer();
                ContractsTransfer();
                TimmPermissionKindTransfer();
                TimmPermissionTypeTransfer();
                ClosingTransfer();
                SocialInsuranceTransfer();
                AirlinesTransfer();
                AirlinesCompanyTransfer();
                AirTicketConditionTransfer();
                BudgetTransfer();
                CurrenciesRatesTransfer();
                BankTransfer();
                ResidenceTypeTransfer();
                CalculateTypesTransfer();
            }
            #endregion

            #endregion

            #endregion



            return true;
        }

        #region *-* Tables In Basic Data Menu
        /// <summary>
        /// Copies Basis rows keyed by BandCode. The transfers below share this pattern: read the
        /// changed rows into a list and close the source, then for each row count the destination
        /// matches, using UPDATE when there is at least one and INSERT otherwise. A single try
        /// wraps the whole loop, so the first failing row ends the method. Rows already written
        /// stay written, and the remaining rows are skipped in this run.
        /// </summary>
        private void BasisTransfer() //Transfer Basic Data
        {
            try
            {
                #region get Data From Source
                List<Basis> records;
                using (System.Data.IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    // ToList loads every matching row before the using block disposes the source
                    // connection. The date is passed as a parameter rather than formatted into the
                    // SQL, and the $ prefix has no placeholders in it.
                    records = connection.Query<Basis>($"SELECT  BandCode ,Name  ,Arabic_Name,Taxable,offset,ServReturn,Insurable,DayRate,TaxFree,TaxFreePer,Basic,Free12,Daily,Mandatory,Mandatory_E,Hide,AccountCode,CostCenter,OutofTotal,CollectIn,CollectInEx,Used,HideInRegister,CollectInWithReg,SortWithReg,TaxSheetCode,MonthlyAudit,OutOfJv,BelongTaxs,PaySlipBox,Factor,SystemEffect from Basis where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                #endregion
                // Dapper opens this closed connection for each Query or Execute and closes it
                // again afterwards, so every row costs separate round trips for the check and for
                // the write.
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var record in records)
                    {
                        // Only the number of returned rows matters; the selected value itself is
                        // not used. A key matched by several destination rows still takes the
                        // UPDATE branch, which then changes all of them.
                        var recordCount = db.Query<int>("SELECT  BandCode from dbo.Basis where BandCode=@bandCode", new { bandCode = record.BandCode }).Count();
                        if (recordCount > 0)
                        {
                            // Dapper binds each @name to the record property of the same name, so
                            // every column listed here needs a matching property on Basis.
                            // BandCode serves only as the key and is not itself updated.
                            var sqlQuery = $"Update dbo.Basis  set Name= @Name ,Arabic_Name=@Arabic_Name,Taxable=@Taxable,offset=@offset,ServReturn=@ServReturn,Insurable=@Insurable,DayRate=@DayRate,TaxFree=@TaxFree,TaxFreePer=@TaxFreePer,Basic=@Basic,Free12=@Free12,Daily=@Daily,Mandatory=@Mandatory,Mandatory_E=@Mandatory_E,Hide=@Hide,AccountCode=@AccountCode,CostCenter=@CostCenter,OutofTotal=@OutofTotal,CollectIn=@CollectIn,CollectInEx=@CollectInEx,Used=@Used,HideInRegister=@HideInRegister,CollectInWithReg=@CollectInWithReg,SortWithReg=@SortWithReg,TaxSheetCode=@TaxSheetCode,MonthlyAudit=@MonthlyAudit,OutOfJv=@OutOfJv,BelongTaxs=@BelongTaxs,PaySlipBox=@PaySlipBox,Factor=@Factor,SystemEffect=@SystemEffect  where BandCode=@BandCode";
                            var executed = db.Execute(sqlQuery, record);
                        }
                        else
                        {
                            // The key is not present in the destination yet, so the whole row,
                            // including BandCode, is inserted.
                            var query = $"INSERT INTO dbo.Basis  (BandCode ,Name ,Arabic_Name,Taxable,offset,ServReturn,Insurable,DayRate,TaxFree,TaxFreePer,Basic,Free12,Daily,Mandatory,Mandatory_E,Hide,AccountCode,CostCenter,OutofTotal,CollectIn,CollectInEx,Used,HideInRegister,CollectInWithReg,SortWithReg,TaxSheetCode,MonthlyAudit,OutOfJv,BelongTaxs,PaySlipBox,Factor,SystemEffect) VALUES(@BandCode, @Name, @Arabic_Name,@Taxable,@offset,@ServReturn,@Insurable,@DayRate,@TaxFree,@TaxFreePer,@Basic,@Free12,@Daily,@Mandatory,@Mandatory_E,@Hide,@AccountCode,@CostCenter,@OutofTotal,@CollectIn,@CollectInEx,@Used,@HideInRegister,@CollectInWithReg,@SortWithReg,@TaxSheetCode,@MonthlyAudit,@OutOfJv,@BelongTaxs,@PaySlipBox,@Factor,@SystemEffect)";
                            var executed = db.Execute(query, record);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with a label naming this method; nothing is rethrown, so
                // BasiData carries on with the next transfer.
                CreateErrorFileAndWritErro(ex, " In BasisTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Division rows keyed by DivisionCode, using the same read-then-upsert flow and single
        /// outer try as BasisTransfer.
        /// </summary>
        private void DivisionTransfer() //Transfer Basic Data
        {
            try
            {
                #region get Data From Source
                List<Basic_Data.Division> records;
                using (System.Data.IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    // Only the columns listed here are read from the source, and the UPDATE and
                    // INSERT below name exactly these columns. Any other property of Division is
                    // therefore neither filled nor written.
                    records = connection.Query<Basic_Data.Division>($"SELECT  DivisionCode ,Name  ,Arabic_Name,Closed,MandatoryLocation,ManagerCode,PersonalManagerCode,HRManagerCode,ChiefAccountantCode,FinancialControlerCode,GeneralManagerCode,GovernmentRelationsOfficer,DirectorOfHumanResourcesCode,FatherCode,AccountantCode,PayrollCode,AccountsPayable1Code,AccountsPayable2Code  from Divisions where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                #endregion
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var record in records)
                    {
                        // The existence check selects the Closed column, but only the row count
                        // decides between UPDATE and INSERT.
                        var recordCount = db.Query<int>("SELECT  closed from dbo.Divisions where DivisionCode=@divisionCode", new { divisionCode = record.DivisionCode }).Count();
                        if (recordCount > 0)
                        {
                            var sqlQuery = $"Update dbo.Divisions  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,MandatoryLocation=@MandatoryLocation ,ManagerCode=@ManagerCode, PersonalManagerCode=@PersonalManagerCode,HRManagerCode=@HRManagerCode,ChiefAccountantCode=@ChiefAccountantCode,FinancialControlerCode=@FinancialControlerCode,GeneralManagerCode=@GeneralManagerCode,GovernmentRelationsOfficer=@GovernmentRelationsOfficer ,DirectorOfHumanResourcesCode=@DirectorOfHumanResourcesCode ,FatherCode=@FatherCode,AccountantCode=@AccountantCode,PayrollCode=@PayrollCode,AccountsPayable1Code=@AccountsPayable1Code,AccountsPayable2Code=@AccountsPayable2Code where DivisionCode=@DivisionCode";
                            var executed = db.Execute(sqlQuery, record);
                        }
                        else
                        {
                            var query = $"INSERT INTO dbo.Divisions  (DivisionCode ,Name ,Arabic_Name,Closed,MandatoryLocation,ManagerCode,PersonalManagerCode,HRManagerCode,ChiefAccountantCode,FinancialControlerCode,GeneralManagerCode,GovernmentRelationsOfficer,DirectorOfHumanResourcesCode,FatherCode,AccountantCode,PayrollCode,AccountsPayable1Code,AccountsPayable2Code) VALUES(@DivisionCode, @Name, @Arabic_Name,@Closed,@MandatoryLocation,@ManagerCode,@PersonalManagerCode,@HRManagerCode,@ChiefAccountantCode,@FinancialControlerCode,@GeneralManagerCode,@GovernmentRelationsOfficer,@DirectorOfHumanResourcesCode,@FatherCode,@AccountantCode,@PayrollCode,@AccountsPayable1Code,@AccountsPayable2Code)";
                            var executed = db.Execute(query, record);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In DivisionTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Department rows keyed by DepartmentCode. Unlike Basis and Division, each row has its own
        /// try, so a failing row is logged under the DepartmentTransferList label and the loop
        /// moves on. The outer catch only sees failures outside the loop, such as the source read.
        /// </summary>
        private void DepartmentTransfer() //Transfer Basic Data
        {
            try
            {
                #region get Data From Source
                List<Basic_Data.Department> records;
                using (System.Data.IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    records = connection.Query<Basic_Data.Department>($"SELECT  DepartmentCode,DivisionCode ,Name  ,Arabic_Name,Closed,ManagerCode,TempSort   from Departments where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                #endregion
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var record in records)
                    {

                        try
                        {
                            var recordCount = db.Query<int>("SELECT Closed from dbo.Departments where DepartmentCode=@departmentCode", new { departmentCode = record.DepartmentCode }).Count();
                            if (recordCount > 0)
                            {
                                // DivisionCode is updated as well, so a department moved to
                                // another division in the source moves the same way in the
                                // destination.
                                var sqlQuery = $"Update dbo.Departments  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,DivisionCode=@DivisionCode,ManagerCode=@ManagerCode,TempSort=@TempSort  where DepartmentCode=@DepartmentCode";
                                var executed = db.Execute(sqlQuery, record);
                            }
                            else
                            {
                                // The column order differs from the UPDATE, which does no harm
                                // because Dapper matches parameters by name, not by position.
                                var query = $"INSERT INTO dbo.Departments  (DivisionCode ,Name ,Arabic_Name,Closed,DepartmentCode,ManagerCode,TempSort) VALUES(@DivisionCode, @Name, @Arabic_Name,@Closed,@DepartmentCode,@ManagerCode,@TempSort)";
                                var executed = db.Execute(query, record);
                            }
                        }
                        catch (Exception ex)
                        {
                            CreateErrorFileAndWritErro(ex, " In DepartmentTransferList on Time:  ");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In DepartmentTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Section rows keyed by SectionCode, with the same per-row try as DepartmentTransfer.
        /// </summary>
        private void SectionTransfer() //Transfer Basic Data
        {
            try
            {
                #region get Data From Source
                List<Section> records;
                using (System.Data.IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    // SELECT * pulls every source column; Dapper fills the Section properties
                    // whose names match and ignores the other columns. Only the columns named in
                    // the statements below are written.
                    records = connection.Query<Section>($"SELECT  *   from Sections where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                #endregion
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var record in records)
                    {
                        try
                        {
                            var recordCount = db.Query<int>("SELECT Closed from dbo.Sections where SectionCode=@SectionCode", new { SectionCode = record.SectionCode }).Count();
                            if (recordCount > 0)
                            {
                                // ManagerCode2, SectionGroupCode and CentralCode travel with each
                                // section, so source changes to them overwrite the destination
                                // values.
                                var sqlQuery = $"Update dbo.Sections  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,DepartmentCode=@DepartmentCode,ManagerCode=@ManagerCode ,ManagerCode2=@ManagerCode2 ,SectionGroupCode=@SectionGroupCode,CentralCode=@CentralCode where SectionCode=@SectionCode";
                                var executed = db.Execute(sqlQuery, record);
                            }
                            else
                            {
                                var query = $"INSERT INTO dbo.Sections  (SectionCode ,Name ,Arabic_Name,Closed,DepartmentCode,ManagerCode,ManagerCode2,SectionGroupCode,CentralCode) VALUES(@SectionCode, @Name, @Arabic_Name,@Closed,@DepartmentCode,@ManagerCode,@ManagerCode2,@SectionGroupCode,@CentralCode)";
                                var executed = db.Execute(query, record);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing section is logged and skipped; the sections after it are
                            // still processed.
                            CreateErrorFileAndWritErro(ex, " In SectionTransferList on Time:  ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In SectionTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Level rows keyed by LevelCode, using a single outer try as in BasisTransfer. On update,
        /// only Name and Arabic_Name are copied, whatever other columns SELECT * returned.
        /// </summary>
        private void LevelTransfer() //Levels
        {
            try
            {
                #region get Data From Source
                List<DAL.DestinationTransfer.Level> records;
                using (System.Data.IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    records = connection.Query<DAL.DestinationTransfer.Level>($"SELECT  *   from Levels where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                #endregion
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var record in records)
                    {
                        var recordCount = db.Query<int>("SELECT LevelCode from dbo.Levels where LevelCode=@LevelCode", new { LevelCode = record.LevelCode }).Count();
                        if (recordCount > 0)
                        {
                            var sqlQuery = $"Update dbo.Levels  set Name= @Name ,Arabic_Name=@Arabic_Name   where LevelCode=@LevelCode";
                            var executed = db.Execute(sqlQuery, record);
                        }
                        else
                        {
                            var query = $"INSERT INTO dbo.Levels  (LevelCode ,Name ,Arabic_Name) VALUES(@LevelCode, @Name, @Arabic_Name)";
                            var executed = db.Execute(query, record);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In LevelTransfer on Time:  ");
            }
        }

        /// <summary>
        /// Insurance type rows keyed by InsuranceCode. As in BasisTransfer, one outer try means a
        /// single bad row stops the rest of this table.
        /// </summary>
        private void InsuranceTypesTransfer()
        {
            try
            {
                #region get Data From Source
                List<InsuranceType> records;
                using (System.Data.IDbConnection connection = new SqlConnection(SourceConnection))
                {
                    records = connection.Query<InsuranceType>($"SELECT  *   from InsuranceTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
                }
                #endregion
                using (System.Data.IDbConnection db = new SqlConnection(DestinationConnection))
                {
                    foreach (var record in records)
                    {
                        // The anonymous parameter is named Code, while the UPDATE and INSERT below
                        // bind @InsuranceCode straight from the record; both carry the same value.
                        var recordCount = db.Query<int>("SELECT InsuranceCode from dbo.InsuranceTypes where InsuranceCode=@Code", new { Code = record.InsuranceCode }).Count();
                        if (recordCount > 0)
                        {
                            // Dapper fills each @name from the InsuranceType property of the same
                            // name. A column added to this statement therefore needs a property
                            // with a matching name, or SQL Server rejects the undeclared
                            // parameter.
                            var sqlQuery = $"Update dbo.InsuranceTypes  set Name=@Name,Arabic_Name=@Arabic_Name,BE=@BE,BC=@BC,BMAX=@BMAX,VE=@VE,VC=@VC,VMAX=@VMAX,BEOpen=@BEOpen,BCOpen=@BCOpen,BMAXOpen=@BMAXOpen,VEOpen=@VEOpen,VCOpen=@VCOpen,VMAXOpen=@VMAXOpen,PercentOfSC=@PercentOfSC,Area=@Area,Office=@Office,CompanyName=@CompanyName,HrManager=@HrManager,LowStatus=@LowStatus,BuildingNumber=@BuildingNumber,StreetName=@StreetName,Village=@Village,Section=@Section,City=@City,Insurnumber=@Insurnumber,MyDate=@MyDate,AsBe=@AsBe,Confess=@Confess,MinimumDaysToCalculateInCaseOfResignation=@MinimumDaysToCalculateInCaseOfResignation,MedicalBasicEmployee=@MedicalBasicEmployee,MedicalBasicCompany=@MedicalBasicCompany,MedicalVariableEmployee=@MedicalVariableEmployee,MedicalVariableCompany=@MedicalVariableCompany,PercentOfPool=@PercentOfPool,InsuranceForm=@InsuranceForm,MinimumBasic=@MinimumBasic,MinimumTotalInsurance=@MinimumTotalInsurance,MandatoryNationality=@MandatoryNationality,SupportEmployee=@SupportEmployee,SupportCompany=@SupportCompany,PensionEmployee=@PensionEmployee,PensionCompany=@PensionCompany,RiskEmployee=@RiskEmployee,RiskCompany=@RiskCompany   where InsuranceCode=@InsuranceCode";
                            var executed = db.Execute(sqlQuery, record);
                        }
                        else
                        {
                            var query = $"INSERT INTO dbo.InsuranceTypes  (InsuranceCode,Name,Arabic_Name,BE,BC,BMAX,VE,VC,VMAX,BEOpen,BCOpen,BMAXOpen,VEOpen,VCOpen,VMAXOpen,PercentOfSC,Area,Office,CompanyName,HrManager,LowStatus,BuildingNumber,StreetName,Village,Section,City,Insurnumber,MyDate,AsBe,Confess,MinimumDaysToCalculateInCaseOfResignation,MedicalBasicEmployee,MedicalBasicCompany,MedicalVariableEmployee,MedicalVariableCompany,PercentOfPool,InsuranceForm,MinimumBasic,MinimumTotalInsurance,MandatoryNationality,SupportEmployee,SupportCompany,PensionEmployee,PensionCompany,RiskEmployee,RiskCompany) VALUES(@InsuranceCode,@Name,@Arabic_Name,@BE,@BC,@BMAX,@VE,@VC,@VMAX,@BEOpen,@BCOpen,@BMAXOpen,@VEOpen,@VCOpen,@VMAXOpen,@PercentOfSC,@Area,@Office,@CompanyName,@HrManager,@LowStatus,@BuildingNumber,@StreetName,@Village,@Section,@City,@Insurnumber,@MyDate,@AsBe,@Confess,@MinimumDaysToCalculateInCaseOfResignation,@MedicalBasicEmployee,@MedicalBasicCompany,@MedicalVariableEmployee,@MedicalVariableCompany,@PercentOfPool,@InsuranceForm,@MinimumBasic,@MinimumTotalInsurance,@MandatoryNationality,@SupportEmployee,@SupportCompany,@PensionEmployee,@PensionCompany,@RiskEmployee,@RiskCompany)";
                            var executed = db.Execute(query, record);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Logged like the other transfers; BasiData goes on to its next step.
                CreateErrorFileAndWritErro(ex, " In InsuranceTypesTransfer on Time:  ");
            }
        }
        #endregion
    }
}
