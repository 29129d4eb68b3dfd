using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the master sequence numbering for Dalrilin
    /// </summary>
    public class MasterSequenceService : PagingService, IMasterSequenceService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IMasterSequenceRepository m_masterSequenceRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public MasterSequenceService(IMasterSequenceRepository masterSequenceRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_masterSequenceRepository = masterSequenceRepository;
        }
    }
}
