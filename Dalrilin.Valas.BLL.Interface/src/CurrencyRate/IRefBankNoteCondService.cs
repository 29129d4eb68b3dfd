/*
 * Declares the service for RefBankNoteCond reference rows: paged, full and active-only lists,
 * active conditions with rates for a base currency, lookup by id, and create, update and delete.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface IRefBankNoteCondService
    {
        PagerModel GetRefBankNoteCondList(PagerDataRequest request);

        IList<RefBankNoteCond> GetRefBankNoteCondAllList();

        IList<RefBankNoteCond> GetRefBankNoteCondActiveAllList();

        /// <summary>
        /// Returns CondBankNoteList items rather than RefBankNoteCond, for a base currency given as
        /// a string.
        /// </summary>
        IList<CondBankNoteList> GetRefBankNoteCondActiveWithRate(string basecurr);

        RefBankNoteCond GetRefBankNoteCondById(long id);

        void CreateRefBankNoteCond(RefBankNoteCond refBankNoteCond);

        void UpdateRefBankNoteCond(RefBankNoteCond refBankNoteCond);

        void DeleteRefBankNoteCond(RefBankNoteCond refBankNoteCond);
    }
}
