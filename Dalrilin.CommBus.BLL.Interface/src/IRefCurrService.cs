/*
 * Service contract for currency reference data: paged and full listings, lookups by id and by
 * currency code, create, update and delete, and one currency found from a country id.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.BLL.Interface
{
    public interface IRefCurrService
    {
        PagerModel GetRefCurrList(PagerDataRequest request);

        IList<RefCurr> GetRefCurrAllList();

        RefCurr GetRefCurrById(long id);

        void CreateRefCurr(RefCurr refCurr);

        void UpdateRefCurr(RefCurr refCurr);

        void DeleteRefCurr(RefCurr refCurr);

        RefCurr GetRefCurrByCode(string refCurrCode);

        /// <summary>
        /// Returns a single RefCurr for a country id, not a list; the matching repository method is
        /// GetRefCurrByCountry.
        /// </summary>
        RefCurr GetRefCurrByCountryId(long id);
    }
}
