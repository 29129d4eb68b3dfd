/*
 * Declares data access for CurrRate exchange-rate records on top of IRepository. It also has reads
 * that return other types: CurrRateStatic, TTWhitelistValas, TTUpdateRate and HistCurrRate rows.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ICurrRateRepository : IRepository<CurrRate>
    {
        IQueryable GetCurrRateList();
        IList<CurrRate> GetCurrRateAllList();
        IList<CurrRateStatic> GetCurrRateSaticAllList();
        IList<TTWhitelistValas> GetWhitelistValasTT();
        IList<TTUpdateRate> GetLastUpdateTT();
        IList<CurrRate> GetCurrRateAllListByBaseCurrCode(string currcode);
        IEnumerable<CurrRate> GetCurr_RateByCode(string _CurrCode, string _BaseOnCurrCode);
        /// <summary>
        /// Takes the base currency code first and the other code second. GetCurr_RateByCode takes
        /// the other code first, so the argument order differs between the two calls.
        /// </summary>
        CurrRate GetExchangeRate(string _BaseCurrCode, string _CurrCode);
        List<CurrRate> GetExchangeRateByListCurrencies(string _BaseCurrCode, List<string> _CurrCode);
        List<string> GetCurrRateAllListGroupByBaseCurr();
        IList<HistCurrRate> GetHistCurrRateAllListByBaseCurrCodeDate(string currcode, DateTime DtFrom);
    }
}
