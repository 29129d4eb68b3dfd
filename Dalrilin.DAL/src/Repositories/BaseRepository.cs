/*
 * Generic Entity Framework repository over one entity set of an injected context. Reads build
 * queries or look up by key, while writes only stage changes in the context's tracker; nothing
 * reaches the database until Save calls SaveChanges. In the read methods, any caught exception is
 * unwrapped to its innermost cause. A SqlException found there is converted by
 * ExceptionHandling.HandleSQLException and thrown, and anything else is rethrown unchanged.
 * Dispose disposes the injected context itself, which ends it for anyone else holding it.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Exception;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.DAL.Repositories
{
    /// <summary>
    /// Common Base Repository
    /// </summary>
    /// <typeparam name="T">Class Type</typeparam>
    public class BaseRepository<T> : IRepository<T>, IDisposable where T : class
    {
        #region --> Private Fields <--

        private IDbContext context;
        private IDbSet<T> dbSet;

        #endregion

        #region --> Constructor <--

        // constructor
        public BaseRepository(IDbContext dbContext)
        {
            context = dbContext;

            // The set is fetched once here and used by every method, so it stays bound to this
            // context for the repository's lifetime.
            dbSet = context.Set<T>();
        }
        #endregion

        #region --> Implement interface methods <--

        /// <summary>
        /// Find by Id
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>A class</returns>
        public T FindById(long id)
        {
            try
            {
                // Find checks entities already tracked by the context before querying the
                // database, and returns null when no row has the id.
                return dbSet.Find(id);
            }
            catch (System.Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, which is
                // where a provider SqlException sits beneath Entity Framework's wrapping
                // exceptions.
                var baseException = ex.GetBaseException() as System.Data.SqlClient.SqlException;
                if (baseException != null)
                {
                    var handled = ExceptionHandling.HandleSQLException(baseException);
                    throw handled;
                }
                else throw;
            }
        }

        /// <summary>
        /// Find all
        /// </summary>
        /// <returns>A IQueryable of all items</returns>
        public IQueryable<T> FindAll(params Expression<Func<T, object>>[] includeProperties)
        {
            try
            {
                IQueryable<T> queryable = dbSet;
                if (includeProperties != null)
                {
                    // Each Include adds one eagerly loaded navigation path; an empty array returns
                    // the plain set.
                    foreach (var includeProperty in includeProperties)
                    {
                        queryable = queryable.Include(includeProperty);
                    }
                }
                // Nothing runs yet: the query executes when the caller enumerates it, after this
                // method has returned.
                return (queryable);
            }
            catch (System.Exception ex)
            {
                var baseException = ex.GetBaseException() as System.Data.SqlClient.SqlException;
                if (baseException != null)
                {
                    var handled = ExceptionHandling.HandleSQLException(baseException);
                    throw handled;
                }
                else throw;
            }
        }

        /// <summary>
        /// Find by condition
        /// </summary>
        /// <param name="whereCond">Lamda expression</param>
        /// <returns>A IQueryable of items match with conditions</returns>
        public IEnumerable<T> FindAll(Expression<Func<T, bool>> whereCond, params Expression<Func<T, object>>[] includeProperties)
        {
            try
            {
                IQueryable<T> queryable = dbSet;
                if (includeProperties != null)
                {
                    foreach (var includeProperty in includeProperties)
                    {
                        queryable = queryable.Include(includeProperty);
                    }
                }
                // Queryable.Where keeps the predicate as an expression, so it is translated to SQL
                // rather than applied in memory, even though the result is typed as IEnumerable.
                return queryable.Where(whereCond);
            }
            catch (System.Exception ex)
            {
                var baseException = ex.GetBaseException() as System.Data.SqlClient.SqlException;
                if (baseException != null)
                {
                    var handled = ExceptionHandling.HandleSQLException(baseException);
                    throw handled;
                }
                else throw;
            }
        }

        /// <summary>
        /// Create entity
        /// </summary>
        /// <param name="entity">Entity</param>
        public void Create(T entity)
        {
            dbSet.Add(entity);
        }

        /// <summary>
        /// Update entity
        /// </summary>
        /// <param name="entity">Entity</param>
        public void Update(T entity)
        {
            // Attaching and then marking the entity Modified makes SaveChanges write every mapped
            // column, not only the ones that changed.
            dbSet.Attach(entity);
            context.Entry(entity).State = System.Data.Entity.EntityState.Modified;
        }

        /// <summary>
        /// Delete entity
        /// </summary>
        /// <param name="entity">Entity</param>
        public void Delete(T entity)
        {
            // Remove only works on tracked entities, so a detached instance is attached first.
            if (context.Entry(entity).State == EntityState.Detached)
            {
                dbSet.Attach(entity);
            }
            dbSet.Remove(entity);
        }

        /// <summary>
        /// Delete By Id
        /// </summary>
        /// <param name="id">Id</param>
        public void Delete(long id)
        {
            // Loading through FindById yields a tracked instance, so Delete can pass it straight
            // to Remove.
            var entity = FindById(id);
            Delete(entity);
        }

        /// <summary>
        /// Release all resources used by context
        /// </summary>
        public void Dispose()
        {
            if (context != null)
            {
                context.Dispose();
            }
        }

        /// <summary>
        /// Save all pending changes
        /// </summary>
        public int Save()
        {
            // Writes all changes staged by Create, Update and Delete in one call and returns what
            // SaveChanges returns.
            return context.SaveChanges();
        }

        #endregion

    }
}
