using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for detail lines of channel (multi-currency local) requests; the base repository members only.
    /// </summary>
    public interface ITrx_M_LocalD_Repository : IRepository<Trx_MLocal_D>
    {
    }
}
