using System.Data.Entity;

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
    }
}
