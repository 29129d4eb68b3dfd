/*
 * Declares data access for CurrRateBankNoteCond records on top of the shared IRepository. It adds
 * untyped and typed full listings, and lookups by a bank-note condition id, by that id paired with
 * a rate id, and by lists of both ids.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ICurrRateBankNoteCondRepository : IRepository<CurrRateBankNoteCond>
    {
        IQueryable GetCurrRateBankNoteCondList();
        IList<CurrRateBankNoteCond> GetCurrRateBankNoteCondAllList();

        IList<CurrRateBankNoteCond> GetBNCondByCodeAllList(long condBNNoteId);
        IList<CurrRateBankNoteCond> GetBNCondByCodeRateAllList(long condBNNoteId, long currateId);
        CurrRateBankNoteCond GetBNCondByBNNoteNKurs(long condBNNoteId, long currateId);
        /// <summary>
        /// Returns CondBankNoteList rows, not the entity type, selected by a base currency code
        /// string.
        /// </summary>
        IList<CondBankNoteList> GetBNCondRateAllListActive(string basecurrcode);
        List<CurrRateBankNoteCond> GetBNCondsByBNNoteNListKurs(List<long> condBNNoteId, List<long> curratesId);
    }
}
