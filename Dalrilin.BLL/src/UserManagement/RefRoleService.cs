using Unity;
using Dalrilin.BLL.Interface.UserManagement;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.UserManagement
{
    /// <summary>
    ///     The service of the roles for Dalrilin
    /// </summary>
    public class RefRoleService : PagingService, IRefRoleService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefRoleRepository m_refRoleRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefRoleService(IRefRoleRepository refRoleRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refRoleRepository = refRoleRepository;
        }
    }
}
