/*
 * Declares data access for HistCurrRateUpdH records on top of IRepository: full listings, a list
 * bounded by dtdari and dtsampai, and single-record reads for the last entry overall or for one
 * given date.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface IHistCurrRateUpdHRepository : IRepository<HistCurrRateUpdH>
    {
        IQueryable GetHistCurrRateUpdHList();
        IList<HistCurrRateUpdH> GetHistCurrRateUpdHAllList();
        HistCurrRateUpdH GetLastHistCurrRate();
        IList<HistCurrRateUpdH> GetHistCurrRateUpdHAllListByRangeDate(DateTime dtdari, DateTime dtsampai);
        HistCurrRateUpdH GetLastHistCurrRateUpdHAllListByDate(DateTime dt);
    }
}
