using Unity;
using Dalrilin.BLL.Interface.Task_Management;
using Dalrilin.DAL.Interface.Repositories.Task_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Task_Management
{
    /// <summary>
    ///     The service of the tasks for Dalrilin
    /// </summary>
    public class OTaskService : PagingService, IOTaskService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IOTaskRepository m_oTaskRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public OTaskService(IOTaskRepository oTaskRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_oTaskRepository = oTaskRepository;
        }
    }
}
