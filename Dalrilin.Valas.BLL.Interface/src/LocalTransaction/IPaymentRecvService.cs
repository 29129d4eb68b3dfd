/*
 * Declares the contract for TrxPaymentReceiveH records. It covers fetch by id or code, fetch by a
 * TrxLocalH id with or without a method string, create (plain or through the anonymous variant),
 * update and delete, and request-list queries by pay type, status, number, customers and offices.
 * It also covers a decimal cash total per office, transaction and customer, and a date-range
 * search returning PaymentUnion rows.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IPaymentRecvService
    {
        TrxPaymentReceiveH getPaymentRecv(long Id);

        TrxPaymentReceiveH CreateNewPaymentRecv(TrxPaymentReceiveH Data_PayRecv);

        /// <summary>
        /// Takes and returns the same types as CreateNewPaymentRecv.
        /// </summary>
        TrxPaymentReceiveH CreateNewPaymentRecvWithAnonim(TrxPaymentReceiveH Data_PayRecv);

        TrxPaymentReceiveAnonim getPaymentRecvAnonim(long Id);

        TrxPaymentReceiveH FindByCode(string Code);

        /// <summary>
        /// Looks up by a TrxLocalH id; the next member adds a method string, as
        /// getPaymentOrderByTrxCodeMethod does in IPaymentOrderService.
        /// </summary>
        TrxPaymentReceiveH FindByTrxLocahHID(long TrxLocalHID);

        TrxPaymentReceiveH FindByTrxLocahHIDMethod(long TrxLocalHID,string Method);

        void UpdatePaymentRecv(TrxPaymentReceiveH Data_PayRecv);

        void DeletePaymentRecv(long Id);

        TrxPaymentReceiveH GetMyPayRecvRequest(long Id, string username);

        IList<TrxPaymentReceiveH> GetMyPayRecvReqList(int _paytype);

        /// <summary>
        /// From here the request-list queries come in pairs: one takes a single int pay type, the
        /// other a List&lt;int&gt; of pay types, with otherwise the same status, payment number and
        /// customer-id parameters.
        /// </summary>
        IList<TrxPaymentReceiveH> GetMyPayRecvReqListByStatus(int _paytype, int _status);

        IList<TrxPaymentReceiveH> GetMyPayRecvManyTypeReqListByStatus(List<int> _paytype, int _status);

        IList<TrxPaymentReceiveH> GetMyPayRecvReqListByPayNo(int _paytype, int _status, string _PayNo);

        IList<TrxPaymentReceiveH> GetMyPayRecvManyTypeReqListByPayNo(List<int> _paytype, int _status, string _PayNo);

        IList<TrxPaymentReceiveH> GetMyPayRecvReqListByCustomers(int _paytype, int _status, string _PayNo, List<long> daftarcust);

        IList<TrxPaymentReceiveH> GetMyPayRecvReqListByCustomerTypes(List<int> _paytype, int _status, string _PayNo, List<long> daftarcust);

        /// <summary>
        /// Returns one decimal total for an office code, a transaction id and a customer id.
        /// </summary>
        decimal GetTotalPayRecvCash(string ofc_code, long TrxId, long Cust_Id);

        IList<TrxPaymentReceiveH> GetPaymentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, string tellernm, string kodeoffice, int status,int pay_type);

        /// <summary>
        /// Returns PaymentUnion rows rather than TrxPaymentReceiveH, and takes no teller or office
        /// filter, unlike GetPaymentRecv_AllListSearch.
        /// </summary>
        IList<PaymentUnion> GetAllPayment_BySearch(DateTime dtfrom, DateTime dtto, int status, int typePaymentsrc);

        IList<TrxPaymentReceiveH> GetPaymentRecvList_ByListId(List<long> _paymentids);

        /// <summary>
        /// Returns a List rather than an IList, and takes customer ids together with a list of
        /// office codes.
        /// </summary>
        List<TrxPaymentReceiveH> GetMyCustomerPaymentRecvNewOpen_List(List<int> _pay_type, string _PaymenNo, int _status, string _username, List<long> listcustomer, List<string> _OfficeCodes);

        IList<TrxPaymentReceiveH> GetTrxPaymentsByCode(List<string> Code);
    }
}
