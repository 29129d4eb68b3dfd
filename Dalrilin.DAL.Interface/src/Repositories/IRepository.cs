/*
 * Generic data access over one entity type. It offers lookup by numeric id, queries with eagerly
 * loaded navigation properties, create, update and delete, and Save, which returns an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.DAL.Interface.Repositories
{
    /// <summary>
    /// Common repository over one entity type; BaseRepository implements it.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        T FindById(long id);

        /// <summary>
        /// includeProperties lists the navigation properties to load with each row, for example x
        /// =&gt; x.RefRole.
        /// </summary>
        IQueryable<T> FindAll(params Expression<Func<T, object>>[] includeProperties);

        IEnumerable<T> FindAll(Expression<Func<T, bool>> whereCond, params Expression<Func<T, object>>[] includeProperties);

        void Create(T entity);

        void Update(T entity);

        void Delete(T entity);

        void Delete(long id);

        int Save();
    }
}
