using Unity;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the screens (forms) of the menu for Dalrilin
    /// </summary>
    public class RefFormService : PagingService, IRefFormService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefFormRepository m_refFormRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefFormService(IRefFormRepository refFormRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refFormRepository = refFormRepository;
        }
    }
}
