/*
 * Declares the service for HistCurrRateCustLevel history rows: paged and full lists, lookup by id,
 * create, update and delete, plus an overload taking CurrRateCustLevel rows.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface IHistCurrRateCustLevelService
    {
        PagerModel GetHistCurrRateCustLevelList(PagerDataRequest request);

        IList<HistCurrRateCustLevel> GetHistCurrRateCustLevelAllList();

        HistCurrRateCustLevel GetHistCurrRateCustLevelById(long id);

        void CreateHistCurrRateCustLevel(HistCurrRateCustLevel histCurrRateCustLevel);

        void UpdateHistCurrRateCustLevel(HistCurrRateCustLevel histCurrRateCustLevel);

        void DeleteHistCurrRateCustLevel(HistCurrRateCustLevel histCurrRateCustLevel);

        /// <summary>
        /// Takes live rows with the currency and base currency codes passed separately.
        /// </summary>
        void CreateHistCurrRateCustLevel(IList<CurrRateCustLevel> currRateCustLevelList, string currCode, string baseCurrCode);
    }
}
