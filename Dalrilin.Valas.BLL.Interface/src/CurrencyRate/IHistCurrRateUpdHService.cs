/*
 * Declares the service for HistCurrRateUpdH rows: paged and full lists, the latest row for a date,
 * the latest row overall, lookup by id, create, update, delete, and two overloads taking CurrRate
 * rows.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface IHistCurrRateUpdHService
    {
        PagerModel GetHistCurrRateUpdHList(PagerDataRequest request);

        IList<HistCurrRateUpdH> GetHistCurrRateUpdHAllList();

        /// <summary>
        /// The "Last" lookups return a single HistCurrRateUpdH, not a list.
        /// </summary>
        HistCurrRateUpdH GetLastHistCurrRateUpdHAllListByDate(DateTime dt);

        HistCurrRateUpdH GetLastHistCurrRateUpd();

        HistCurrRateUpdH GetHistCurrRateUpdHById(long id);

        void CreateHistCurrRateUpdH(HistCurrRateUpdH histCurrRateUpdH);

        void UpdateHistCurrRateUpdH(HistCurrRateUpdH histCurrRateUpdH);

        void DeleteHistCurrRateUpdH(HistCurrRateUpdH histCurrRateUpdH);

        /// <summary>
        /// Overloaded for a whole list of CurrRate rows or a single one.
        /// </summary>
        void CreateHistCurrRate(IList<CurrRate> currRateList);

        void CreateHistCurrRate(CurrRate currRate);
    }
}
