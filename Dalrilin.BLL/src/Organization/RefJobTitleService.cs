using Unity;
using Dalrilin.BLL.Interface.Organization;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Organization
{
    /// <summary>
    ///     The service of the job titles for Dalrilin
    /// </summary>
    public class RefJobTitleService : PagingService, IRefJobTitleService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefJobTitleRepository m_refJobTitleRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefJobTitleService(IRefJobTitleRepository refJobTitleRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refJobTitleRepository = refJobTitleRepository;
        }
    }
}
