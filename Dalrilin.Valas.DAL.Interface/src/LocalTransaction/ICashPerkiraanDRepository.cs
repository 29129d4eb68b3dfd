using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for estimated cash transactions; the base repository members only.
    /// </summary>
    public interface ICashPerkiraanDRepository : IRepository<TrxPerkiraanCash>
    {
    }
}
