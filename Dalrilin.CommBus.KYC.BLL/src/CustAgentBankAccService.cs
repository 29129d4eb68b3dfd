/*
 * Wraps the customer-agent bank account repository for paged, full, per-id and per-agent reads,
 * and for create, update and delete writes. Reads go straight to the repository. Each write
 * creates a unit of work from the factory, makes one repository call, then commits. No checks run
 * before a write.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustAgentBankAccService : PagingService, ICustAgentBankAccService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICustAgentBankAccRepository m_custBankAccRepository;

        /// <summary>
        /// The Unity Dependency attribute picks the unit-of-work factory registered under the name
        /// KYCContextUoW, so every write here goes through that factory.
        /// </summary>
        public CustAgentBankAccService(
            ICustAgentBankAccRepository custBankAccRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custBankAccRepository = custBankAccRepository;
        }

        public PagerModel GetCustAgentBankAccList(PagerDataRequest request)
        {
            // GetPageList from the PagingService base applies the request's paging to the
            // repository's full listing.
            var pagingModel = GetPageList(request, m_custBankAccRepository.GetCustAgentBankAccList());
            return pagingModel;
        }

        public IList<CustAgentBankAcc> GetCustAgentBankAccAllList()
        {
            var AllCustAgentBankAccList = m_custBankAccRepository.GetCustAgentBankAccAllList();
            return AllCustAgentBankAccList;
        }

        public CustAgentBankAcc GetCustAgentBankAccById(long id)
        {
            var custagentbankacc = m_custBankAccRepository.FindById(id);
            return custagentbankacc;
        }

        public void CreateCustAgentBankAcc(CustAgentBankAcc custAgentBankAcc)
        {
            // Commit comes after the repository call, so if Create throws, the commit line is
            // never reached.
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custBankAccRepository.Create(custAgentBankAcc);
            unitOfWork.Commit();
        }

        public void UpdateCustAgentBankAcc(CustAgentBankAcc custAgentBankAcc)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custBankAccRepository.Update(custAgentBankAcc);
            unitOfWork.Commit();
        }

        public void DeleteCustAgentBankAcc(CustAgentBankAcc custAgentBankAcc)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custBankAccRepository.Delete(custAgentBankAcc);
            unitOfWork.Commit();
        }


        /// <summary>
        /// Filters by the agent id passed in, using the repository's per-agent lookup, and returns
        /// that agent's bank accounts.
        /// </summary>
        public IList<CustAgentBankAcc> GetCustAgentListByCustId(long custAgentId)
        {
            var CustBankAccIdList = m_custBankAccRepository.GetCustAgentBankAccListByCustAgentId(custAgentId);
            return CustBankAccIdList;
        }

    }
}
