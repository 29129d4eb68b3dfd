using Unity;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the features a form permission can grant for Dalrilin
    /// </summary>
    public class RefFormFeatureService : PagingService, IRefFormFeatureService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefFormFeatureRepository m_refFormFeatureRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefFormFeatureService(IRefFormFeatureRepository refFormFeatureRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refFormFeatureRepository = refFormFeatureRepository;
        }
    }
}
