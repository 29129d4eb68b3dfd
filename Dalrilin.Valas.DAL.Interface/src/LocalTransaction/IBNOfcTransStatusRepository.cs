using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for office bank-note buy/sell status rows; the base repository members only.
    /// </summary>
    public interface IBNOfcTransStatusRepository : IRepository<TrxBN_OfficeStatus>
    {
    }
}
