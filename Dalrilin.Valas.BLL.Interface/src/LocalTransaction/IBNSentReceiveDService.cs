/*
 * Reads a single TrxBN_SentReceiveD detail row by its long id.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNSentReceiveDService
    {
        TrxBN_SentReceiveD GetBNSentRecvD(long Id);
    }
}
