using Unity;
using Dalrilin.BLL.Interface.Organization;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Organization
{
    /// <summary>
    ///     The service of the offices for Dalrilin
    /// </summary>
    public class RefOfficeService : PagingService, IRefOfficeService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefOfficeRepository m_refOfficeRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefOfficeService(IRefOfficeRepository refOfficeRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refOfficeRepository = refOfficeRepository;
        }
    }
}
