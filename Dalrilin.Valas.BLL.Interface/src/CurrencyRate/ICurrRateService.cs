/*
 * Declares the service for CurrRate rows: paged and full lists, static rates, TT whitelist and
 * last-update lists, lookups by id and base currency, history from a start date, single and batch
 * create, update, bulk update, delete, exchange-rate lookups and a list of strings grouped by base
 * currency.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface ICurrRateService
    {
        PagerModel GetCurrRateList(PagerDataRequest request);

        IList<CurrRate> GetCurrRateAllList();

        IList<CurrRateStatic> GetCurrRateSaticAllList();

        IList<TTWhitelistValas> GetWhitelistValasTT();

        IList<TTUpdateRate> GetLastUpdateTT();

        CurrRate GetCurrRateById(long id);

        IList<CurrRate> GetCurrRateByBaseCurrCode(string currcode);

        IList<HistCurrRate> GetHistCurrRateByBaseCurrCode(string currcode, DateTime DtFrom);

        void CreateCurrRate(CurrRate currRate);

        void CreateCurrRates(IList<CurrRate> newAllCurrRates);

        void UpdateCurrRate(CurrRate currRate);

        /// <summary>
        /// Returns a string and takes two int switches named for resending; what their values mean
        /// is set by the implementation.
        /// </summary>
        string UpdateAllCurrRate(IList<CurrRate> newAllCurrRates, int _needresend, int _confirmresend);

        void DeleteCurrRate(CurrRate currRate);

        CurrRate GetExchangeRate(string BaseCurrCode, string CurrCode);

        /// <summary>
        /// Looks up rates for many currency codes against one base currency in a single call.
        /// </summary>
        List<CurrRate> GetExchangeRateByCurrencies(string BaseCurrCode, List<string> CurrencyCodes);

        List<string> GetCurrRateAllListGroupByBaseCurr();
    }
}
