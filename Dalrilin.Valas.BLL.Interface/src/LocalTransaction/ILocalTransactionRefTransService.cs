/*
 * Contract for TrxLocalHRefTrans deals, where one call creates a buy side and a sell side
 * together. The Prepare, Check and Penyerahan stages each have a task-list query per user and
 * office code, a GetMy lookup with a sent/receive id, an action method, and a ReOpen method that
 * takes a new int status. Other members list deals by customer, office, shift, source or search
 * criteria, handle invoice print numbers and voiding, and return string dictionaries of locked
 * transaction codes.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ILocalTransactionRefTransService
    {
        /// <summary>
        /// Both sides are ref and come with HasBuyTrans and HasSellTrans flags and separate
        /// timestamps, matching IKuotaValasService.CreateKuotaValas without its KuotaValas lists.
        /// </summary>
        void CreateNewDealing(ref TrxLocalHRefTrans WeBuy, ref TrxLocalHRefTrans WeSell, bool HasBuyTrans, bool HasSellTrans, int Shift, string timeStamp_buy, string timeStamp_sell);

        TrxLocalHRefTrans GetTrxLocalHById(long trxLocalHId);

        /// <summary>
        /// Has the same signature as GetTransactionByInvNo.
        /// </summary>
        IList<TrxLocalHRefTrans> GetGetTransactionByInvNo(string InvNo);

        TrxLocalHRefTrans GetMyPrepareWeSell(long Id, long userid, string officecode, long SentRecvId);

        TrxLocalHRefTrans GetMyCheckWeSell(long Id, long userid, string officecode, long SentRecvId);

        TrxLocalHRefTrans GetMyPenyerahanWeSell(long Id, long userid, string officecode, long SentRecvId);

        void DeleteDealing(long Id);

        void PrepareValas(TrxLocalHRefTrans trxLocalH);

        void PrepareNCheckedValas(TrxLocalHRefTrans trxLocalH);

        void ReOpenPrepareValas(TrxLocalHRefTrans trxLocalH, int NewStatus);

        void CheckValas(TrxLocalHRefTrans trxLocalH);

        void ReOpenCheckerValas(TrxLocalHRefTrans trxLocalH, int NewStatus);

        void ReOpenPenyerahanValas(TrxLocalHRefTrans trxLocalH, int NewStatus);

        void PenyerahanValas(TrxLocalHRefTrans trxLocalH);

        void PenyerahanValasPickUp(TrxLocalHRefTrans trxLocalH);

        void UpdateTrxLocalH(TrxLocalHRefTrans trxLocalH);

        IList<TrxLocalHRefTrans> GetPrepValasTasksToDo(long userid, string officeCode);

        IList<TrxLocalHRefTrans> GetCheckValasTasksToDo(long userid, string officeCode);

        IList<TrxLocalHRefTrans> GetPenyerahanValasTasksToDo(long userid, string officeCode);

        IList<TrxLocalHRefTrans> GetTransactionBuySell(long CustId, string officeCode, int shift, List<int> Source);

        TrxLocalHRefTrans GetTransactionByNo(string Trans_No);

        string GetInvoicePrintNumber();

        IList<TrxLocalHRefTrans> GetTransactionByInvNo(string InvNo);

        IList<TrxLocalHRefTrans> GetShiftCheckerValas(int shifttype, string officeCode);

        IList<TrxLocalHRefTrans> GetTransactionBuySellBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, string officeCode, int shift);

        IList<TrxLocalHRefTrans> GetTransactionBuySellList(string officeCode, List<int> Source);

        IList<TrxLocalHRefTrans> GetTransactionBuySellList_ForMonitoring(string officeCode, List<int> Source);

        IList<TrxLocalHRefTrans> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Source);

        decimal GetStockOTWIDR(string officeCode);

        /// <summary>
        /// Takes two long ids, AsalDana and IdTujuanTrans, along with the deal.
        /// </summary>
        void UpdatePrintInvoice(TrxLocalHRefTrans trxLocalH, long AsalDana, long IdTujuanTrans);

        void SetAllStatusVoid(TrxLocalHRefTrans trxLocalH);

        /// <summary>
        /// The locking lists map string to string and are scoped by an array of office codes
        /// (optionally with a date) or cover all offices (optionally before a given date).
        /// </summary>
        Dictionary<string, string> TransCodes_LockingList(string[] Office_Codes);

        Dictionary<string, string> TransCodes_LockingList_withDT(string[] Office_Codes, DateTime dt);

        Dictionary<string, string> TransCodes_AllLockingList();

        Dictionary<string, string> TransCodes_AllLockingListByDate(DateTime LockingBefore);

        long CountTransCustId(long CustId);

        IList<TrxLocalHRefTrans> GetTransactionListByNo(List<string> _TrxNo);
    }
}
