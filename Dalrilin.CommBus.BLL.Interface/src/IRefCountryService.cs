/*
 * Service contract for country reference data: paged and full listings, lookups by id and by
 * country code, and create, update and delete. It also gives an active-only list and a list for a
 * given set of country ids.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.BLL.Interface
{
    public interface IRefCountryService
    {
        PagerModel GetRefCountryList(PagerDataRequest request);

        IList<RefCountry> GetRefCountryAllList();

        RefCountry GetRefCountryById(long id);

        void CreateRefCountry(RefCountry refCountry);

        void UpdateRefCountry(RefCountry refCountry);

        void DeleteRefCountry(RefCountry refCountry);

        RefCountry GetRefCountryByCode(string refCountryCode);

        /// <summary>
        /// Matches IRefCountryRepository.GetRefCountryAllListWithRange, which takes the same
        /// List&lt;long&gt; of ids.
        /// </summary>
        IList<RefCountry> GetRefCountryAllListWithRange(List<long> _CountriyIds);

        IList<RefCountry> GetRefCountryAllListActive();
    }
}
