using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the user session logs for Dalrilin
    /// </summary>
    public class UserSessionLogService : PagingService, IUserSessionLogService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IUserSessionLogRepository m_userSessionLogRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public UserSessionLogService(IUserSessionLogRepository userSessionLogRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_userSessionLogRepository = userSessionLogRepository;
        }
    }
}
