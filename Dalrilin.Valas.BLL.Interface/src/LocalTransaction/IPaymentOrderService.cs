/*
 * Declares the contract for TrxPaymentOrderH records. It covers fetching by id or transaction
 * code, optionally with a method string, plus create, update, and delete by id or by reference
 * number. It also has request-list queries that narrow by one or many pay types, status, payment
 * number, customer ids and office codes.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IPaymentOrderService
    {
        TrxPaymentOrderH getPaymentOrder(long Id);

        TrxPaymentOrderH getPaymentOrderByTrxCode(string trx_code);

        TrxPaymentOrderH getPaymentOrderByTrxCodeMethod(string trx_code, string method);

        /// <summary>
        /// Creation returns a TrxPaymentOrderH, while UpdatePaymentOrder returns nothing.
        /// </summary>
        TrxPaymentOrderH CreateNewPaymentOrder(TrxPaymentOrderH Data_PayOrder);

        void DeletePaymentOrder(long Id);

        void DeletePaymentOrderByRefNo(string _refno);

        TrxPaymentOrderH GetMyPayOrderRequest(long Id, string username);

        IList<TrxPaymentOrderH> GetMyPayOrderReqList(int _paytype);

        /// <summary>
        /// From here the request-list queries come in pairs: one takes a single int pay type, the
        /// other a List&lt;int&gt; of pay types, with otherwise the same status, payment number and
        /// customer-id parameters.
        /// </summary>
        IList<TrxPaymentOrderH> GetMyPayOrderReqListByStatus(int _paytype, int _status);

        IList<TrxPaymentOrderH> GetMyPayOrderManyTypeReqListByStatus(List<int> _paytype, int _status);

        IList<TrxPaymentOrderH> GetMyPayOrderReqListByPayNo(int _paytype, int _status, string _PayNo);

        IList<TrxPaymentOrderH> GetMyPayOrderManyTypeReqListByPayNo(List<int> _paytype, int _status, string _PayNo);

        IList<TrxPaymentOrderH> GetMyPayOrderReqListByCustomers(int _paytype, int _status, string _PayNo, List<long> daftarcust);

        IList<TrxPaymentOrderH> GetMyPayOrderReqListByCustomerTypes(List<int> _paytype, int _status, string _PayNo, List<long> daftarcust);

        void UpdatePaymentOrder(TrxPaymentOrderH Data_PayOrder);

        /// <summary>
        /// The search takes a date range, a teller name, an office code, a status and one pay type.
        /// </summary>
        IList<TrxPaymentOrderH> GetPaymentOrder_AllListSearch(DateTime dtfrom, DateTime dtto, string tellernm, string kodeoffice, int status, int pay_type);

        IList<TrxPaymentOrderH> GetPaymentOrderList_ByListId(List<long> _paymentids);

        /// <summary>
        /// Returns a List rather than an IList, and is the only member here that takes customer ids
        /// together with a list of office codes.
        /// </summary>
        List<TrxPaymentOrderH> GetMyCustomerPaymentOrderNewOpen_List(List<int> _pay_type, string _PaymenNo, int _status, string _username, List<long> listcustomer, List<string> _OfficeCodes);

        IList<TrxPaymentOrderH> GetListPaymentOrder_ByListCode(List<string> PaymentsCode);
    }
}
