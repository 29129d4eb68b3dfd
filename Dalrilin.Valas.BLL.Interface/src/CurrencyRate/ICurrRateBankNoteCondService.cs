/*
 * Declares the service for CurrRateBankNoteCond rows: a paged list, the full list, lookup by id or
 * by a condition id and rate id pair, create, update and delete, a batch lookup and an order
 * update.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface ICurrRateBankNoteCondService
    {
        PagerModel GetCurrRateBankNoteCondList(PagerDataRequest request);

        IList<CurrRateBankNoteCond> GetCurrRateBankNoteCondAllList();

        CurrRateBankNoteCond GetCurrRateBankNoteCondById(long id);

        /// <summary>
        /// Takes two ids, by parameter name a bank-note condition id and a currency-rate id.
        /// </summary>
        CurrRateBankNoteCond GetByBNCondBNNKurs(long condbn_id, long currrate_id);

        void CreateCurrRateBankNoteCond(CurrRateBankNoteCond _currRateBankNoteCond);

        void UpdateCurrRateBankNoteCond(CurrRateBankNoteCond _currRateBankNoteCond);

        void DeleteCurrRateBankNoteCond(CurrRateBankNoteCond _currRateBankNoteCond);

        /// <summary>
        /// The list form of GetByBNCondBNNKurs, taking lists of both ids in one call.
        /// </summary>
        List<CurrRateBankNoteCond> GetBNCondRatesByCurrRatesNCondBNs(List<long> condbn_id, List<long> currrate_id);

        /// <summary>
        /// Takes the entries whose order is to be saved.
        /// </summary>
        void UpdateConditionOrder(List<CurrRateBankNoteCond> dataorder);
    }
}
