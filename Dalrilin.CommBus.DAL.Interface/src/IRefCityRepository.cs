/*
 * Data access for RefCity on top of IRepository<RefCity>: a non-generic IQueryable listing, a full
 * list and a lookup by code. It also has lists for one country, for active cities only and for a
 * set of countries.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.DAL.Interface
{
    public interface IRefCityRepository : IRepository<RefCity>
    {
        IQueryable GetRefCityList();

        IList<RefCity> GetRefCityAllList();

        RefCity GetRefCityByCode(string refCityCode);

        IList<RefCity> GetRefCityListByCountryId(long refCountryId);

        /// <summary>
        /// The per-country list limited to active cities; the city service declares only the
        /// per-country list without this filter.
        /// </summary>
        IList<RefCity> GetRefCityListActiveByCountryId(long refCountryId);

        IList<RefCity> GetRefCityAllListActive();

        IList<RefCity> GetRefCityAllListWithRange(List<long> CountriyIds);
    }
}
