/*
 * Stores and reads real-amount transaction records through one repository. Creation asks the
 * repository for a new transaction code and writes it onto the record before saving, so any code
 * the caller set is replaced; updates save the record as given. Both writes call the repository
 * inside a unit of work from the ValasContextUoW factory and then commit it. The two reads return
 * repository results directly.
 */
namespace Dalrilin.Valas.BLL.InternationalTrans
{
    using System.Collections.Generic;
    using Unity;
    using Dalrilin.BLL;
    using Dalrilin.DAL.Interface.UnitOfWork;
    using Dalrilin.Valas.BLL.Interface.InternationalTrans;
    using Dalrilin.Valas.DAL.Interface.InternationalTrans;
    using Dalrilin.Valas.DomainModel.InternationalTrans;

    public class Trx_RcAmountRealService : PagingService, ITrx_RcAmountRealService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_RcAmountReal_Repository m_TrxRcAmountRealRepository;

        public Trx_RcAmountRealService([Dependency("ValasContextUoW")] 
            IUnitOfWorkFactory unitOfWorkFactory, ITrx_RcAmountReal_Repository _FeeBarter_Repository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_TrxRcAmountRealRepository = _FeeBarter_Repository;
        }

        /// <summary>
        /// The code is fetched before Create, so the record is inserted with the code already set.
        /// </summary>
        public void CreateAmountReal(Trx_RcAmountReal data)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            string trxCode = m_TrxRcAmountRealRepository.GetNewReqNumber_TrxCode();
            data.Trx_Code = trxCode;

            m_TrxRcAmountRealRepository.Create(data);
            unitOfWork.Commit();
        }

        public void UpdateAmountReal(Trx_RcAmountReal data)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            m_TrxRcAmountRealRepository.Update(data);
            unitOfWork.Commit();
        }

        /// <summary>
        /// The empty list is replaced by the repository result, so the caller receives whatever the
        /// repository returns for the type.
        /// </summary>
        public List<Trx_RcAmountReal> GetAmountReal(int type)
        {
            
            var data = new List<Trx_RcAmountReal>();
            data = m_TrxRcAmountRealRepository.GetListAmountReal(type);
            return data;
        }

        public Trx_RcAmountReal GetAmountRealByRefOverseas(string RefNo)
        {

            Trx_RcAmountReal data = null;
            data = m_TrxRcAmountRealRepository.GetListAmountRealByOverseas(RefNo);
            return data;
        }
    }
}
