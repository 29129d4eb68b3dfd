/*
 * Contract for TrxBN_SentReceive records and their TrxBN_SentReceiveD rows. Records are created as
 * sent or received, and several GetMy methods that take an id or code plus user, amount or note
 * data return a TrxBN_SentReceive. Most list queries return BNSentRecvList rows rather than the
 * entity and are scoped by user id, office id and reference type, with shift, status or
 * transaction number added in some.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNSentReceiveService
    {
        TrxBN_SentReceive GetSentReceiveBankNote(long Id);

        /// <summary>
        /// The three create methods share one parameter list: the record, an int reference type, an
        /// int shift type and a request date.
        /// </summary>
        TrxBN_SentReceive CreateNewSentBankNotes(TrxBN_SentReceive Data_Sent, int ref_type, int shift_type, DateTime dtreq);

        TrxBN_SentReceive CreateNewReceiveBankNotes(TrxBN_SentReceive Data_Receive, int ref_type, int shift_type, DateTime dtreq);

        /// <summary>
        /// Takes and returns the same types as CreateNewReceiveBankNotes; only the name differs.
        /// </summary>
        TrxBN_SentReceive CreateNewReceiveBankNotesWithStatus(TrxBN_SentReceive Data_Receive, int ref_type, int shift_type, DateTime dtreq);

        void UpdateSentReceiveBankNote(TrxBN_SentReceive Data_Sent);

        TrxBN_SentReceive GetMySentRecvBN(long Id, long userid, long officeid);

        /// <summary>
        /// Batch form that takes one reference type and a list of parent ids; GetSentRecvByParentID
        /// takes a single parent id with no type.
        /// </summary>
        IList<TrxBN_SentReceive> GetSentRecvByParentID_List(int reftype, List<long> refparentsID);

        IList<TrxBN_SentReceive> GetSentRecvByParentID(long refparentsID);

        IList<BNSentRecvList> GetMyDropBNSent_List(long userid, long officeid, int _ref_type);

        IList<BNSentRecvList> GetMyDropBNRecv_List(long userid, long officeid, int _ref_type);

        IList<BNSentRecvList> GetMyLoanBNSent_List(long userid, long officeid, int _ref_type);

        IList<BNSentRecvList> GetMyLoanBNRecv_List(long userid, long officeid, int _ref_type);

        /// <summary>
        /// Takes a record id, the acting user id and a courier id.
        /// </summary>
        TrxBN_SentReceive CreateDO(long Id, long userid, long courierid);

        /// <summary>
        /// The close variants differ in their extra input: a decimal amount, a list of
        /// TrxBN_SentReceiveD rows, an amount with a note, or nothing beyond the ids.
        /// </summary>
        TrxBN_SentReceive GetMyRecvNClose(long Id, decimal recv_amount, long userid);

        TrxBN_SentReceive GetMyRecvManyNClose(long Id, List<TrxBN_SentReceiveD> daftar_recv, long userid);

        TrxBN_SentReceive GetMySentRecvNCloseWithNote(long Id, decimal recv_amount, long userid, string note);

        TrxBN_SentReceive GetMySentRecvNClose(long Id, long userid);

        IList<BNSentRecvList> GetMySellBNSent_List(long userid, long officeid, int _ref_type);

        IList<BNSentRecvList> GetMySellBNRecv_List(long userid, long officeid, int _ref_type);

        IList<BNSentRecvList> GetMyBuyBNSent_List(long userid, long officeid, int _ref_type);

        IList<BNSentRecvList> GetMyBuyBNRecv_List(long userid, long officeid, int _ref_type);

        /// <summary>
        /// The AllList variants take user, office, reference type and shift; the _List variants add
        /// an int status.
        /// </summary>
        IList<BNSentRecvList> GetMyWeSellSent_AllList(long userid, long officeid, int _ref_type, int shift_type);

        IList<BNSentRecvList> GetMyWeSellSent_List(long userid, long officeid, int _ref_type, int status, int shift_type);

        IList<BNSentRecvList> GetMyWeSellSentTransNo_List(string transno, long userid, long officeid, int _ref_type, int status, int shift_type);

        IList<BNSentRecvList> GetMyWeBuySent_AllList(long userid, long officeid, int _ref_type, int shift_type);

        IList<BNSentRecvList> GetMyWeBuySent_List(long userid, long officeid, int _ref_type, int status, int shift_type);

        /// <summary>
        /// Unlike GetMyWeSellSentTransNo_List, this also takes a sentrecv_type.
        /// </summary>
        IList<BNSentRecvList> GetMyWeBuyTransNo_List(string transno, long userid, long officeid, int _ref_type, int sentrecv_type, int status, int shift_type);

        IList<BNSentRecvList> GetMyWeSellRecv_AllList(long userid, long officeid, int _ref_type, int shift_type);

        IList<BNSentRecvList> GetMyWeSellRecv_List(long userid, long officeid, int _ref_type, int status, int shift_type);

        /// <summary>
        /// Open and cancel go by the string SentRecvCode rather than a numeric id, and each takes a
        /// note.
        /// </summary>
        TrxBN_SentReceive GetMySentRecvBNAndOpen(String SentRecvCode, String note);

        TrxBN_SentReceive GetMySentRecvBNAndCancel(String SentRecvCode, String note);

        /// <summary>
        /// Needs office, parent id, reference type and sent/receive type to return one record; the
        /// list version below uses only parent id and reference type.
        /// </summary>
        TrxBN_SentReceive GetMySentRecvBNByParentId(long ofcid, long parentid, int reftype, int sentrecvtype);

        List<TrxBN_SentReceive> GetMySentRecvList_ByParentId(long parentid, int reftype);

        IList<BNSentRecvList> GetMyReturnIDRSent_List(string transno, long userid, long officeid, int _ref_type, int status);

        /// <summary>
        /// The widest search: a date range plus user, office, reference type, shift, status and
        /// sent/receive type.
        /// </summary>
        IList<BNSentRecvList> GetSentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int shift, int status, int sentrecvType);

        void DeleteBNSentRecv(TrxBN_SentReceive order);

        /// <summary>
        /// Returns a List even though it looks up by one code string.
        /// </summary>
        List<TrxBN_SentReceive> GetSentRecvByCode(string codeno);
    }
}
