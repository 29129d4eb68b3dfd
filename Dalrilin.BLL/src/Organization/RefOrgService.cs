using Unity;
using Dalrilin.BLL.Interface.Organization;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Organization
{
    /// <summary>
    ///     The service of the organization structure for Dalrilin
    /// </summary>
    public class RefOrgService : PagingService, IRefOrgService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefOrgRepository m_refOrgRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefOrgService(IRefOrgRepository refOrgRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refOrgRepository = refOrgRepository;
        }
    }
}
