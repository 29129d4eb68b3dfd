using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the lists of values for Dalrilin
    /// </summary>
    public class LOVService : PagingService, ILOVService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ILOVRepository m_lovRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public LOVService(ILOVRepository lovRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_lovRepository = lovRepository;
        }
    }
}
