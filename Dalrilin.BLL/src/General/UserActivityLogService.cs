using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the user activity logs for Dalrilin
    /// </summary>
    public class UserActivityLogService : PagingService, IUserActivityLogService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IUserActivityLogRepository m_userActivityLogRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public UserActivityLogService(IUserActivityLogRepository userActivityLogRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_userActivityLogRepository = userActivityLogRepository;
        }
    }
}
