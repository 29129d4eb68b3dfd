using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the reference masters for Dalrilin
    /// </summary>
    public class RefMasterService : PagingService, IRefMasterService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefMasterRepository m_refMasterRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefMasterService(IRefMasterRepository refMasterRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refMasterRepository = refMasterRepository;
        }
    }
}
