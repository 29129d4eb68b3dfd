/*
 * Business service for fee-barter records. Lookups go straight to the fee-barter repository. Each
 * write (create, update, delete) creates a unit of work from the injected factory, calls the
 * repository, then commits. Creation first stamps a newly generated transaction number onto the
 * record.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Unity;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_FeeBarterService : PagingService, ITrx_FeeBarterService
    {
        /// <summary>
        /// Each write method creates its own unit of work from this factory rather than sharing one
        /// across calls.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        private readonly ITrx_FeeBarter_Repository m_TrxFeeBarterRepository;

        public Trx_FeeBarterService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_FeeBarter_Repository _FeeBarter_Repository
            )
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_TrxFeeBarterRepository = _FeeBarter_Repository;
        }
        /// <summary>
        /// Builds the next number by passing the machine's local current time to the repository, so
        /// the result depends on when it is called.
        /// </summary>
        public string GetTrxCodeFeeBarter()
        {
            var dtNow = DateTime.Now;

            return m_TrxFeeBarterRepository.GetNewReqFeeBarterNo(dtNow);
        }
        public void CreateFeeBarter(Trx_FeeBarter data)
        {
            var uow = m_unitOfWorkFactory.Create();

            // Generated after the unit of work is opened, and it overwrites any FeeBarter_Trans_No
            // the caller already set.
            var Ref_feebarter_TrxNo = GetTrxCodeFeeBarter();

            data.FeeBarter_Trans_No = Ref_feebarter_TrxNo;

            m_TrxFeeBarterRepository.Create(data);

            uow.Commit();
        }
        public Trx_FeeBarter GetFeeBarterByParentTrxNo(string TrxNo)
        {
            return m_TrxFeeBarterRepository.GetFeeBarterByParentNo(TrxNo);
        }
        public Trx_FeeBarter GetFeeBarterByTrxNo(string TrxNo)
        {
            return m_TrxFeeBarterRepository.GetFeeBarterByTransNo(TrxNo);
        }

        /// <summary>
        /// Fetches cross-transfer bank-note rows for the whole list of numbers in a single
        /// repository call.
        /// </summary>
        public List<Trx_CrossTransferBankNote> GetListTrxCrossTransferBN(List<string> TrxNo)
        {
            return m_TrxFeeBarterRepository.GetCrossTransferMultiNo(TrxNo);
        }

        public void UpdateFeeBarter(Trx_FeeBarter data)
        {
            var uow = m_unitOfWorkFactory.Create();

            m_TrxFeeBarterRepository.Update(data);
            uow.Commit();
        }
        public void DeleteFeeBarter(Trx_FeeBarter data)
        {
            var uow = m_unitOfWorkFactory.Create();

            m_TrxFeeBarterRepository.Delete(data);
            uow.Commit();
        }
    }
}
