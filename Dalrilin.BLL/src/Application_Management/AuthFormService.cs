using Unity;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the form permissions of the roles for Dalrilin
    /// </summary>
    public class AuthFormService : PagingService, IAuthFormService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IAuthFormRepository m_authFormRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public AuthFormService(IAuthFormRepository authFormRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_authFormRepository = authFormRepository;
        }
    }
}
