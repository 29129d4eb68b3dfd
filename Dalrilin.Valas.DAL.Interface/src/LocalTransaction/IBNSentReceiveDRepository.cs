using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for bank-note sent/receive detail lines; the base repository members only.
    /// </summary>
    public interface IBNSentReceiveDRepository : IRepository<TrxBN_SentReceiveD>
    {
    }
}
