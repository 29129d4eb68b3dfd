using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Dalrilin.DAL
{
    /// <summary>
    /// What repositories and units of work need of a data context.
    /// </summary>
    public interface IDbContext : IDisposable
    {
        IDbSet<TEntity> Set<TEntity>() where TEntity : class;

        DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;

        int SaveChanges();
    }
}
