/*
 * Entity Framework context over the source database, exposing a DbSet per mapped table, from
 * lookups such as airlines, currencies and locations to employees, periods, salary details and
 * request tables.
 */
namespace DAL.TransferData
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class SourceEntities : DbContext
    {
        /// <summary>
        /// Uses the SourceEntities entry in application configuration and keeps the default lazy
        /// loading and change detection.
        /// </summary>
        public SourceEntities()
            : base("name=SourceEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops code-first model building, so the mapping comes from the
            // metadata named in the connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Airlines> Airlines { get; set; }
        public DbSet<AirlinesCompany> AirlinesCompany { get; set; }
        public DbSet<AirTicketCondition> AirTicketCondition { get; set; }
        public DbSet<Basis> Basis { get; set; }
        public DbSet<Closing> Closing { get; set; }
        public DbSet<Currencies> Currencies { get; set; }
        public DbSet<Departments> Departments { get; set; }
        public DbSet<Divisions> Divisions { get; set; }
        public DbSet<Insurer> Insurer { get; set; }
        public DbSet<Levels> Levels { get; set; }
        public DbSet<Location> Location { get; set; }
        public DbSet<Military> Military { get; set; }
        public DbSet<Nationality> Nationality { get; set; }
        public DbSet<SaveAirTicket> SaveAirTicket { get; set; }
        public DbSet<Sections> Sections { get; set; }
        public DbSet<VacationDue> VacationDue { get; set; }
        public DbSet<VacationRequest> VacationRequest { get; set; }
        public DbSet<VacationType> VacationType { get; set; }
        public DbSet<OverTimeRequests> OverTimeRequests { get; set; }
        public DbSet<ResignationRequestsSignatures> ResignationRequestsSignatures { get; set; }
        public DbSet<PenaltiesRequests> PenaltiesRequests { get; set; }
        public DbSet<Salary_Details> Salary_Details { get; set; }
        public DbSet<TimeAttend143605> TimeAttend201601 { get; set; }
        public DbSet<EmployeesExtend> EmployeesExtend { get; set; }
        public DbSet<Employees> Employees { get; set; }
        public DbSet<Periods> Periods { get; set; }
        public DbSet<TimeCheckInOutPureData> TimeCheckInOutPureData { get; set; }
        public DbSet<VacationsRequestsSignatures> VacationsRequestsSignatures { get; set; }
        public DbSet<LoansRequests> LoansRequests { get; set; }

        /// <summary>
        /// Embeds the caller's SQL Server connection string in an entity connection string whose
        /// metadata is loaded from DAL.TransferData resources.
        /// </summary>
        public SourceEntities(string connectionString)
            : base(string.Format("metadata=res://DAL.TransferData;provider=System.Data.SqlClient;provider connection string='{0}'", connectionString))
        {
            // Related rows are not loaded on navigation access, so they must be queried or
            // included explicitly.
            Configuration.LazyLoadingEnabled = false;
            // Edits to tracked entities are then missed by SaveChanges unless DetectChanges is
            // called or the entry state is set.
            Configuration.AutoDetectChangesEnabled = false;
        }
    }
}
