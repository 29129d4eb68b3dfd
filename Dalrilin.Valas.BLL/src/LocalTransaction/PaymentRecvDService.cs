/*
 * Records received-payment detail lines and keeps the running totals of their header in step.
 * CreateNewPaymentRecvD updates the header and inserts the detail under one commit, then returns
 * all detail lines of that header.
 */
using Unity;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;

using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class PaymentRecvDService : PagingService, IPaymentRecvDService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IPaymentRecvDRepository I_PaymentRecvDRepository;
        private readonly IPaymentRecvRepository I_PaymentRecvRepository;

        public PaymentRecvDService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
                        IPaymentRecvDRepository _PaymentRecvDRepository,
                        IPaymentRecvRepository _PaymentRecvRepository
                        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_PaymentRecvDRepository = _PaymentRecvDRepository;
            I_PaymentRecvRepository = _PaymentRecvRepository;
        }

        public IList<TrxPaymentReceiveD> GetPaymentReceiveList_ByHId(long HId)
        {
            return I_PaymentRecvDRepository.GetPaymentRecvD_List(HId);
        }

        /// <summary>
        /// The header totals are derived by simple arithmetic: PaymentAmount 1000, TotalPaidAmount
        /// 300 and a new PaidAmount 200 give a TotalPaidAmount of 500 and a RemainingAmount of 500.
        /// A payment larger than the remainder leaves RemainingAmount negative, since nothing here
        /// bounds it.
        /// </summary>
        public IList<TrxPaymentReceiveD> CreateNewPaymentRecvD(TrxPaymentReceiveD Data_PayRecvD)
        {
            TrxPaymentReceiveH ext_Data_PayRecvH = I_PaymentRecvRepository.FindById(Data_PayRecvD.TrxPaymentReceiveHId);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            ext_Data_PayRecvH.TotalPaidAmount = ext_Data_PayRecvH.TotalPaidAmount + Data_PayRecvD.PaidAmount;
            ext_Data_PayRecvH.RemainingAmount = ext_Data_PayRecvH.PaymentAmount - ext_Data_PayRecvH.TotalPaidAmount;

            I_PaymentRecvRepository.Update(ext_Data_PayRecvH);
            I_PaymentRecvDRepository.Create(Data_PayRecvD);
            uow.Commit();
            // The list is read after the commit, so it includes the line just created.
            return I_PaymentRecvDRepository.GetPaymentRecvD_List(Data_PayRecvD.TrxPaymentReceiveHId);
        }

        public IList<TrxPaymentReceiveD> GetPaymentRecvDList_ByPayIds(List<long> _PaymentRecvHIds)
        {
            return I_PaymentRecvDRepository.GetPaymentRecvDList_ByPayIds(_PaymentRecvHIds);
        }
    }
}
