/*
 * Creates and updates TrxStockInvoice records. On create, the invoice gets its number from the
 * repository's GetNewReqNumber_InvPrint before it is saved. Both writes create a unit of work from
 * the "ValasContextUoW" factory first and commit it after the repository call.
 */
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TrxStockInvoiceService : PagingService, ITrxStockInvoiceService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrxStockInvoiceRepository stockInvoiceRepository;
        private readonly Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository BNSentRecvRepository;

        public TrxStockInvoiceService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ITrxStockInvoiceRepository _stockInvoiceRepository, Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository _BNSentRecvRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            stockInvoiceRepository = _stockInvoiceRepository;
            BNSentRecvRepository = _BNSentRecvRepository;

        }
        #region ITrxStockInvoiceService Members


        /// <summary>
        /// The number is taken after the unit of work is created, and the caller's instance is
        /// returned with InvNo set.
        /// </summary>
        public TrxStockInvoice CreateInvoiceTrx(TrxStockInvoice data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            data.InvNo = stockInvoiceRepository.GetNewReqNumber_InvPrint();

            // The record is saved with the number assigned just above.
            stockInvoiceRepository.Create(data);

            uow.Commit();
            return data;
        }

        /// <summary>
        /// The caller's record is saved and committed without any changes made here.
        /// </summary>
        public void UpdateInvoiceTrx(TrxStockInvoice data)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            stockInvoiceRepository.Update(data);

            uow.Commit();
        }

        #endregion
    }
}
