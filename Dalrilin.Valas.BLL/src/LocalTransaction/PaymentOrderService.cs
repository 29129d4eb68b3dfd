/*
 * Creates, reads, updates and deletes payment order headers, mostly by passing filters straight to
 * the repository. CreateNewPaymentOrder takes a number from the repository, checks the requester
 * and saves. GetMyPayOrderRequest lets the first user who opens an order with PaymentStatus 1
 * claim it by moving it to status 2, and then hides it from every other user. Each write opens a
 * unit of work and commits it after its repository calls.
 */
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;

using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class PaymentOrderService : PagingService, IPaymentOrderService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IPaymentOrderRepository I_PaymentOrderRepository;

        public PaymentOrderService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
                        IPaymentOrderRepository _PaymentOrderRepository
                        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_PaymentOrderRepository = _PaymentOrderRepository;
        }

        public TrxPaymentOrderH getPaymentOrder(long Id)
        {
            return I_PaymentOrderRepository.FindById(Id);
        }

        public TrxPaymentOrderH getPaymentOrderByTrxCode(string trx_code)
        {
            TrxPaymentOrderH result = I_PaymentOrderRepository.GetPaymentOrder_RefNo(trx_code);
            return result;
        }

        public TrxPaymentOrderH getPaymentOrderByTrxCodeMethod(string trx_code, string method)
        {
            TrxPaymentOrderH result = I_PaymentOrderRepository.GetPaymentOrder_RefNoMethod(trx_code, method);
            return result;
        }

        /// <summary>
        /// The number is assigned before validation, so the caller's object already holds it even
        /// if validation throws. The same instance is returned after the commit.
        /// </summary>
        public TrxPaymentOrderH CreateNewPaymentOrder(TrxPaymentOrderH Data_PayOrder)
        {
            Data_PayOrder.TrxPaymentOrderNo = I_PaymentOrderRepository.GetPaymentOrderNumber();

            ValidatePayOrderCreate(Data_PayOrder);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            
            I_PaymentOrderRepository.Create(Data_PayOrder);
            uow.Commit();
            return Data_PayOrder;
        }

        public void DeletePaymentOrder(long Id)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            I_PaymentOrderRepository.Delete(Id);
            uow.Commit();
        }

        /// <summary>
        /// An unknown reference number deletes nothing and raises no error. The empty unit of work
        /// is still committed.
        /// </summary>
        public void DeletePaymentOrderByRefNo(string _refno)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            TrxPaymentOrderH order = I_PaymentOrderRepository.GetPaymentOrder_RefNo(_refno);
            if (order != null)
            {
                I_PaymentOrderRepository.Delete(order);
            }

            uow.Commit();
        }

        /// <summary>
        /// Status 1 is claimed: the caller becomes OpenByUsername and the status becomes 2. Any
        /// other status returns the order only to the user in OpenByUsername. So when user A opens
        /// a fresh order, A gets it, and a later call by user B gets null while A still gets the
        /// order.
        /// </summary>
        public TrxPaymentOrderH GetMyPayOrderRequest(long Id, string username)
        {
            TrxPaymentOrderH data = I_PaymentOrderRepository.FindById(Id);
            if (data.PaymentStatus == 1)
            {
                IUnitOfWork uow = m_unitOfWorkFactory.Create();
                data.OpenByUsername = username;
                data.PaymentStatus = 2;
                I_PaymentOrderRepository.Update(data);
                uow.Commit();
            }
            else
            {
                bool blocked = false;
                if (data.OpenByUsername != username)
                {
                    blocked = true;
                }
                if (blocked)
                {
                    data = null;
                }
            }
            return data;
        }

        /// <summary>
        /// The lookups below forward their filters unchanged. The list-type parameters let one
        /// query cover several payment types.
        /// </summary>
        public IList<TrxPaymentOrderH> GetMyPayOrderReqList(int _paytype)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrderNewOpen_List(_paytype);
        }

        public IList<TrxPaymentOrderH> GetMyPayOrderReqListByStatus(int _paytype, int _status)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrder_List(_paytype, _status);
        }

        public IList<TrxPaymentOrderH> GetMyPayOrderManyTypeReqListByStatus(List<int> _paytype, int _status)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrderManyType_List(_paytype, _status);
        }

        public IList<TrxPaymentOrderH> GetMyPayOrderReqListByPayNo(int _paytype, int _status, string _PayNo)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrder_ListBySearch(_paytype, _status, _PayNo);
        }

        public IList<TrxPaymentOrderH> GetMyPayOrderManyTypeReqListByPayNo(List<int> _paytype, int _status, string _PayNo)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrderManyType_ListBySearch(_paytype, _status, _PayNo);
        }

        public IList<TrxPaymentOrderH> GetMyPayOrderReqListByCustomers(int _paytype, int _status, string _PayNo, List<long> daftarcust)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrder_ListBySearchCustomer(_paytype, _status, _PayNo, daftarcust);
        }

        public IList<TrxPaymentOrderH> GetMyPayOrderReqListByCustomerTypes(List<int> _paytype, int _status, string _PayNo, List<long> daftarcust)
        {
            return I_PaymentOrderRepository.GetMyPaymentOrder_ListBySearchCustomerManyPayType(_paytype, _status, _PayNo, daftarcust);
        }

        /// <summary>
        /// Saves the given header as it is; unlike CreateNewPaymentOrder, no validation runs here.
        /// </summary>
        public void UpdatePaymentOrder(TrxPaymentOrderH Data_PayOrder)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            I_PaymentOrderRepository.Update(Data_PayOrder);
            uow.Commit();
        }

        public IList<TrxPaymentOrderH> GetPaymentOrder_AllListSearch(DateTime dtfrom, DateTime dtto, string tellernm, string kodeoffice, int status, int pay_type)
        {
            DateTime dt_from = dtfrom.AddDays(-1);
            // The upper bound passed on is one day after dtto and keeps its time of day, so 17:00
            // on the last day becomes 17:00 on the next day.
            DateTime dt_to = dtto.AddDays(1);
            if (dtfrom.Date == dtfrom.Date)
            {
                // The lower bound passed on is midnight of dtfrom's day, because this comparison
                // always holds.
                dt_from = dtfrom.Date;
            }
            return I_PaymentOrderRepository.GetPaymentOrder_AllListSearch(dt_from, dt_to, tellernm, kodeoffice, status, pay_type);
        }

        public IList<TrxPaymentOrderH> GetPaymentOrderList_ByListId(List<long> _paymentids)
        {
            return I_PaymentOrderRepository.GetListPaymentOrder_ByListId(_paymentids);
        }

        /// <summary>
        /// The office, status and user filters run in the repository. The customer filter is
        /// applied in memory afterwards, and a null or empty listcustomer leaves the list
        /// unfiltered.
        /// </summary>
        public List<TrxPaymentOrderH> GetMyCustomerPaymentOrderNewOpen_List(List<int> _pay_type, string _PaymenNo, int _status, string _username, List<long> listcustomer, List<string> _OfficeCodes)
        {
            List<TrxPaymentOrderH> blo = I_PaymentOrderRepository.GetMyCustomerPaymentOrderNewOpen_List(_pay_type, _PaymenNo, _status, _username, _OfficeCodes);
            if (listcustomer != null)
            {
                if (listcustomer.Count > 0)
                {
                    blo = blo.Where(x => listcustomer.Contains(x.CustId)).ToList();
                }
            }
            return blo;
        }

        public IList<TrxPaymentOrderH> GetListPaymentOrder_ByListCode(List<string> PaymentsCode)
        {
            return I_PaymentOrderRepository.GetListPaymentOrder_ByListCode(PaymentsCode);
        }

        /// <summary>
        /// The only rule is a non-empty ReqByUsername. On failure, the result lists the value of
        /// TrxPaymentMethod as its member name, and HandleBusinessValidation builds the exception
        /// that is thrown.
        /// </summary>
        private void ValidatePayOrderCreate(TrxPaymentOrderH PaymentOrder)
        {
            List<ValidationResult> lsVal = new List<ValidationResult>();

            if (string.IsNullOrEmpty(PaymentOrder.ReqByUsername))
            {
                lsVal.Add(new ValidationResult("USER SESSION IS NULL",
                                             new[] { PaymentOrder.TrxPaymentMethod }));
                throw Dalrilin.Exception.ExceptionHandling.HandleBusinessValidation(lsVal);
            }
        }

    }
}
