using Unity;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the feature permissions of the form permissions for Dalrilin
    /// </summary>
    public class AuthFormFeatureService : PagingService, IAuthFormFeatureService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IAuthFormFeatureRepository m_authFormFeatureRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public AuthFormFeatureService(IAuthFormFeatureRepository authFormFeatureRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_authFormFeatureRepository = authFormFeatureRepository;
        }
    }
}
