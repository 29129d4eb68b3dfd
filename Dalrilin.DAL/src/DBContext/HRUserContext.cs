/*
 * Entity Framework context that passes the connection name HRUserConnString to ContextBase and
 * exposes RefUser rows through one set, with the pluralizing convention removed so entity types
 * map to singular table names.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DAL.DBContext
{
    public class HRUserContext : ContextBase
    {
        public HRUserContext()
            : base("HRUserConnString")
        {
        }

        public DbSet<RefUser> RefUsers { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
    }

}
