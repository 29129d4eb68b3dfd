using Unity;
using Dalrilin.BLL.Interface.Organization;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Organization
{
    /// <summary>
    ///     The service of the bank accounts of the offices for Dalrilin
    /// </summary>
    public class OfficeBankAccService : PagingService, IOfficeBankAccService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IOfficeBankAccRepository m_officeBankAccRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public OfficeBankAccService(IOfficeBankAccRepository officeBankAccRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_officeBankAccRepository = officeBankAccRepository;
        }
    }
}
