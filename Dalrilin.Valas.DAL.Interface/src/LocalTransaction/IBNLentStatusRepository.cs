using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for bank-note loan status rows; the base repository members only.
    /// </summary>
    public interface IBNLentStatusRepository : IRepository<TrxBN_LentStatus>
    {
    }
}
