/*
 * Saves user activity log entries. CreateLog opens a unit of work from the factory registered as
 * "KYCContextUoW", hands the entry to the log repository and commits, so each entry is committed
 * in its own unit of work. The constructor also takes and stores repositories for customer levels,
 * offices, CIF registration and counterpart types.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;

using Unity;
using Dalrilin.CommBus.ACCMT.DAL.Interface;

namespace Dalrilin.CommBus.KYC.BLL
{
    public class LogActivityUsersService : PagingService, ILogActivityUsersService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ILogActivityUsersRepository m_logActivityusersRepository;
        private readonly IRefCustLevelRepository m_custlvlRepository;
        private readonly IRefOfficeRepository m_RefOfficeRepository;
        private readonly ICIFRegisterRepository m_CIFRegisterRepository;
        private readonly ICounterPartTypeRepository m_CounterPartTypeRepository;

        /// <summary>
        /// Because of the Dependency attribute, Unity fills the factory parameter from the named
        /// "KYCContextUoW" registration; the repositories are resolved by their interface types.
        /// </summary>
        public LogActivityUsersService(
            ILogActivityUsersRepository logactivityusersRepository,
            IRefCustLevelRepository custlvlrepository,
             IRefOfficeRepository _RefOfficeRepository,
             ICIFRegisterRepository _CIFRegisterRepository,
             ICounterPartTypeRepository _CounterPartTypeRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_logActivityusersRepository = logactivityusersRepository;
            m_custlvlRepository = custlvlrepository;
            m_RefOfficeRepository = _RefOfficeRepository;
            m_CIFRegisterRepository = _CIFRegisterRepository;
            m_CounterPartTypeRepository = _CounterPartTypeRepository;
        }

        public void CreateLog(LogActivityUsers logactivityusers)
        {
            // The entry passed in is handed to the repository as it is; no fields are filled or
            // checked here.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            m_logActivityusersRepository.Create(logactivityusers);
            unitOfWork.Commit();
        }
    }
}
