/*
 * Reads the currency-rate update header rows (HistCurrRateUpdH) through the shared ValasContext,
 * either as lists, as a date-filtered list or as one latest header. The constructor casts the
 * injected context to ValasContext, so it throws InvalidCastException if given any other
 * IDbContext.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class HistCurrRateUpdHRepository : BaseRepository<HistCurrRateUpdH>, IHistCurrRateUpdHRepository
    {
        ValasContext context;
        public HistCurrRateUpdHRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }
        /// <summary>
        /// Returns a deferred, untyped query of anonymous {Id, CreatedDtm} pairs; it runs only when
        /// the caller enumerates it.
        /// </summary>
        public IQueryable GetHistCurrRateUpdHList()
        {
            var data = context.HistCurrRateUpdHs.Select(histCurrRateUpdH => new { Id = histCurrRateUpdH.HistCurrRateUpdHId, CreatedDtm = histCurrRateUpdH.HistCreatedDtm });
            return data;
        }
        public IList<HistCurrRateUpdH> GetHistCurrRateUpdHAllList()
        {

            var data = context.HistCurrRateUpdHs.ToList();
            return data;
        }

        public HistCurrRateUpdH GetLastHistCurrRate()
        {
            // ToList loads every header into memory before sorting by Id. Returns null when the
            // table is empty.
            var data = context.HistCurrRateUpdHs.ToList().OrderByDescending(x => x.HistCurrRateUpdHId).FirstOrDefault();
            return data;
        }
        public IList<HistCurrRateUpdH> GetHistCurrRateUpdHAllListByRangeDate(DateTime dtdari, DateTime dtsampai)
        {
            // Moving the end forward one day lets a midnight end date cover that whole day.
            // Because the test is <=, a row stamped exactly at midnight of the following day is
            // also returned.
            dtsampai = dtsampai.AddDays(1);
            var data = context.HistCurrRateUpdHs.Where(histupd => histupd.HistCreatedDtm >= dtdari && histupd.HistCreatedDtm <= dtsampai);
            return data.ToList();
        }
        public HistCurrRateUpdH GetLastHistCurrRateUpdHAllListByDate(DateTime dt)
        {
            // Filters on HistCreatedDtm but sorts on DtmCrt. First throws
            // InvalidOperationException when no header is at or before dt.
            var data = context.HistCurrRateUpdHs.Where(histupd => histupd.HistCreatedDtm <= dt).OrderByDescending(histupd=>histupd.DtmCrt);
            return data.First();
        }
    }
}
