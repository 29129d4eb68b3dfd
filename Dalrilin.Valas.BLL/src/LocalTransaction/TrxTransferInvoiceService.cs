/*
 * Creates and updates TrxTransferInvoice records. Here the field stockInvoiceRepository is typed
 * ITrxTransferInvoiceRepository. On create, the invoice gets its number from the repository's
 * GetNewReqNumber_InvPrint before it is saved. Both writes create a unit of work from the
 * "ValasContextUoW" factory first and commit it after the repository call.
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
    public class TrxTransferInvoiceService : PagingService, ITrxTransferInvoiceService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrxTransferInvoiceRepository stockInvoiceRepository;
        private readonly Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository BNSentRecvRepository;

        public TrxTransferInvoiceService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ITrxTransferInvoiceRepository _stockInvoiceRepository, Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository _BNSentRecvRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            stockInvoiceRepository = _stockInvoiceRepository;
            BNSentRecvRepository = _BNSentRecvRepository;

        }
        #region ITrxTransferInvoiceService Members


        /// <summary>
        /// The number is drawn after the unit of work is created, and the caller's instance is
        /// returned with InvNo filled in.
        /// </summary>
        public TrxTransferInvoice CreateInvoiceTrx(TrxTransferInvoice data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            data.InvNo = stockInvoiceRepository.GetNewReqNumber_InvPrint();

            // The record is saved with the number assigned just above.
            stockInvoiceRepository.Create(data);

            uow.Commit();
            return data;
        }

        /// <summary>
        /// The record is saved as given and committed in a single unit of work.
        /// </summary>
        public void UpdateInvoiceTrx(TrxTransferInvoice data)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            stockInvoiceRepository.Update(data);

            uow.Commit();
        }

        #endregion
    }
}
