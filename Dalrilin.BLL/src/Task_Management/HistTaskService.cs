using Unity;
using Dalrilin.BLL.Interface.Task_Management;
using Dalrilin.DAL.Interface.Repositories.Task_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Task_Management
{
    /// <summary>
    ///     The service of the task histories for Dalrilin
    /// </summary>
    public class HistTaskService : PagingService, IHistTaskService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IHistTaskRepostiory m_histTaskRepostiory;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public HistTaskService(IHistTaskRepostiory histTaskRepostiory,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_histTaskRepostiory = histTaskRepostiory;
        }
    }
}
