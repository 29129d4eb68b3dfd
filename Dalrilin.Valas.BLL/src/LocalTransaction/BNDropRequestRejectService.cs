/*
 * Handles TrxBNDropRequestReject entries: create, update, and lookups by id or by code. Create
 * forces StatusRequest to 1 and assigns a new DropBNRequestReject_Code before saving. Create and
 * update both commit through a unit of work from the ValasContextUoW factory, and lookups call the
 * reject repository directly.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNDropRequestRejectService : PagingService, IBNDropRequestRejectService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNDropRequestRejectRepository m_BNDropRejectRepository;
        private readonly IBNDropStatusRepository m_BNDropStatusRepository;

        public BNDropRequestRejectService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IBNDropRequestRejectRepository _BNDropRejectRepository,
            IBNDropStatusRepository _BNDropStatusRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNDropRejectRepository = _BNDropRejectRepository;
            m_BNDropStatusRepository = _BNDropStatusRepository;
        }

        public TrxBNDropRequestReject CreateNewRequest(TrxBNDropRequestReject trxBNDropRequestReject)
        {
            // Overwrites any status the caller supplied, so every new request is saved with
            // StatusRequest 1.
            trxBNDropRequestReject.StatusRequest = 1;
            // The code is taken before the unit of work exists, and it replaces any code already
            // on the entity.
            trxBNDropRequestReject.DropBNRequestReject_Code = m_BNDropRejectRepository.GetNewReqNumber();
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BNDropRejectRepository.Create(trxBNDropRequestReject);
            uow.Commit();
            return trxBNDropRequestReject;
        }

        /// <summary>
        /// Unlike create, update keeps StatusRequest and the code exactly as the caller set them.
        /// </summary>
        public TrxBNDropRequestReject UpdateRequest(TrxBNDropRequestReject TrxBNDropRequestReject)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BNDropRejectRepository.Update(TrxBNDropRequestReject);
            uow.Commit();
            return TrxBNDropRequestReject;
        }

        public TrxBNDropRequestReject GetDropBNRequest(long Id)
        {
            return m_BNDropRejectRepository.FindById(Id);
        }

        /// <summary>
        /// GetBNDropReqCode and GetRejectByBNDropCode both take a code string but call different
        /// repository queries, so they are not interchangeable.
        /// </summary>
        public TrxBNDropRequestReject GetBNDropReqCode(string code)
        {
            var data = m_BNDropRejectRepository.GetBNDropReqCode(code);
            return data;
        }


        public TrxBNDropRequestReject GetRejectByBNDropCode(string code)
        {
            var data = m_BNDropRejectRepository.GetRejectByBNCode(code);
            return data;
        }

    }

}
