/*
 * Declares the data-access contract for TrxPaymentReceiveH records, extending
 * IRepository<TrxPaymentReceiveH> with lookups by code, by TrxLocalHID, by id list, by date range,
 * and by pay type and status. Implementations supply the queries. Callers get back IList or List
 * results, single entities, a generated number string or a decimal value.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IPaymentRecvRepository : IRepository<TrxPaymentReceiveH>
    {
        string GetPaymentRecvNumber();

        IList<TrxPaymentReceiveH> GetPaymentRecv_List(string trxno, string payment_no, int pay_type);

        IList<TrxPaymentReceiveH> GetMyPaymentRecv_List(int pay_type, int status);

        /// <summary>
        /// ManyType variants take a List&lt;int&gt; of pay types where the single-type variants
        /// take one int; the other parameters stay the same.
        /// </summary>
        IList<TrxPaymentReceiveH> GetMyPaymentRecvManyType_List(List<int> pay_type, int status);

        IList<TrxPaymentReceiveH> GetMyPaymentRecv_ListBySearch(int pay_type, int status, string payno);

        IList<TrxPaymentReceiveH> GetMyPaymentRecvManyType_ListBySearch(List<int> pay_type, int status, string payno);

        /// <summary>
        /// The Customer variants add a List&lt;long&gt; of customer ids to the payno search.
        /// </summary>
        IList<TrxPaymentReceiveH> GetMyPaymentRecv_ListBySearchCustomer(int pay_type, int status, string payno, List<long> ListCustomers);

        IList<TrxPaymentReceiveH> GetMyPaymentRecv_ListBySearchCustomerManyPayType(List<int> pay_type, int status, string payno, List<long> ListCustomers);

        IList<TrxPaymentReceiveH> GetMyPaymentRecvNewOpen_List(int pay_type);

        decimal GetPaymentRecv_CustomerTrans(string officecode, long transid, long custid);

        IList<TrxPaymentReceiveH> GetPaymentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, string usernm, string officecode, int status, int pay_type);

        /// <summary>
        /// Unlike the other methods, this returns PaymentUnion rows rather than TrxPaymentReceiveH
        /// entities.
        /// </summary>
        IList<PaymentUnion> GetAllPayment_Search(DateTime dtfrom, DateTime dtto, int status);

        IList<TrxPaymentReceiveH> GetListPaymentReceive_ByListId(List<long> PaymentsId);
        List<TrxPaymentReceiveH> GetMyCustomerPaymentRecvNewOpen_List(List<int> pay_type, string PaymenNo, int status, string username, List<string> OfficeCodes);

        TrxPaymentReceiveH FindByCode(string Code);

        TrxPaymentReceiveH FindByTrxLocahHID(long TrxLocalHID);

        TrxPaymentReceiveH FindByTrxLocahHIDMethod(long TrxLocalHID, string TrfMethod);

        IList<TrxPaymentReceiveH> GetTrxPaymentsByCode(List<string> Code);
    }
}
