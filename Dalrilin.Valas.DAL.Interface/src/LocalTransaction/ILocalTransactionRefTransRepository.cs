/*
 * Declares the repository contract for TrxLocalHRefTrans. Its members match those of
 * ILocalTransactionRepository one for one, except that here there is no detail lookup and results
 * are TrxLocalHRefTrans. It covers task lists by user and office, number generators, a stamp
 * existence check and lookups by customer, number or invoice number. It also adds date-span and
 * shift searches, and locking queries by date. Any change to one of the two interfaces likely
 * needs the same change in the other, or callers written against both will diverge.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ILocalTransactionRefTransRepository : IRepository<TrxLocalHRefTrans>
    {
        IList<TrxLocalHRefTrans> GetPrepValasTasksToDo(long userid, string officeCode);
        IList<TrxLocalHRefTrans> GetCheckValasTasksToDo(long userid, string officeCode);
        IList<TrxLocalHRefTrans> GetPenyerahanValasTasksToDo(long userid, string officeCode);
        string GetNewReqNumber_WeBuyBN();
        string GetNewReqNumber_WeSellBN();
        string GetNewReqNumber_InvPrint();

        /// <summary>
        /// Answers with a bool for a tmpStamp string rather than returning the matching record.
        /// </summary>
        bool ExistTransaction(string tmpStamp);

        /// <summary>
        /// The List&lt;int&gt; src argument lets one call name several source values alongside a
        /// shift type.
        /// </summary>
        IList<TrxLocalHRefTrans> GetTransactionBuySellOpen(long CustId, string officeCode, int shifttype, List<int> src);
        IList<TrxLocalHRefTrans> GetAllTransactionBuySell(long CustId, string officeCode);
        TrxLocalHRefTrans GetTransactionByNo(string _TrxNo);
        IList<TrxLocalHRefTrans> GetTransactionListByNo(List<string> _TrxNo);
        IList<TrxLocalHRefTrans> GetTransactionSell_CloseChecker(int shift, string officeCode);
        IList<TrxLocalHRefTrans> GetAllTransactionBuySellSearch(DateTime dtfrom, DateTime dtto, string officeCode, int shifttype);
        IList<TrxLocalHRefTrans> GetAllTransactionBuySellList(string officeCode, List<int> Src);
        IList<TrxLocalHRefTrans> GetAllTransactionBuySellList_ForMonitoring(string officeCode, List<int> Src);
        IList<TrxLocalHRefTrans> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Src);
        List<NewDealList> GetListNewDeal(string OfficeCode);

        /// <summary>
        /// The TidakOK and OK searches take identical arguments and both return
        /// DailyTransactionMain rows.
        /// </summary>
        IList<DailyTransactionMain> GetOfficeTransactionBuySellSearchTidakOK(DateTime dtfrom, DateTime dtto, string officeCode);
        IList<DailyTransactionMain> GetOfficeTransactionBuySellSearchOK(DateTime dtfrom, DateTime dtto, string officeCode);
        /// <summary>
        /// Office codes arrive as a string array here, and isbackdate is passed through next to the
        /// date.
        /// </summary>
        List<TrxLocalHRefTrans> GetLockingTransactionSell(DateTime dtlocking_after, string[] officeCodes, bool isbackdate);
        List<TrxLocalHRefTrans> GetLockingTransactionBuy(DateTime dtlocking_after, string[] officeCodes, bool isbackdate);

        /// <summary>
        /// The GetAll locking variants take only the date, with no office codes and no isbackdate.
        /// </summary>
        List<TrxLocalHRefTrans> GetAllLockingTransactionSell(DateTime dtlocking_after);
        List<TrxLocalHRefTrans> GetAllLockingTransactionBuy(DateTime dtlocking_after);

        /// <summary>
        /// Returns a count as a long instead of loading the matching rows.
        /// </summary>
        long GetCountTransactionByCustId(long CustId);
        IList<TrxLocalHRefTrans> GetTransactionListByInvNo(string InvNo);
    }
}
