using Unity;
using Dalrilin.BLL.Interface;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL
{
    /// <summary>
    ///     The service of the users for Dalrilin
    /// </summary>
    public class UserService : PagingService, IUserService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefUserRepository m_refUserRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public UserService(IRefUserRepository refUserRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refUserRepository = refUserRepository;
        }
    }
}
