/*
 * Service contract for city reference data. Besides the paged, full and by-id reads, it adds a
 * lookup by city code, a list for one country, an active-only list and a list over several
 * countries.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.BLL.Interface
{
    public interface IRefCityService
    {
        PagerModel GetRefCityList(PagerDataRequest request);

        IList<RefCity> GetRefCityAllList();

        RefCity GetRefCityById(long id);

        IList<RefCity> GetRefCityListByCountryId(long refCountryId);

        void CreateRefCity(RefCity refCity);

        void UpdateRefCity(RefCity refCity);

        void DeleteRefCity(RefCity refCity);

        RefCity GetRefCityByCode(string refCityCode);

        IList<RefCity> GetRefCityAllListActive();

        /// <summary>
        /// The country ids come as a List&lt;long&gt;, the same shape the repository's
        /// GetRefCityAllListWithRange takes.
        /// </summary>
        IList<RefCity> GetRefCityAllListWithRange(List<long> _CountriyIds);
    }
}
