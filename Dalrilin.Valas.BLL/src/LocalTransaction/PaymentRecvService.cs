/*
 * Wraps the payment-receive repositories as a service. Reads and searches pass straight to a
 * repository, while each write opens a unit of work from the injected factory, runs the repository
 * call and then commits. A new receive gets its number from the repository before the unit of work
 * opens, and the anonymous variant saves a linked anonymous record keyed by that number in the
 * same commit. A teller claim step moves a status-1 receive to status 2 under the caller's
 * username, and from then on hands it only to that user. The date searches widen the requested
 * range to whole days, and some searches filter the repository results again in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Unity;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class PaymentRecvService : PagingService, IPaymentRecvService
    {

        /// <summary>
        /// Resolved by Unity under the name ValasContextUoW; every write method creates a unit of
        /// work from it and commits it after the repository call.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IPaymentRecvRepository I_PaymentRecvRepository;
        private readonly IPaymentRecvAnonimRepository I_PaymentRecvAnonimRepository;
        
        public PaymentRecvService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory, IPaymentRecvRepository _PaymentRecvRepository, IPaymentRecvAnonimRepository _PaymentRecvAnonimRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.I_PaymentRecvRepository = _PaymentRecvRepository;
            this.I_PaymentRecvAnonimRepository = _PaymentRecvAnonimRepository;
        }

        /// <summary>
        /// Reads like this one use no unit of work; only the write methods create and commit one.
        /// </summary>
        public TrxPaymentReceiveH getPaymentRecv(long Id)
        {
            return this.I_PaymentRecvRepository.FindById(Id);
        }

        public TrxPaymentReceiveH CreateNewPaymentRecv(TrxPaymentReceiveH Data_PayRecv)
        {
            // The receive number is fetched before the unit of work is created, so the record
            // passed in is saved with that number and the same instance is returned to the caller.
            Data_PayRecv.TrxPaymentReceiveNo = this.I_PaymentRecvRepository.GetPaymentRecvNumber();
            var unitOfWork = this.m_unitOfWorkFactory.Create();
            I_PaymentRecvRepository.Create(Data_PayRecv);
            unitOfWork.Commit();
            return Data_PayRecv;

        }
        public TrxPaymentReceiveH CreateNewPaymentRecvWithAnonim(TrxPaymentReceiveH Data_PayRecv)
        {
            Data_PayRecv.TrxPaymentReceiveNo = this.I_PaymentRecvRepository.GetPaymentRecvNumber();
            TrxPaymentReceiveAnonim addpayanonim = new TrxPaymentReceiveAnonim();
            // The anonymous record starts with nothing moved. Its code is the new receive number,
            // which links it to the receive, and the whole payment amount is still unmoved, e.g. a
            // payment of 500 gives RemainingUnmoveAmount 500 and both moved flags 0.
            addpayanonim.PR_ID = 0;
            addpayanonim.PR_CODE = Data_PayRecv.TrxPaymentReceiveNo;
            addpayanonim.RemainingUnmoveAmount = Data_PayRecv.PaymentAmount;
            addpayanonim.IsHalfMoved = 0;
            addpayanonim.IsFullMoved = 0;
            addpayanonim.MovedUserId = 0;
            addpayanonim.Note = Data_PayRecv.Note;
            // Both creates run before the single Commit, so the anonymous record and the receive
            // are written through the same unit of work.
            var unitOfWork = this.m_unitOfWorkFactory.Create();           
            this.I_PaymentRecvAnonimRepository.Create(addpayanonim);
            I_PaymentRecvRepository.Create(Data_PayRecv);
            unitOfWork.Commit();
            return Data_PayRecv;           
        }

        public TrxPaymentReceiveAnonim getPaymentRecvAnonim(long Id)
        {
            return this.I_PaymentRecvAnonimRepository.FindById(Id);
        }

        public TrxPaymentReceiveH FindByCode(string Code)
        {
            return this.I_PaymentRecvRepository.FindByCode(Code);
        }

        public TrxPaymentReceiveH FindByTrxLocahHID(long TrxLocalHID)
        {
            return this.I_PaymentRecvRepository.FindByTrxLocahHID(TrxLocalHID);
        }

        public TrxPaymentReceiveH FindByTrxLocahHIDMethod(long TrxLocalHID,string Method)
        {
            return this.I_PaymentRecvRepository.FindByTrxLocahHIDMethod(TrxLocalHID, Method);
        }

        /// <summary>
        /// Update and delete follow the same pattern as create: open a unit of work, call the
        /// repository, then commit.
        /// </summary>
        public void UpdatePaymentRecv(TrxPaymentReceiveH Data_PayRecv)
        {
            var unitOfWork = this.m_unitOfWorkFactory.Create();
            I_PaymentRecvRepository.Update(Data_PayRecv);
            unitOfWork.Commit();

        }

        public void DeletePaymentRecv(long Id)
        {
            var unitOfWork = this.m_unitOfWorkFactory.Create();
            I_PaymentRecvRepository.Delete(Id);
            unitOfWork.Commit();
        }


        /// <summary>
        /// Status 1 means no teller has opened the receive yet, so the first caller claims it. For
        /// other statuses, a caller gets the record only if they are the user stored in
        /// OpenByUsername.
        /// </summary>
        public TrxPaymentReceiveH GetMyPayRecvRequest(long Id, string username)
        {
            TrxPaymentReceiveH _trxpayrecv = this.I_PaymentRecvRepository.FindById(Id);
            if (_trxpayrecv.PaymentStatus == 1)
            {
                var unitOfWork = this.m_unitOfWorkFactory.Create();
                _trxpayrecv.OpenByUsername = username;
                _trxpayrecv.PaymentStatus = 2; //di open tellernya
                this.I_PaymentRecvRepository.Update(_trxpayrecv);
                unitOfWork.Commit();

            }
            else
            {
                // For any status other than 1 nothing is saved; the record goes only to its
                // opener, e.g. if user A claimed it and user B asks, B receives null.
                bool isdenied = false;
                if (_trxpayrecv.OpenByUsername != username)
                {
                    isdenied = true;
                }
                if (isdenied) {
                    _trxpayrecv = null;
                }

            }
            return _trxpayrecv;
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvReqList(int _paytype)
        {
            return this.I_PaymentRecvRepository.GetMyPaymentRecvNewOpen_List(_paytype);
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvReqListByStatus(int _paytype, int _status)
        {
            return this.I_PaymentRecvRepository.GetMyPaymentRecv_List(_paytype,_status);
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvManyTypeReqListByStatus(List<int> _paytype, int _status)
        {
            return this.I_PaymentRecvRepository.GetMyPaymentRecvManyType_List(_paytype, _status);
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvReqListByPayNo(int _paytype, int _status, string _PayNo)
        {
            return this.I_PaymentRecvRepository.GetMyPaymentRecv_ListBySearch(_paytype, _status, _PayNo);
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvManyTypeReqListByPayNo(List<int> _paytype, int _status, string _PayNo)
        {
           return this.I_PaymentRecvRepository.GetMyPaymentRecvManyType_ListBySearch(_paytype, _status, _PayNo);
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvReqListByCustomers(int _paytype, int _status, string _PayNo, List<long> daftarcust)
        {
            return this.I_PaymentRecvRepository.GetMyPaymentRecv_ListBySearchCustomer(_paytype,_status,_PayNo,daftarcust);
        }

        public IList<TrxPaymentReceiveH> GetMyPayRecvReqListByCustomerTypes(List<int> _paytype, int _status, string _PayNo, List<long> daftarcust)
        {
            return this.I_PaymentRecvRepository.GetMyPaymentRecv_ListBySearchCustomerManyPayType(_paytype, _status, _PayNo, daftarcust);
        }



        /// <summary>
        /// The total for the office code, transaction and customer is worked out by the repository;
        /// this method only forwards the arguments.
        /// </summary>
        public decimal GetTotalPayRecvCash(string ofc_code, long TrxId, long Cust_Id)
        {
            return I_PaymentRecvRepository.GetPaymentRecv_CustomerTrans(ofc_code, TrxId, Cust_Id);
        }

        public IList<TrxPaymentReceiveH> GetPaymentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, string tellernm, string kodeoffice, int status,int pay_type)
        {
            // The lower bound ends up as midnight of dtfrom and the upper bound is dtto plus one
            // day, e.g. 14:30 on day 5 to 09:00 on day 7 is searched as 00:00 on day 5 to 09:00 on
            // day 8.
            DateTime dateawal = dtfrom.AddDays(-1);
            DateTime dateakhir = dtto.AddDays(1);
            if (dtfrom.Date == dtfrom.Date)
            {
                dateawal = dtfrom.Date;
            }

            return I_PaymentRecvRepository.GetPaymentRecv_AllListSearch(dateawal,dateakhir,tellernm,kodeoffice,status,pay_type);
        }

        public IList<PaymentUnion> GetAllPayment_BySearch(DateTime dtfrom, DateTime dtto, int status, int typePaymentsrc)
        {
            // The same widening applies here: midnight of dtfrom up to dtto plus one day.
            DateTime dateawal = dtfrom.AddDays(-1);
            DateTime dateakhir = dtto.AddDays(1);
            if (dtfrom.Date == dtfrom.Date)
            {
                dateawal = dtfrom.Date;
            }
     

            var dataPaymentrec = I_PaymentRecvRepository.GetAllPayment_Search(dateawal, dateakhir, status);

            // Results are filtered again in memory to a RequestDate within the widened bounds,
            // inclusive at both ends. A typePaymentsrc of 0 keeps every source type, while any
            // other value keeps only a matching PaymentSourceTypeNumber. A null result from the
            // repository is returned as null.
            if (dataPaymentrec != null && typePaymentsrc != 0)
            {
                dataPaymentrec = dataPaymentrec.Where(x => x.PaymentSourceTypeNumber == typePaymentsrc).Where(x => x.RequestDate >= dateawal && x.RequestDate <= dateakhir).ToList();
            }
            else if (dataPaymentrec != null)
            {
                dataPaymentrec = dataPaymentrec.Where(x => x.RequestDate >= dateawal && x.RequestDate <= dateakhir).ToList();
            }


            return dataPaymentrec;
        }

        public IList<TrxPaymentReceiveH> GetPaymentRecvList_ByListId(List<long> _paymentids)
        {
            return I_PaymentRecvRepository.GetListPaymentReceive_ByListId(_paymentids);
        }

        public List<TrxPaymentReceiveH> GetMyCustomerPaymentRecvNewOpen_List(List<int> _pay_type, string _PaymenNo, int _status, string _username, List<long> listcustomer, List<string> _OfficeCodes)
        {
           // The repository filters by type, number, status, user and offices; listcustomer is
           // applied afterwards in memory.
           var _DataTrxPayment = I_PaymentRecvRepository.GetMyCustomerPaymentRecvNewOpen_List(_pay_type, _PaymenNo, _status, _username, _OfficeCodes);

            // A null or empty customer list leaves the repository result unfiltered, so every
            // customer's receives are returned.
            if (listcustomer != null)
            {
                if (listcustomer.Count > 0)
                {
                    // Contains on a List scans it, so this filter costs roughly the result size
                    // times the number of customers.
                    _DataTrxPayment = _DataTrxPayment.Where(x => listcustomer.Contains(x.CustId)).ToList();
                }

            }

            return _DataTrxPayment;
        }

        public IList<TrxPaymentReceiveH> GetTrxPaymentsByCode(List<string> Code)
        {
            return I_PaymentRecvRepository.GetTrxPaymentsByCode(Code);
        }
    }
}
