/*
 * Repository contract for TransactionChecklist with single-result lookups by a long id. A second
 * form also takes a source string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrxChecklistsRepository : IRepository<TransactionChecklist>
    {
        TransactionChecklist GetTransactionChecklistByTrxHid(long id);
        TransactionChecklist GetTransactionChecklistByTrxHidSource(long id, string source);
    }
}
