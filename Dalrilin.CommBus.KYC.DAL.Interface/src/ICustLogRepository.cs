using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Change-history rows of customers.
    /// </summary>
    public interface ICustLogRepository : IRepository<CustLog>
    {
    }
}
