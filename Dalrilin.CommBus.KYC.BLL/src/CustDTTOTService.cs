/*
 * Looks up customer records by numeric key or by an ID number string, and creates, updates or
 * deletes them. Lookups call the repository directly, while each write first creates a unit of
 * work from the factory registered as "KYCContextUoW", passes the entity to the repository, and
 * then commits that unit of work.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;

using Unity;

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustDTTOTService : PagingService, ICustDTTOTService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICustDTTOTRepository m_custRepository;

        public CustDTTOTService(
            ICustDTTOTRepository custRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custRepository = custRepository;
        }

        public CustDTTOT GetCustById(long id)
        {

            var cust = m_custRepository.FindById(id);
            return cust;
        }
        public CustDTTOT GetCustByIDNo(string id)
        {

            var cust = m_custRepository.GetCustDttotByIDNo(id);
            return cust;
        }

        public void CreateCust(CustDTTOT cust)
        {
            // The unit of work is created before the repository call and committed right after it,
            // so each write is committed on its own; UpdateCust and DeleteCust follow the same
            // order.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            m_custRepository.Create(cust);
            unitOfWork.Commit();
        }

        public void UpdateCust(CustDTTOT cust)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            m_custRepository.Update(cust);
            unitOfWork.Commit();
        }

        public void DeleteCust(CustDTTOT cust)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            m_custRepository.Delete(cust);
            unitOfWork.Commit();
        }
    }
}
