/*
 * Declares data access for SummaryCurrRate records: a full list, a list for one date and a list
 * for a from-to date range. A further range query returns HistCurrRate rows instead.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ISummaryCurrRate_Repository : IRepository<SummaryCurrRate>
    {
        IList<SummaryCurrRate> GetSummaryCurrRateAllList();
        IList<SummaryCurrRate> GetSummaryCurrRateByDate(DateTime dtvalue);
        IList<HistCurrRate> GetSummaryHistCurrRateByDateRange(DateTime dtfrom, DateTime dtto);
        IList<SummaryCurrRate> GetSummaryCurrRateByDateRange(DateTime dtfrom, DateTime dtto);
    }
}
