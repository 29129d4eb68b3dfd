/*
 * Creates and lists two kinds of adjustment records, TrxBN_Adjustment and TrxBN_AdjustmentIsOpen,
 * each backed by its own repository. Both create methods stamp the record with a fresh
 * Adjustment_Code before saving. They then commit through a unit of work from the ValasContextUoW
 * factory. Reads and searches call the matching repository directly, without a unit of work.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.LocalTransaction
{

    public class BNAdjustmentService : PagingService, IBNAdjustmentService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNAdjustmentRepository m_BNAdjustmentRepository;
        private readonly IBNAdjustmentIsOpenRepository m_BNAdjustmentIsOpenRepository;

        public BNAdjustmentService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IBNAdjustmentRepository _BNAdjustmentRepository,
             IBNAdjustmentIsOpenRepository bNAdjustmentIsOpenRepository
             )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNAdjustmentRepository = _BNAdjustmentRepository;
            m_BNAdjustmentIsOpenRepository = bNAdjustmentIsOpenRepository;
        }
        public TrxBN_Adjustment CreateNewAdjustment(TrxBN_Adjustment info_adjust)
        {
            // The unit of work is opened first, then the code is fetched, then the record is saved
            // and committed. An exception from either repository call skips Commit.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // Any Adjustment_Code the caller set is overwritten.
            info_adjust.Adjustment_Code = m_BNAdjustmentRepository.GetNewReqNumber();

            m_BNAdjustmentRepository.Create(info_adjust);
            uow.Commit();
            return info_adjust;
        }
        public TrxBN_AdjustmentIsOpen CreateNewAdjustmentIsOpen(TrxBN_AdjustmentIsOpen info_adjust)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // The code comes from the plain adjustment repository, not the IsOpen one, so both
            // record kinds take their numbers from the same generator.
            info_adjust.Adjustment_Code = m_BNAdjustmentRepository.GetNewReqNumber();

            m_BNAdjustmentIsOpenRepository.Create(info_adjust);
            uow.Commit();
            return info_adjust;
        }
        public IList<TrxBN_Adjustment> GetBNAdjustment_List()
        {
            return m_BNAdjustmentRepository.GetBNAdjustment_List();
        }
        /// <summary>
        /// Filters IsOpen adjustments by cif, whereas GetBNAdjustment_List reads the plain
        /// adjustment records.
        /// </summary>
        public List<TrxBN_AdjustmentIsOpen> GetBNAdjustment_ListByCif(string cif)
        {
            return m_BNAdjustmentIsOpenRepository.GetAdjByCif(cif);
        }
        public List<TrxBN_AdjustmentIsOpen> GetBNAdjustmentIsOpen_List()
        {
            return m_BNAdjustmentIsOpenRepository.GetAdjList();
        }
        /// <summary>
        /// The whole list of codes is passed in one call, and the repository does the matching.
        /// </summary>
        public IList<TrxBN_Adjustment> GetBNAdjustment_List_BY_ADJCODE(List<string> inquiryCode)
        {
            return m_BNAdjustmentRepository.GetBNAdjustment_List_BY_AdjCode(inquiryCode);
        }
        public TrxBN_Adjustment GetBNAdjustment(long Id)
        {
            return m_BNAdjustmentRepository.FindById(Id);
        }
        /// <summary>
        /// SearchAdjustment_List filters by adjustment code and SearchAdjustment_ListIdr by
        /// CifNumber, both within the same request date range. The bounds are forwarded unchanged.
        /// </summary>
        public IList<TrxBN_Adjustment> SearchAdjustment_List(System.DateTime tglrequest_from, System.DateTime tglrequest_to, string kodeadjust)
        {
            return m_BNAdjustmentRepository.GetAdjustmentSearch_List(tglrequest_from, tglrequest_to, kodeadjust);
        }

        public IList<TrxBN_Adjustment> SearchAdjustment_ListIdr(System.DateTime tglrequest_from, System.DateTime tglrequest_to, string CifNumber)
        {
            return m_BNAdjustmentRepository.GetAdjustmentSearch_ListIdr(tglrequest_from, tglrequest_to, CifNumber);
        }

    }

}
