using Unity;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the menu folders for Dalrilin
    /// </summary>
    public class RefFolderService : PagingService, IRefFolderService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefFolderRepository m_refFolderRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefFolderService(IRefFolderRepository refFolderRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refFolderRepository = refFolderRepository;
        }
    }
}
