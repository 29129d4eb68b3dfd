/*
 * Declares the repository contract for TrxPaymentOrderH. It adds a number generator and lookups by
 * payment number, reference number, ids or codes. The list queries come in pairs: one form takes a
 * single int pay_type and a ManyType form takes a List<int>. Further variants add a payment number
 * search string and a list of customer ids.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IPaymentOrderRepository : IRepository<TrxPaymentOrderH>
    {
        string GetPaymentOrderNumber();
        IList<TrxPaymentOrderH> GetPaymentOrder_List(string payment_no, int pay_type);
        /// <summary>
        /// The int status is paired with the pay type; the search variants below add a payno
        /// string.
        /// </summary>
        IList<TrxPaymentOrderH> GetMyPaymentOrder_List(int pay_type, int status);
        IList<TrxPaymentOrderH> GetMyPaymentOrderManyType_List(List<int> pay_type, int status);
        IList<TrxPaymentOrderH> GetMyPaymentOrder_ListBySearch(int pay_type, int status, string payno);
        IList<TrxPaymentOrderH> GetMyPaymentOrderManyType_ListBySearch(List<int> pay_type, int status, string payno);
        /// <summary>
        /// ListCustomers is a list of long customer ids, applied next to pay type, status and
        /// payno.
        /// </summary>
        IList<TrxPaymentOrderH> GetMyPaymentOrder_ListBySearchCustomer(int pay_type, int status, string payno, List<long> ListCustomers);
        IList<TrxPaymentOrderH> GetMyPaymentOrder_ListBySearchCustomerManyPayType(List<int> pay_type, int status, string payno, List<long> ListCustomers);
        IList<TrxPaymentOrderH> GetMyPaymentOrderNewOpen_List(int pay_type);
        /// <summary>
        /// Takes a user name string and an office code string, not ids, together with a date span.
        /// </summary>
        IList<TrxPaymentOrderH> GetPaymentOrder_AllListSearch(DateTime dtfrom, DateTime dtto, string usernm,string officecode, int status, int pay_type);
        TrxPaymentOrderH GetPaymentOrder_RefNo(string refno);
        /// <summary>
        /// The same reference-number lookup with an added method string, still returning a single
        /// record.
        /// </summary>
        TrxPaymentOrderH GetPaymentOrder_RefNoMethod(string refno, string method);
        IList<TrxPaymentOrderH> GetListPaymentOrder_ByListId(List<long> PaymentsId);
        /// <summary>
        /// Returns List rather than IList and takes several office codes along with a user name.
        /// </summary>
        List<TrxPaymentOrderH> GetMyCustomerPaymentOrderNewOpen_List(List<int> pay_type, string PaymenNo, int status, string username, List<string> OfficeCodes);

        /// <summary>
        /// The code-based counterpart of GetListPaymentOrder_ByListId, taking strings instead of
        /// long ids.
        /// </summary>
        IList<TrxPaymentOrderH> GetListPaymentOrder_ByListCode(List<string> PaymentsCode);
    }
}
