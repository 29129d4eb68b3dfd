/*
 * Defines the Entity Framework 6 code-first model for the ACCMT database, passing the name ACCMTDB
 * to ContextBase. It exposes the entity sets, sets up the required one-to-many links and fixes
 * decimal column sizes. The constructor registers an initializer that, on first use, migrates the
 * schema to the current model through ACCMTMigrateConfig.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Dalrilin.CommBus.ACCMT.DAL
{
    public class ACCMTContext : ContextBase
    {
        public ACCMTContext() : base("ACCMTDB")
        {
            // The initializer is registered for the context type as a whole, so it applies to
            // every ACCMTContext instance, not just this one.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<ACCMTContext, ACCMTMigrateConfig>());
        }

        public DbSet<Master_Account> Accounts { get; set; }
        public DbSet<Account_Type> Account_Types { get; set; }
        public DbSet<SubAccount_Type> SubAccount_Types { get; set; }
        public DbSet<Counter_Part> CounterParts { get; set; }
        public DbSet<Counter_Part_Type> CounterPartTypes { get; set; }
        public DbSet<Account_Transaction> Account_Transactions { get; set; }
        public DbSet<CIF_Register> CIF_Registers { get; set; }
        public DbSet<Book_AccTrans_No> Book_AccTransNo { get; set; }
        public DbSet<EOD_RekapValas> EODRekapValas { get; set; }
        public DbSet<OfficeBankNoteStock_Init> InitBNStockOffice { get; set; }
        public DbSet<OfficeAsset_Init> InitAssetOffice { get; set; }
        public DbSet<StockSheetNotes> NotesStockSheet { get; set; }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this convention, tables take the class names as they are (Master_Account
            // rather than Master_Accounts).
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Entity<Counter_Part>().HasRequired(p => p.CounterPart_Type);
            modelBuilder.Entity<Counter_Part>().HasRequired(p => p.CounterPart_Type).WithMany(b => b.CounterParts);
            // The earlier two statements describe the same link, and this full chain sets it: a
            // required CounterPart_Type with the inverse collection CounterParts and the
            // non-nullable key Counter_Part_TypeId. EF6 by convention also deletes dependents in
            // cascade on required links.
            modelBuilder.Entity<Counter_Part>().HasRequired(p => p.CounterPart_Type).WithMany(b => b.CounterParts).HasForeignKey(p => p.Counter_Part_TypeId);

            modelBuilder.Entity<SubAccount_Type>().HasRequired(p => p.Master_Account);
            modelBuilder.Entity<SubAccount_Type>().HasRequired(p => p.Master_Account).WithMany(b => b.SubAccountTypes);
            // Each SubAccount_Type must belong to one Master_Account, joined through
            // Master_Account_Id.
            modelBuilder.Entity<SubAccount_Type>().HasRequired(p => p.Master_Account).WithMany(b => b.SubAccountTypes).HasForeignKey(p => p.Master_Account_Id);
            modelBuilder.Entity<CIF_Register>().HasRequired(p => p.CounterPart);
            modelBuilder.Entity<CIF_Register>().HasRequired(p => p.CounterPart).WithMany(b => b.CIF_Registers);
            // Each CIF_Register must point to a Counter_Part through Counter_Part_Id.
            modelBuilder.Entity<CIF_Register>().HasRequired(p => p.CounterPart).WithMany(b => b.CIF_Registers).HasForeignKey(p => p.Counter_Part_Id);

            // Precision 17 with scale 4 leaves 13 integer digits, so the largest value is
            // 9999999999999.9999.
            modelBuilder.Entity<Master_Account>().Property(f => f.System_Balance).HasPrecision(17, 4);
            // Precision 38 leaves 34 integer digits for mutation amounts.
            modelBuilder.Entity<Account_Transaction>().Property(f => f.Mutation_Account).HasPrecision(38, 4);
            modelBuilder.Entity<SubAccount_Type>().Property(f => f.Balance).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.CASH).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.REKAP).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.LAST_REKAP).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.OTW_STOCKHO).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.OTW_STOCK).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.HUTANG_PIUTANG_EKS).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.HUTANG_HO).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.RANGER_BALANCE).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.AGENT_BALANCE).HasPrecision(17, 4);
            modelBuilder.Entity<EOD_RekapValas>().Property(f => f.TT_BALANCE).HasPrecision(17, 4);

            modelBuilder.Entity<OfficeBankNoteStock_Init>().Property(f => f.Balance).HasPrecision(17, 4);

            modelBuilder.Entity<OfficeAsset_Init>().Property(f => f.Qty).HasPrecision(17, 2);
            // Scale 17 keeps very fine exchange rates, leaving 19 integer digits.
            modelBuilder.Entity<OfficeAsset_Init>().Property(f => f.Rate_US).HasPrecision(36, 17);
            modelBuilder.Entity<OfficeAsset_Init>().Property(f => f.Total_US).HasPrecision(36, 4);
        }
    }

    public class ACCMTMigrateConfig : DbMigrationsConfiguration<ACCMTContext>
    {
        public ACCMTMigrateConfig()
        {
            // Model changes are applied without explicit migration classes.
            AutomaticMigrationsEnabled = true;
            // Lets a migration drop columns or tables, and their data, instead of failing.
            AutomaticMigrationDataLossAllowed = true;
        }

        /// <summary>
        /// Runs after migrating to the latest version and inserts no rows.
        /// </summary>
        protected override void Seed(ACCMTContext context)
        {
        }
    }
}
