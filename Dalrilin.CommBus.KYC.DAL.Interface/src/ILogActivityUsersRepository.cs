using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// User activity log rows.
    /// </summary>
    public interface ILogActivityUsersRepository : IRepository<LogActivityUsers>
    {
    }
}
