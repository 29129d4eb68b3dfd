/*
 * Data access for RefCurr on top of IRepository<RefCurr>: a non-generic IQueryable listing, a full
 * list, and single-row lookups by currency code and by country id.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.DAL.Interface
{
    public interface IRefCurrRepository : IRepository<RefCurr>
    {
        IQueryable GetRefCurrList();

        IList<RefCurr> GetRefCurrAllList();

        RefCurr GetRefCurrByCode(string refCurrCode);

        /// <summary>
        /// Returns one RefCurr, so callers get a single currency for a country.
        /// </summary>
        RefCurr GetRefCurrByCountry(long CountryId);
    }
}
