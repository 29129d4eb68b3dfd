/*
 * Repository for currency rows through the injected context cast to CommBusContext. It provides a
 * deferred projection, a list of active currencies, and single-row lookups by currency code or by
 * linked country id.
 */
using System.Linq;
using Unity;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.CommBus.DAL
{
    public class RefCurrRepository : BaseRepository<RefCurr>, IRefCurrRepository
    {
        private CommBusContext context;

        public RefCurrRepository([Dependency("CommBusContext")] IDbContext dbContext)
            :base(dbContext)
        {
            this.context = (CommBusContext)dbContext;
        }
    
        public System.Linq.IQueryable GetRefCurrList()
        {
            var items = context.RefCurrs
             .Select( refCurr => new { refCurr.RefCurrId, refCurr.CurrCode, refCurr.CurrName });            
            return items;

        }

        public System.Collections.Generic.IList<RefCurr> GetRefCurrAllList()
        {
            // Returns only rows whose IsActive is the string "1", unlike the other repositories'
            // AllList methods, which load every row.
            var items = context.RefCurrs.Where(x=> x.IsActive=="1").ToList();
            return items;        
        }

        public RefCurr GetRefCurrByCode(string refCurrCode)
        {
            // Null when no currency has the code.
            var item = context.RefCurrs.Where(w=>w.CurrCode == refCurrCode).FirstOrDefault();
            return item;
        }
        public RefCurr GetRefCurrByCountry(long CountryId)
        {
            // Several currencies can share a country id, and FirstOrDefault then returns an
            // unspecified one of them. If none match, the result is null.
            var item = context.RefCurrs.Where(w=>w.Ref_CountryId == CountryId).FirstOrDefault();
            return item;   
        }
    }
}
