using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the reference master types for Dalrilin
    /// </summary>
    public class RefMasterTypeService : PagingService, IRefMasterTypeService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefMasterTypeRepository m_refMasterTypeRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefMasterTypeService(IRefMasterTypeRepository refMasterTypeRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refMasterTypeRepository = refMasterTypeRepository;
        }
    }
}
