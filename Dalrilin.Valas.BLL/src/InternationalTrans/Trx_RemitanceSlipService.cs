/*
 * Creates, lists, fetches and deletes remittance slips through the slip repository. The two writes
 * each wrap a single repository call in a unit of work from the factory registered as
 * "ValasContextUoW" and then commit, while the reads go straight to the repository. The injected
 * remittance repository is stored alongside the slip repository.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_RemitanceSlipService : PagingService, ITrx_RemitanceSlipService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_Remitance_Repository m_TrxRemitanceRepository;
        private readonly ITrx_Remitance_Slip_Repository m_TrxRemitanceSlipRepository;

        public Trx_RemitanceSlipService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory
            , ITrx_Remitance_Repository _TrxRemitanceRepository
            ,ITrx_Remitance_Slip_Repository _Slip
            )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_TrxRemitanceRepository = _TrxRemitanceRepository;
            m_TrxRemitanceSlipRepository = _Slip;
        }

        /// <summary>
        /// The slip is stored exactly as the caller built it; no number or flag is assigned here.
        /// </summary>
        public void CreateSlip(Trx_Remitance_Slip slip)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_TrxRemitanceSlipRepository.Create(slip);
            uow.Commit();
        }

        /// <summary>
        /// Slips are looked up by the remittance's number rather than its id, and all slips for
        /// that number are returned.
        /// </summary>
        public List<Trx_Remitance_Slip> GetRemitanceSlipList(string RemitanceNo)
        {
            return m_TrxRemitanceSlipRepository.GetSlip_ByRemitanceNo(RemitanceNo);
        }

        public Trx_Remitance_Slip GetRemitanceSlipById(long slipId)
        {
            return m_TrxRemitanceSlipRepository.FindById(slipId);
        }

        /// <summary>
        /// Deletion is by slip id and is committed straight away, with no check against the parent
        /// remittance.
        /// </summary>
        public void DeleteSlipById(long Id)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_TrxRemitanceSlipRepository.Delete(Id);
            uow.Commit();
        }

    }
}
