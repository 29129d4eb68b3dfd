/*
 * Declares the service for HistCurrRateBankNoteCond history rows: paged and full lists, lookup by
 * id, create, update and delete, plus an overload that builds history from CurrRateBankNoteCond
 * rows.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface IHistCurrRateBankNoteCondService
    {
        PagerModel GetHistCurrRateBankNoteCondList(PagerDataRequest request);

        IList<HistCurrRateBankNoteCond> GetHistCurrRateBankNoteCondAllList();

        HistCurrRateBankNoteCond GetHistCurrRateBankNoteCondById(long id);

        void CreateHistCurrRateBankNoteCond(HistCurrRateBankNoteCond histCurrRateBankNoteCond);

        void UpdateHistCurrRateBankNoteCond(HistCurrRateBankNoteCond histCurrRateBankNoteCond);

        void DeleteHistCurrRateBankNoteCond(HistCurrRateBankNoteCond histCurrRateBankNoteCond);

        /// <summary>
        /// This overload takes the live rows together with the currency and base currency codes as
        /// separate arguments.
        /// </summary>
        void CreateHistCurrRateBankNoteCond(IList<CurrRateBankNoteCond> currRateBankNoteCondList, string currCode, string baseCurrCode);
    }
}
