using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for payment transaction status rows; the base repository members only.
    /// </summary>
    public interface IPaymentTransStatusRepository : IRepository<TrxPaymentTransStatus>
    {
    }
}
