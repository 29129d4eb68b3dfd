/*
 * Reads a single TrxBN_SentReceiveStatus record by its long id.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNSentReceiveStatusService
    {
        TrxBN_SentReceiveStatus GetSentReceiveStatusBankNote(long Id);
    }
}
