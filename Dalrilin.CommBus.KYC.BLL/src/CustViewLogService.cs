/*
 * Service for customer view-log entries: paged and full listings, lookup by id and insertion.
 * Listings come straight from the view-log repository, with paging handled by the inherited
 * GetPageList. Creation opens a unit of work from the KYC-context factory, adds the entry and
 * commits that unit.
 */
#region Using
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System.Collections.Generic;
using Unity;
#endregion

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustViewLogService : PagingService, ICustViewLogService
    {
        #region "Constructors"
        readonly private IUnitOfWorkFactory m_unitOfWorkFactory;
        readonly private ICustViewLogRepository m_custviewlogRepository;

        /// <summary>
        /// Unity resolves the unit-of-work factory by the name "KYCContextUoW".
        /// </summary>
        public CustViewLogService(ICustViewLogRepository custViewLogRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custviewlogRepository = custViewLogRepository;

        }
        #endregion

        public PagerModel GetCustViewLogList(PagerDataRequest request)
        {
            var pagedList = GetPageList<CustViewLog>(request, m_custviewlogRepository.GetCustViewLogList());
            return pagedList;
        }

        public PagerModel SearchCustViewLogByKeyword(PagerDataRequest request)
        {
            var pagedList = GetPageList<CustViewLog>(request, m_custviewlogRepository.GetCustViewLogList());
            return pagedList;
        }
        
        public IList<CustViewLog> GetCustViewLogAllList()
        {
            var allList = m_custviewlogRepository.GetCustViewLogAllList();
            return allList;
        }

        public CustViewLog GetCustViewLogById(long id)
        {
            var custviewlog = m_custviewlogRepository.FindById(id);
            return custviewlog;
        }

        /// <summary>
        /// The entry is added without validation; the commit after Create is what persists it.
        /// </summary>
        public void CreateCustViewLog(CustViewLog custviewlog)
        {
            var unit = m_unitOfWorkFactory.Create();
            m_custviewlogRepository.Create(custviewlog);
            unit.Commit();
        }
    }
}
