/*
 * Reads currency rate data through the Valas Entity Framework context captured at construction,
 * and every method shares that context. Most methods load rows into memory with ToList.
 * GetCurrRateList and GetCurr_RateByCode return deferred queries that run only when enumerated, so
 * the context must still be open at that point.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Dalrilin.DAL.Repositories;
using Unity;
using Dalrilin.DAL;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.Valas.DAL;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.DBContext;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class CurrRateRepository : BaseRepository<CurrRate>, ICurrRateRepository
    {
        #region Properties
        private ValasContext context;
        #endregion

        #region CTOR
        /// <summary>
        /// Unity supplies the context registered as ValasContext; the cast throws
        /// InvalidCastException for any other IDbContext type.
        /// </summary>
        public CurrRateRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Projects id, last update time and currency code into an anonymous type behind a
        /// non-generic IQueryable, so callers can't name the element type.
        /// </summary>
        public IQueryable GetCurrRateList()
        {
            var items = context.CurrRates.Select(currRate => new
            {
                CurrRateId = currRate.CurrRateId,
                LastUpdDtm = currRate.LastUpdDtm,
                CurrCode = currRate.CurrCode
            });

            return items;
        }

        public IList<CurrRate> GetCurrRateAllList()
        {
            var items = context.CurrRates.ToList();
            return items;
        }

        public IList<CurrRateStatic> GetCurrRateSaticAllList()
        {
            var items = context.CurrRateStatics.ToList();
            return items;
        }

        public IList<TTWhitelistValas> GetWhitelistValasTT()
        {
            var items = context.TTWhitelistValases.ToList();
            return items;
        }
        public IList<TTUpdateRate> GetLastUpdateTT()
        {
            var items = context.TTUpdateRates.ToList();
            return items;
        }

        /// <summary>
        /// Parameter order is target code then base code, the reverse of GetExchangeRate;
        /// AsEnumerable keeps the query deferred.
        /// </summary>
        public IEnumerable<CurrRate> GetCurr_RateByCode(string _CurrCode, string _BaseOnCurrCode)
        {
            var res = from Curr in context.CurrRates
                      where (Curr.CurrCode.Equals(_CurrCode) & Curr.BaseCurrCode.Equals( _BaseOnCurrCode))
                      select Curr;

            return res.AsEnumerable();
        }

        public IList<CurrRate> GetCurrRateAllListByBaseCurrCode(String currcode)
        {
            var items = context.CurrRates.Where(Curr => Curr.BaseCurrCode.Equals(currcode)).ToList();
            return items;
        }

        public IList<HistCurrRate> GetHistCurrRateAllListByBaseCurrCodeDate(String currcode, DateTime DtFrom)
        {
            // Covers one day less a second, inclusive: a DtFrom of 00:00:00 gives a DtTo of
            // 23:59:59 the same day, and a DtFrom with a time part pushes the end into the next
            // day.
            DateTime DtTo = DtFrom.AddHours(23).AddMinutes(59).AddSeconds(59);

            var items = context.HistCurrRates
                .Where(Curr => Curr.BaseCurrCode.Equals(currcode) && (Curr.LastUpdDtm >= DtFrom) && (Curr.LastUpdDtm <= DtTo)).ToList();
            return items;
        }

        public CurrRate GetExchangeRate(string _BaseCurrCode, string _CurrCode)
        {
            // Returns null rather than throwing when no rate exists for the pair.
            var res = context.CurrRates.Where(Curr => Curr.BaseCurrCode.Equals(_BaseCurrCode) &
                Curr.CurrCode.Equals(_CurrCode)).FirstOrDefault();

            return res;
        }

        public List<CurrRate> GetExchangeRateByListCurrencies(string _BaseCurrCode, List<string> _CurrCode)
        {
            // Contains becomes a SQL IN list; an empty list returns no rows, and codes without a
            // rate are simply absent from the result.
            var res = context.CurrRates.Where(Curr => Curr.BaseCurrCode.Equals(_BaseCurrCode) &
                _CurrCode.Contains(Curr.CurrCode)).ToList();
            return res;
        }

        public List<string> GetCurrRateAllListGroupByBaseCurr()
        {
            // Grouping by base code and keeping only the keys yields each base currency once.
            var items = context.CurrRates.GroupBy(x => x.BaseCurrCode)
                .Select(x => x.Key).ToList();
            return items;
        }

        #endregion

    }
}
