using Unity;
using Dalrilin.BLL.Interface.UserManagement;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.UserManagement
{
    /// <summary>
    ///     The service of the employees for Dalrilin
    /// </summary>
    public class RefEmpService : PagingService, IRefEmpService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefEmpRepository m_refEmpRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public RefEmpService(IRefEmpRepository refEmpRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refEmpRepository = refEmpRepository;
        }
    }
}
