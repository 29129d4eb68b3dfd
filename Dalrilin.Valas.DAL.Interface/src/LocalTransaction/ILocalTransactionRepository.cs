/*
 * Declares the repository contract for the TrxLocalH header entity. Its members mirror
 * ILocalTransactionRepository's sibling ILocalTransactionRefTransRepository, with the same task
 * lists, number generators, stamp check, searches and locking queries. It also adds one method
 * that reaches a TrxLocalD detail by id. Every list and lookup here returns TrxLocalH, apart from
 * the DailyTransactionMain searches, NewDealList and the detail lookup.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ILocalTransactionRepository : IRepository<TrxLocalH>
    {
        IList<TrxLocalH> GetPrepValasTasksToDo(long userid, string officeCode);
        IList<TrxLocalH> GetCheckValasTasksToDo(long userid, string officeCode);
        IList<TrxLocalH> GetPenyerahanValasTasksToDo(long userid, string officeCode);
        string GetNewReqNumber_WeBuyBN();
        string GetNewReqNumber_WeSellBN();
        string GetNewReqNumber_InvPrint();

        /// <summary>
        /// Returns only a bool for a tmpStamp string.
        /// </summary>
        bool ExistTransaction(string tmpStamp);

        /// <summary>
        /// The shift is an int and the sources are a List&lt;int&gt;; the office is identified by a
        /// code string throughout this interface.
        /// </summary>
        IList<TrxLocalH> GetTransactionBuySellOpen(long CustId, string officeCode, int shifttype, List<int> src);
        IList<TrxLocalH> GetAllTransactionBuySell(long CustId, string officeCode);
         TrxLocalH GetTransactionByNo(string _TrxNo);
        IList<TrxLocalH> GetTransactionListByNo(List<string> _TrxNo);
        IList<TrxLocalH> GetTransactionSell_CloseChecker(int shift, string officeCode);
        IList<TrxLocalH> GetAllTransactionBuySellSearch(DateTime dtfrom, DateTime dtto, string officeCode, int shifttype);
        IList<TrxLocalH> GetAllTransactionBuySellList(string officeCode, List<int> Src);
        IList<TrxLocalH> GetAllTransactionBuySellList_ForMonitoring(string officeCode, List<int> Src);
        IList<TrxLocalH> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Src);
        List<NewDealList> GetListNewDeal(string OfficeCode);

        /// <summary>
        /// Both office searches take the same date span and office code and return
        /// DailyTransactionMain rows.
        /// </summary>
        IList<DailyTransactionMain> GetOfficeTransactionBuySellSearchTidakOK(DateTime dtfrom, DateTime dtto, string officeCode);
        IList<DailyTransactionMain> GetOfficeTransactionBuySellSearchOK(DateTime dtfrom, DateTime dtto, string officeCode);
        /// <summary>
        /// The locking queries return List rather than IList and take office codes as a string
        /// array with an isbackdate flag.
        /// </summary>
        List<TrxLocalH> GetLockingTransactionSell(DateTime dtlocking_after, string[] officeCodes, bool isbackdate);
        List<TrxLocalH> GetLockingTransactionBuy(DateTime dtlocking_after, string[] officeCodes, bool isbackdate);

        /// <summary>
        /// These variants drop the office and isbackdate arguments and keep only the date.
        /// </summary>
        List<TrxLocalH> GetAllLockingTransactionSell(DateTime dtlocking_after);
        List<TrxLocalH> GetAllLockingTransactionBuy(DateTime dtlocking_after);

        long GetCountTransactionByCustId(long CustId);
        IList<TrxLocalH> GetTransactionListByInvNo(string InvNo);
        /// <summary>
        /// This is the only member that returns a TrxLocalD detail rather than a header, keyed by a
        /// long detail_id.
        /// </summary>
        TrxLocalD GetTrxLocalD(long detail_id);
    }
}
