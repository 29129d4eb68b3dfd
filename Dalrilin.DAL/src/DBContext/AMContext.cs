/*
 * Entity Framework 6 context that exposes one DbSet per stored entity, grouped into organization,
 * user management, application management, general and task sets. The constructor registers a
 * migrations-based initializer before any query runs, so the schema is brought up to date on first
 * use. OnModelCreating then overrides the default conventions: it turns off plural table names and
 * spells out the join tables, self-references and optional links that the conventions would
 * otherwise name or infer differently.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.SqlServer;
using System.Web;

using StrDomModel = Dalrilin.DomainModel;

namespace Dalrilin.DAL.DBContext
{
    public class AMContext : ContextBase
    {
        public AMContext()
            : base("AMConnString")
        {
            // SetInitializer is static and applies to every AMContext instance, so calling it in
            // each constructor only re-registers the same strategy. MigrateDatabaseToLatestVersion
            // applies any pending migrations described by AMMigrateConfig when the database is
            // first initialized in the process.
            Database.SetInitializer<AMContext>(new MigrateDatabaseToLatestVersion<AMContext, AMMigrateConfig>());
        }

        #region 01 ORGANIZATION

        public DbSet<StrDomModel.Organization.Company> Companies { get; set; }
        public DbSet<StrDomModel.Organization.RefOrg> RefOrgs { get; set; }
        public DbSet<StrDomModel.Organization.RefOffice> RefOffices { get; set; }
        public DbSet<StrDomModel.Organization.OfficeBankAcc> OfficeBankAccs { get; set; }
        public DbSet<StrDomModel.Organization.RefJobTitle> RefJobTitles { get; set; }

        #endregion 01 ORGANIZATION

        #region 02 USER MANAGEMENT

        public DbSet<StrDomModel.User_Management.RefUser> RefUsers { get; set; }
        public DbSet<StrDomModel.User_Management.RefEmp> RefEmps { get; set; }
        public DbSet<StrDomModel.User_Management.RefRole> RefRoles { get; set; }

        #endregion 02 USER MANAGEMENT

        #region 03 APP MANAGEMENT

        public DbSet<StrDomModel.Application_Management.RefForm> RefForms { get; set; }
        public DbSet<StrDomModel.Application_Management.RefFolder> RefFolders { get; set; }
        public DbSet<StrDomModel.Application_Management.AuthForm> AuthForms { get; set; }
        public DbSet<StrDomModel.Application_Management.RefFormFeature> RefFormFeatures { get; set; }
        public DbSet<StrDomModel.Application_Management.AuthFormFeature> AuthFormFeatures { get; set; }

        #endregion 03 APP MANAGEMENT

        #region 04 GENERAL

        public DbSet<StrDomModel.Organization.RefTransType> RefTransTypes { get; set; }
        public DbSet<StrDomModel.General.GeneralSetting> GeneralSettings { get; set; }
        
        public DbSet<StrDomModel.General.RefMaster> RefMasters { get; set; }
        public DbSet<StrDomModel.General.RefMasterType> RefMasterTypes { get; set; }
        public DbSet<StrDomModel.General.UserSessionLog> UserSessionLogs { get; set; }
        public DbSet<StrDomModel.General.UserActivityLog> UserActivityLogs { get; set; }
        public DbSet<StrDomModel.General.MasterSequence> MasterSequences { get; set; }
        public DbSet<StrDomModel.General.OfficeHourSetting> OfficeHourSettings { get; set; }
        public DbSet<StrDomModel.General.LOV> LOVs { get; set; }
        public DbSet<StrDomModel.General.LOVItem> LOVItems { get; set; }
        public DbSet<StrDomModel.General.ReportingIssue> ReportingIssues { get; set; }
        public DbSet<StrDomModel.General.ReportingIssueDetail> ReportingIssueDetail { get; set; }
        
        #endregion 04 GENERAL

        #region 05 TASK

        public DbSet<StrDomModel.Task_Management.OTask> OTasks { get; set; }
        public DbSet<StrDomModel.Task_Management.Hist_Task> HistTasks { get; set; }

        #endregion 05 TASK

        /// <summary>
        /// Runs once per context type when the model is first built, not once per instance.
        /// Changing a mapping here changes the schema, so the migrations must match it.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, tables take plural names, for example RefUsers instead of RefUser.
            // Removing the convention keeps table names equal to the class names unless an entity
            // maps its own name.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            #region 02 USER MANAGEMENT

            // Users and roles are many-to-many through USER_ROLE, which holds REF_USER_ID and
            // REF_ROLE_ID. Adding a role to RefUser.RefRoles writes a row there, and neither
            // entity carries a foreign-key column of its own.
            modelBuilder.Entity<StrDomModel.User_Management.RefUser>()
                .HasMany(r => r.RefRoles)
                .WithMany(i => i.RefUsers)
                .Map(t => t.MapLeftKey("REF_USER_ID")
                    .MapRightKey("REF_ROLE_ID")
                    .ToTable("USER_ROLE"));

            // Employees and offices are many-to-many through REF_EMP_LOC, with REF_EMP_ID on the
            // employee side and REF_OFFICE_ID on the office side.
            modelBuilder.Entity<StrDomModel.User_Management.RefEmp>()
                .HasMany(r => r.RefOffices)
                .WithMany(i => i.RefEmps)
                .Map(t => t.MapLeftKey("REF_EMP_ID")
                    .MapRightKey("REF_OFFICE_ID")
                    .ToTable("REF_EMP_LOC"));

            #endregion 02 USER MANAGEMENT

            #region 03 APP MANAGEMENT

            // A folder may point to a parent folder through ParentId. A folder with no parent is a
            // root, and WithMany() leaves the parent without a collection of its children.
            modelBuilder.Entity<StrDomModel.Application_Management.RefFolder>()
               .HasOptional(o => o.ParentFolder)
               .WithMany()
               .HasForeignKey(f => f.ParentId);

            #endregion 03 APP MANAGEMENT

            #region 01 ORGANIZATION

            // Organizations nest in the same way as folders: ParentId links to an optional parent
            // RefOrg, and there is no child collection.
            modelBuilder.Entity<StrDomModel.Organization.RefOrg>()
               .HasOptional(o => o.ParentOrg)
               .WithMany()
               .HasForeignKey(f => f.ParentId);

            #endregion 01 ORGANIZATION

            #region 03 APP MANAGEMENT

            // An AuthForm may exist without a RefForm, and RefForm.AuthForms is the inverse
            // collection filled from RefFormId.
            modelBuilder.Entity<StrDomModel.Application_Management.AuthForm>()
               .HasOptional(o => o.RefForm)
               .WithMany(s => s.AuthForms)
               .HasForeignKey(f => f.RefFormId);

            // Same optional pattern one level down: a feature authorization may refer to an
            // AuthForm through AuthFormId and then appears in that form's AuthFormFeatures.
            modelBuilder.Entity<StrDomModel.Application_Management.AuthFormFeature>()
               .HasOptional(o => o.AuthForm)
               .WithMany(s => s.AuthFormFeatures)
               .HasForeignKey(f => f.AuthFormId);

            #endregion 03 APP MANAGEMENT
        }
    }
}
