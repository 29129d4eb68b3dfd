using Unity;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the user accounts and their roles for Dalrilin
    /// </summary>
    public class AccountService : PagingService, IAccountService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IAccountRepository m_accountRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public AccountService(IAccountRepository accountRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_accountRepository = accountRepository;
        }
    }
}
