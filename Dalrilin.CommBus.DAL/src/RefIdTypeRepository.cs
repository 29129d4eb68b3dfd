/*
 * Reads reference ID types from the CommBus context, either as a deferred query projecting only
 * code and description, or as a list of whole entities.
 */
using Unity;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Repositories;
using System.Data.Entity;
using System.Linq.Expressions;
using Dalrilin.DAL.Interface;


namespace Dalrilin.CommBus.DAL
{
    public class RefIdTypeRepository : BaseRepository<RefIdType>, IRefIdTypeRepository
    {
        private CommBusContext context;
        public RefIdTypeRepository([Dependency("CommBusContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is not a
            // CommBusContext.
            context = (CommBusContext)dbContext;
        }

        public IQueryable GetRefIdTypeList()
        {
            // Nothing runs until the caller enumerates this query, and its anonymous element type
            // leaves callers only the non-generic IQueryable.
            IQueryable RefList = from refIdType in context.RefIdTypes
                                 select new {  refIdType.IdTypeCode, refIdType.Desc };

            return RefList;
        }
        public IList<RefIdType> GetRefIdTypeAllList()
        {
            // ToList runs the query at once and loads every row.
            List<RefIdType> TempletList = context.RefIdTypes.ToList();
           

            return TempletList;
        }
    }
}
