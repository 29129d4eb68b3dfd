/*
 * Creates and updates TrxLocalHInvoice invoice records. On create, the invoice gets its number
 * from the repository's GetNewReqNumber_InvPrint before it is saved. Both writes create a unit of
 * work from the "ValasContextUoW" factory first and commit it after the repository call.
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
    public class LocalTransactionInvoiceService : PagingService, ILocalTransactionInvoiceService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ILocalTransactionInvoiceRepository LocalTransactionRepository;
        private readonly Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository BNSentRecvRepository;

        public LocalTransactionInvoiceService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ILocalTransactionInvoiceRepository _localTransactionRepository, Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository _BNSentRecvRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            LocalTransactionRepository = _localTransactionRepository;
            BNSentRecvRepository = _BNSentRecvRepository;

        }
        #region ILocalTransactionInvoiceService Members


        /// <summary>
        /// The number is drawn after the unit of work is created, and the caller's instance is
        /// returned with InvNo filled in.
        /// </summary>
        public TrxLocalHInvoice CreateInvoiceTrx(TrxLocalHInvoice data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // create invoice number

            data.InvNo = LocalTransactionRepository.GetNewReqNumber_InvPrint();

            // InvNo must already be set here, because this call saves the record with whatever
            // number it holds.
            LocalTransactionRepository.Create(data);

            uow.Commit();
            return data;
        }

        /// <summary>
        /// The record is passed to the repository as given; no number or field is changed here.
        /// </summary>
        public void UpdateInvoiceTrx(TrxLocalHInvoice data)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            LocalTransactionRepository.Update(data);

            uow.Commit();
        }

        #endregion
    }
}
