/*
 * Repository for city reference rows, reached through the injected context cast to CommBusContext.
 * Lookups filter by code, by owning country id, by a set of country ids, or by IsActive equal to
 * 1. Most methods execute at once and return lists, while GetRefCityList returns a deferred
 * anonymous projection.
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
    public class RefCityRepository : BaseRepository<RefCity>, IRefCityRepository
    {
        private CommBusContext context;

        public RefCityRepository([Dependency("CommBusContext")] IDbContext dbContext)
            :base(dbContext)
        {
            this.context = (CommBusContext)dbContext;
        }
    
        public System.Linq.IQueryable GetRefCityList()
        {
            var items = context.RefCities
                .Select( refCity => new { refCity.RefCityId, refCity.CityCode, refCity.CityName });                       
            return items;

        }

        public System.Collections.Generic.IList<RefCity> GetRefCityAllList()
        {            
            var items = context.RefCities.ToList();
            return items;
        }

        public RefCity GetRefCityByCode(string refCityCode)
        {
            // Returns null when no city has the code. If several share it, which one comes back is
            // unspecified, since there is no ordering.
            var item = context.RefCities.Where(w=>w.CityCode == refCityCode).FirstOrDefault();
            return item;
        }

        public IList<RefCity> GetRefCityListByCountryId(long refCountryId)
        {
            List<RefCity> refCityList = context.RefCities.Where(x => x.RefCountryId == refCountryId).ToList();
            return refCityList;
        }
        public IList<RefCity> GetRefCityListActiveByCountryId(long refCountryId)
        {
            // IsActive is compared numerically here, whereas RefCurr compares it with the string
            // "1".
            List<RefCity> refCityList = context.RefCities.Where(x => x.IsActive == 1 && x.RefCountryId == refCountryId).ToList();
            return refCityList;
        }

        public IList<RefCity> GetRefCityAllListActive()
        {
            // Inactive cities are excluded; GetRefCityAllList returns them as well.
            var items = context.RefCities.Where(x => x.IsActive == 1).ToList();
            return items;
        }

        public System.Collections.Generic.IList<RefCity> GetRefCityAllListWithRange(List<long> CountriyIds)
        {            
            // Contains on the list becomes a SQL IN over the ids. An empty list yields an empty
            // result, and duplicate ids add no extra rows.
            List<RefCity> items = context.RefCities.Where(x => CountriyIds.Contains(x.RefCountryId)).ToList();
            return items;
        }
    }
}
