using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for anonymous payment receipts; the base repository members only.
    /// </summary>
    public interface IPaymentRecvAnonimRepository : IRepository<TrxPaymentReceiveAnonim>
    {
    }
}
