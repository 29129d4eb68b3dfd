/*
 * Declares create, update and three lookups for TransactionChecklist rows: by its own id, by a
 * local header id, and by that id plus a source string.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrxChecklistService
    {
        void CreateTrxChecklist(TransactionChecklist data);

        TransactionChecklist FindById(long id);

        TransactionChecklist FindByLocalHId(long id);

        TransactionChecklist FindByLocalHIdSource(long id, string source);

        void UpdateTrxChecklist(TransactionChecklist data);
    }
}
