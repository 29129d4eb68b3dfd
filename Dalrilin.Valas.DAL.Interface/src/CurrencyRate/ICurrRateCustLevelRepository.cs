/*
 * Declares data access for CurrRateCustLevel records on top of IRepository. It adds full listings
 * and filters by currency id, base currency id and customer level id.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ICurrRateCustLevelRepository : IRepository<CurrRateCustLevel>
    {
        IQueryable GetCurrRateCustLevelList();
        IList<CurrRateCustLevel> GetCurrRateCustLevelAllList();
        IList<CurrRateCustLevel> GetCurrRateCustLevelAllListByBaseCurrNCSLvlId(long currid, long cslvlid);
        /// <summary>
        /// Takes a list of currency ids, so several currencies can be fetched for one base currency
        /// and level in one call.
        /// </summary>
        List<CurrRateCustLevel> GetLvlCustRateByListCurr(List<long> currid, long BaseCurrId, long cslvlid);
    }
}
