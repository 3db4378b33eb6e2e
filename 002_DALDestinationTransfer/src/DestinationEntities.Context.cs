/*
 * Entity Framework DbContext for the destination database, built from a database-first model, that
 * exposes one DbSet per entity type. The parameterless constructor reads a named connection string
 * from configuration and keeps the default settings. The other constructor wraps a plain provider
 * connection string in an entity connection string and turns off lazy loading and automatic change
 * detection, so callers who use it must load related data and flag their changes themselves.
 */
namespace DAL.DestinationTransfer
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class DestinationEntities : DbContext
    {
        /// <summary>
        /// Looks up the entry named DestinationEntities in the application's configuration; lazy
        /// loading and change detection keep their defaults here.
        /// </summary>
        public DestinationEntities()
            : base("name=DestinationEntities")
        {
        }
        /// <summary>
        /// Wraps the given provider connection string in an entity connection string. The metadata
        /// part makes Entity Framework load the model from resources embedded in the
        /// DAL.DestinationTransfer assembly, and the provider is SqlClient. For example,
        /// Server=s;Database=d becomes ...provider connection string='Server=s;Database=d'.
        /// </summary>
        public DestinationEntities(string connectionString): base(string.Format("metadata=res://DAL.DestinationTransfer;provider=System.Data.SqlClient;provider connection string='{0}'", connectionString))
        {
            // With lazy loading off, navigation properties such as Department.Sections stay empty
            // unless they are loaded with Include or by explicit loading.
            this.Configuration.LazyLoadingEnabled = false;
            // With automatic detection off, edits to tracked entities are not seen until
            // ChangeTracker.DetectChanges runs or the entry state is set, so SaveChanges may skip
            // them.
            this.Configuration.AutoDetectChangesEnabled = false;
        }
        /// <summary>
        /// Throwing here means the model must come from the metadata in the connection string; if
        /// Entity Framework falls back to Code First model building, it raises
        /// UnintentionalCodeFirstException instead.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// LINQ queries use each set's property name, and these names follow no single pattern, for
        /// example Bases for Basis and MaritalStatus for MaritalStatu.
        /// </summary>
        public DbSet<Airline> Airlines { get; set; }
        public DbSet<AirlinesCompany> AirlinesCompanies { get; set; }
        public DbSet<AirTicketCondition> AirTicketConditions { get; set; }
        public DbSet<Bank> Banks { get; set; }
        public DbSet<Basis> Bases { get; set; }
        public DbSet<Closing> Closings { get; set; }
        public DbSet<ConfigParameter> ConfigParameters { get; set; }
        public DbSet<Contract> Contracts { get; set; }
        public DbSet<Currency> Currencies { get; set; }
        public DbSet<Department> Departments { get; set; }
        public DbSet<Division> Divisions { get; set; }
        public DbSet<EmployeeEducationData> EmployeeEducationDatas { get; set; }
        public DbSet<Employee> Employees { get; set; }
        public DbSet<EmployeesExtend> EmployeesExtends { get; set; }
        public DbSet<GeneralType> GeneralTypes { get; set; }
        public DbSet<InsuranceType> InsuranceTypes { get; set; }
        public DbSet<Insurer> Insurers { get; set; }
        public DbSet<LeaveTransaction> LeaveTransactions { get; set; }
        public DbSet<Level> Levels { get; set; }
        public DbSet<Location> Locations { get; set; }
        public DbSet<MaritalStatu> MaritalStatus { get; set; }
        public DbSet<Military> Militaries { get; set; }
        public DbSet<Nationality> Nationalities { get; set; }
        public DbSet<Position> Positions { get; set; }
        public DbSet<Salary_Details> Salary_Details { get; set; }
        public DbSet<SaveAirTicket> SaveAirTickets { get; set; }
        public DbSet<Section> Sections { get; set; }
        public DbSet<SocialInsurance> SocialInsurances { get; set; }
        public DbSet<TimePermissionsKind> TimePermissionsKinds { get; set; }
        public DbSet<TimePermissionsType> TimePermissionsTypes { get; set; }
        public DbSet<VacationDue> VacationDues { get; set; }
        public DbSet<VacationType> VacationTypes { get; set; }
        public DbSet<WF_PermissionRequest> WF_PermissionRequest { get; set; }
        public DbSet<Budget> Budget { get; set; }
        public DbSet<CurrenciesRates> CurrenciesRates { get; set; }
        public DbSet<WF_SalaryDetail> WF_SalaryDetail { get; set; }
        public DbSet<WF_CasualRequestSection> WF_CasualRequestSection { get; set; }
        public DbSet<WF_LoanRequest> WF_LoanRequest { get; set; }
        public DbSet<WF_FingerPrintRequest> WF_FingerPrintRequest { get; set; }
        public DbSet<WF_AirTicketRequest> WF_AirTicketRequest { get; set; }
        public DbSet<WF_ResignationRequest> WF_ResignationRequest { get; set; }
        public DbSet<Cities> Cities { get; set; }
        public DbSet<IDTypes> IDTypes { get; set; }
        public DbSet<ResignationReasons> ResignationReasons { get; set; }
        public DbSet<HRStatus> HRStatus { get; set; }
        public DbSet<VacationCalculationWays> VacationCalculationWays { get; set; }
        public DbSet<WF_NewHireRequestSignature> WF_NewHireRequestSignature { get; set; }
        public DbSet<WF_PromotionRequest> WF_PromotionRequest { get; set; }
        public DbSet<WF_PromotionRequestDetail> WF_PromotionRequestDetail { get; set; }
        public DbSet<WF_PenaltyRequest> WF_PenaltyRequest { get; set; }
        public DbSet<WF_OverTimeSymphonyRequest> WF_OverTimeSymphonyRequest { get; set; }
        public DbSet<Religion> Religion { get; set; }
        public DbSet<WF_CompensationAllowanceTypes> WF_CompensationAllowanceTypes { get; set; }
        public DbSet<WF_CompensationRequestFinalDayRestSignature> WF_CompensationRequestFinalDayRestSignature { get; set; }
        public DbSet<WF_CompensationRequestForADayOfRest> WF_CompensationRequestForADayOfRest { get; set; }
        public DbSet<WF_CompensationRequestForADayOfRestSignature> WF_CompensationRequestForADayOfRestSignature { get; set; }
        public DbSet<WF_OverTimeRequest> WF_OverTimeRequest { get; set; }
        public DbSet<WorkCube> WorkCube { get; set; }
        public DbSet<WF_VacationRequest> WF_VacationRequest { get; set; }
    }
}
