/*
 * Repository for business type reference rows, built by Unity with the context named
 * CommBusContext and cast to reach RefBusinessTypes. One method returns a deferred projection and
 * the other loads all rows into a list.
 */
using System.Linq;
using Unity;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.CommBus.DAL
{
    public class RefBusinessTypeRepository : BaseRepository<RefBusinessType>, IRefBusinessTypeRepository
    {
        private CommBusContext context;

        public RefBusinessTypeRepository([Dependency("CommBusContext")]IDbContext dbContext):base(dbContext)
        {
            // The cast fails with InvalidCastException for any other IDbContext type.
            this.context = (CommBusContext)dbContext;
        }

        public System.Linq.IQueryable GetRefBusinessTypeList()
        {
            // Projects only Desc, so callers get no key per row. The query runs only when
            // enumerated.
            var items = context.RefBusinessTypes
                .Select( refBusinessType => new { refBusinessType.Desc });                       
            return items;

        }

        public System.Collections.Generic.IList<RefBusinessType> GetRefBusinessTypeAllList()
        {            
            var items = context.RefBusinessTypes.ToList();
            return items;
        }
    }
}
