using System;
using System.Data.Entity;
using Dalrilin.DomainModel;

namespace Dalrilin.DAL
{
    /// <summary>
    /// Base of every context of the product: an EF DbContext on a named connection string that
    /// repositories use through IDbContext.
    /// </summary>
    public class ContextBase : DbContext, IDbContext
    {
        public ContextBase(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        IDbSet<TEntity> IDbContext.Set<TEntity>()
        {
            return Set<TEntity>();
        }

        /// <summary>
        /// Stamps DtmCrt of each added row and DtmUpd of each added or modified row where the
        /// caller left it unset, then saves.
        /// </summary>
        public override int SaveChanges()
        {
            var now = DateTime.Now;
            foreach (var entry in ChangeTracker.Entries<BaseEntity>())
            {
                if (entry.State == EntityState.Added && entry.Entity.DtmCrt == default(DateTime))
                    entry.Entity.DtmCrt = now;
                if ((entry.State == EntityState.Added || entry.State == EntityState.Modified) && entry.Entity.DtmUpd == default(DateTime))
                    entry.Entity.DtmUpd = now;
            }
            return base.SaveChanges();
        }
    }
}
