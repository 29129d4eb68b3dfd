/*
 * Adds to the base BK_Journal repository a method that returns a new journal request number as a
 * string. It also adds lookups by reference transaction number, by id and by currency code.
 */
using System.Collections.Generic;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for book-keeping journal rows.
    /// </summary>
    public interface IBKJournalRepository : IRepository<BK_Journal>
    {
        string GetNewReqNumberJournal();
        List<BK_Journal> GetJournals_by_RefTrxNo(string trxNo);
        BK_Journal GetJournal_by_id(long id);
        List<BK_Journal> GetListJournalByCurrCode(string currCode);
    }
}
