/*
 * Data access for RefCountry on top of IRepository<RefCountry>, adding a non-generic IQueryable
 * listing, a full list, a lookup by code, an active-only list and a list for a given set of ids.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.DAL.Interface
{
    public interface IRefCountryRepository : IRepository<RefCountry>
    {
        IQueryable GetRefCountryList();

        IList<RefCountry> GetRefCountryAllList();

        RefCountry GetRefCountryByCode(string refCountryCode);

        IList<RefCountry> GetRefCountryAllListActive();

        IList<RefCountry> GetRefCountryAllListWithRange(List<long> CountriyIds);
    }
}
