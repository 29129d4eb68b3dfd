/*
 * Entity Framework context over the CommBus reference tables, opened through the connection string
 * named CommBusConnString. Constructing one registers an initializer that upgrades the database to
 * the latest schema via CommBusMigrateConfig.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL;


namespace Dalrilin.CommBus.DAL
{
    public class CommBusContext : ContextBase
    {
        public CommBusContext() : base("CommBusConnString")
        {
            Database.SetInitializer<CommBusContext>(new MigrateDatabaseToLatestVersion<CommBusContext, CommBusMigrateConfig>());

        }
        public DbSet<RefCurr> RefCurrs{get; set;}
        public DbSet<RefBank> RefBanks{get; set;}
        public DbSet<RefCountry> RefCountries{get; set;}
        public DbSet<RefCity> RefCities{get; set;}
        public DbSet<RefIdType> RefIdTypes{get; set;}
        public DbSet<RefBusinessType> RefBusinessTypes{get; set;}

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Keeps table names singular, so the RefCity set maps to a RefCity table rather than
            // RefCities.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }        
    }
}
