using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DomainModel;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace Dalrilin.CommBus.KYC.DAL
{
    /// <summary>
    /// A second context on the same connection string; it has no CustDTTOT or CustLog sets.
    /// </summary>
    public class KYCContextMulti:ContextBase
    {
        #region constructors
        public KYCContextMulti()
            : base("KYCConnString")
        {
            // The initializer is registered for KYCContext, not for this class, so creating this
            // context runs no migration for its own model.
            System.Data.Entity.Database.SetInitializer<KYCContext>(new MigrateDatabaseToLatestVersion<KYCContext, KYCMigrateConfig>());
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Customer
        /// </summary>
        public DbSet<Cust> Custs { get; set; }
        /// <summary>
        /// Customer Employment Data
        /// </summary>
        public DbSet<CustEmp> CustEmps { get; set; }
        /// <summary>
        /// Customer Bank Account Data
        /// </summary>
        public DbSet<CustBankAcc> CustBankAccs { get; set; }
        /// <summary>
        /// Customer Financial Data
        /// </summary>
        public DbSet<CustFinData> CustFinDatas { get; set; }
        /// <summary>
        /// RefCustLevel Data
        /// </summary>
        public DbSet<RefCustLevel> RefCustLevel { get; set; }
        /// <summary>
        /// Customer Agent Data
        /// </summary>
        public DbSet<CustAgent> CustAgents { get; set; }
        /// <summary>
        /// Customer Agent Employee Data
        /// </summary>
        public DbSet<CustAgentEmployee> CustAgentEmps { get; set; }
        /// <summary>
        /// Customer Agent Bank Account Data
        /// </summary>
        public DbSet<CustAgentBankAcc> CustAgentBankAccs { get; set; }
        /// <summary>
        /// Customer View Log Data
        /// </summary>
        public DbSet<CustViewLog> CustViewLogs { get; set; }
        /// <summary>
        /// Customer Activity Log Data
        /// </summary>
        public DbSet<LogActivityUsers> LogActivityUserses { get; set; }
        #endregion properties

        #region methods
        /// <summary>
        /// Don't pluralize table names in DB.
        /// Remove code-first name consvention.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names stay singular, matching KYCContext; removing this would make the two
            // contexts map the same entities to different tables.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }
        #endregion methods
    }
}
