/*
 * Repository for country reference rows, using the injected context cast to CommBusContext. It
 * offers a deferred projection of id, code and name, plus immediate lists of all rows, active
 * rows, or rows whose ids are in a given list, and a lookup by code.
 */
using System.Linq;
using Unity;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;

namespace Dalrilin.CommBus.DAL
{
    public class RefCountryRepository : BaseRepository<RefCountry>, IRefCountryRepository
    {
        private CommBusContext context;

        public RefCountryRepository([Dependency("CommBusContext")] IDbContext dbContext)
            :base(dbContext)
        {
            this.context = (CommBusContext)dbContext;
        }
    
        public System.Linq.IQueryable GetRefCountryList()
        {
            var items = context.RefCountries
                .Select( refCountry => new { refCountry.RefCountryId, refCountry.CountryCode, refCountry.CountryName });                       
            return items;

        }

        public System.Collections.Generic.IList<RefCountry> GetRefCountryAllList()
        {            
            var items = context.RefCountries.ToList();
            return items;
        }

        public RefCountry GetRefCountryByCode(string refCountryCode)
        {
            // Null when the code is absent; with duplicate codes, the row returned is unspecified
            // because there is no ordering.
            var item = context.RefCountries.Where(w=>w.CountryCode == refCountryCode).FirstOrDefault();
            return item;
        }
        public IList<RefCountry> GetRefCountryAllListActive()
        {
            // Active means IsActive equals the number 1; any other value is excluded.
            var items = context.RefCountries.Where(x => x.IsActive == 1).ToList();
            return items;
        }

        public System.Collections.Generic.IList<RefCountry> GetRefCountryAllListWithRange(List<long> CountriyIds)
        {            
            // Translated into SQL IN. For example, ids 1 and 2 return at most those two countries,
            // and an empty list returns none.
            List<RefCountry> items = context.RefCountries.Where(x => CountriyIds.Contains(x.RefCountryId)).ToList();
            return items;
        }
    }
}
