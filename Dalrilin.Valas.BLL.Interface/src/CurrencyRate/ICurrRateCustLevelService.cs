/*
 * Declares the service for CurrRateCustLevel rows: paged and full lists, lookup by id, create,
 * update and delete, and lookups by customer level, base currency and currency ids.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface ICurrRateCustLevelService
    {
        PagerModel GetCurrRateCustLevelList(PagerDataRequest request);

        IList<CurrRateCustLevel> GetCurrRateCustLevelAllList();

        CurrRateCustLevel GetCurrRateCustLevelById(long id);

        void CreateCurrRateCustLevel(CurrRateCustLevel currRateCustLevel);

        void UpdateCurrRateCustLevel(CurrRateCustLevel currRateCustLevel);

        void DeleteCurrRateCustLevel(CurrRateCustLevel currRateCustLevel);

        /// <summary>
        /// Looks up one row by three ids: customer level, base currency and currency.
        /// </summary>
        CurrRateCustLevel FindByCode(long RefCustLevelId, long BaseCurrCodeId, long CurrCodeId);

        IList<CurrRateCustLevel> GetCurrRateCustLevelAllListByBaseCurrNCSLvlId(long currid, long cslvlid);

        /// <summary>
        /// The list form takes many currency ids with one base currency and one customer level.
        /// </summary>
        List<CurrRateCustLevel> GetLvlCustRateByListCurr(List<long> currid, long basecurrid, long cslvlid);
    }
}
