/*
 * Declares the service contract over local transaction headers (TrxLocalH) and their detail lines
 * (TrxLocalD). It covers creating and deleting dealings, single-header actions that return
 * nothing, and reopen actions that also take a new status code. It also covers lookups by id,
 * transaction number, invoice number, customer, office, shift and source list, and locking lists
 * returned as string-to-string dictionaries.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ILocalTransactionService
    {
        /// <summary>
        /// Both headers are passed by ref, so an implementation may assign new objects to the
        /// caller's variables; callers must pass assignable variables and read them back after the
        /// call. Each side has its own flag (HasBuyTrans, HasSellTrans) and its own time stamp
        /// string, and one Shift number serves both.
        /// </summary>
        void CreateNewDealing(ref TrxLocalH WeBuy, ref TrxLocalH WeSell, bool HasBuyTrans, bool HasSellTrans, int Shift, string timeStamp_buy, string timeStamp_sell);

        TrxLocalH GetTrxLocalHById(long trxLocalHId);

        IList<TrxLocalH> GetGetTransactionByInvNo(string InvNo);

        /// <summary>
        /// This lookup and the next two share one parameter shape: the header id, a user id, an
        /// office code and a SentRecvId.
        /// </summary>
        TrxLocalH GetMyPrepareWeSell(long Id, long userid, string officecode, long SentRecvId);

        TrxLocalH GetMyCheckWeSell(long Id, long userid, string officecode, long SentRecvId);

        TrxLocalH GetMyPenyerahanWeSell(long Id, long userid, string officecode, long SentRecvId);

        void DeleteDealing(long Id);

        void PrepareValas(TrxLocalH trxLocalH);

        void PrepareNCheckedValas(TrxLocalH trxLocalH);

        /// <summary>
        /// Like the other two reopen members, this takes the target status as a plain int beside
        /// the header.
        /// </summary>
        void ReOpenPrepareValas(TrxLocalH trxLocalH, int NewStatus);

        void CheckValas(TrxLocalH trxLocalH);

        void ReOpenCheckerValas(TrxLocalH trxLocalH, int NewStatus);

        void ReOpenPenyerahanValas(TrxLocalH trxLocalH, int NewStatus);

        void PenyerahanValas(TrxLocalH trxLocalH);

        void PenyerahanValasPickUp(TrxLocalH trxLocalH);

        void UpdateTrxLocalH(TrxLocalH trxLocalH);

        IList<TrxLocalH> GetPrepValasTasksToDo(long userid, string officeCode);

        IList<TrxLocalH> GetCheckValasTasksToDo(long userid, string officeCode);

        IList<TrxLocalH> GetPenyerahanValasTasksToDo(long userid, string officeCode);

        /// <summary>
        /// Source is a list of int codes; the same kind of list is taken by the list, monitoring
        /// and task-assignment queries below.
        /// </summary>
        IList<TrxLocalH> GetTransactionBuySell(long CustId, string officeCode, int shift, List<int> Source);

        TrxLocalH GetTransactionByNo(string Trans_No);

        string GetInvoicePrintNumber();

        IList<TrxLocalH> GetTransactionByInvNo(string InvNo);

        IList<TrxLocalH> GetShiftCheckerValas(int shifttype, string officeCode);

        /// <summary>
        /// Takes a list of customer ids and a date range, where GetTransactionBuySell takes a
        /// single customer and no dates.
        /// </summary>
        IList<TrxLocalH> GetTransactionBuySellBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, string officeCode, int shift);

        IList<TrxLocalH> GetTransactionBuySellList(string officeCode, List<int> Source);

        IList<TrxLocalH> GetTransactionBuySellList_ForMonitoring(string officeCode, List<int> Source);

        IList<TrxLocalH> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Source);

        decimal GetStockOTWIDR(string officeCode);

        /// <summary>
        /// AsalDana and IdTujuanTrans are passed as long ids beside the header.
        /// </summary>
        void UpdatePrintInvoice(TrxLocalH trxLocalH, long AsalDana, long IdTujuanTrans);

        void SetAllStatusVoid(TrxLocalH trxLocalH);

        /// <summary>
        /// The four locking-list members all return string-to-string dictionaries; they differ only
        /// in whether they take office codes, a DateTime, both or neither.
        /// </summary>
        Dictionary<string, string> TransCodes_LockingList(string[] Office_Codes);

        Dictionary<string, string> TransCodes_LockingList_withDT(string[] Office_Codes, DateTime dt);

        Dictionary<string, string> TransCodes_AllLockingList();

        Dictionary<string, string> TransCodes_AllLockingListByDate(DateTime LockingBefore);

        long CountTransCustId(long CustId);

        IList<TrxLocalH> GetTransactionListByNo(List<string> _TrxNo);

        TrxLocalD GetLocaldById(long id);
    }
}
