/*
 * Declares the repository contract for TrxBN_SentReceive. It adds sent and receive number
 * generators that take a request date, and lookups by parent, by code, and by user and office.
 * Most of the list methods return BNSentRecvList rows rather than TrxBN_SentReceive entities, and
 * they share the userid, officeid and ref_type arguments. Some of the list methods also take a
 * status, a shift or a transaction number. The variants differ only in which of these arguments
 * they accept, so callers must pick the overload whose parameter set matches the filter they hold.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNSentReceiveRepository : IRepository<TrxBN_SentReceive>
    {
        string GetNewRecvNumber(DateTime DtRequest);
        /// <summary>
        /// Unlike the two neighbouring generators, this takes an int Type next to the request date.
        /// </summary>
        string GetNewSentRecvNumberForException(int Type, DateTime DtRequest);
        string GetNewSentNumber(DateTime DtRequest);
        /// <summary>
        /// Takes a list of parent ids under one ref_type; GetSentRecvByParent below takes a single
        /// parent id with no ref_type.
        /// </summary>
        IList<TrxBN_SentReceive> GetSentRecvByParent_List(int ref_type, List<long> ref_parentsID);
        IList<TrxBN_SentReceive> GetSentRecvByParent(long ref_parentsID);
        List<TrxBN_SentReceive> GetSentRecvList_ByParentId(int ref_type, long ref_parentID);
        /// <summary>
        /// The eight methods from here on share the same three arguments and differ only in name.
        /// </summary>
        IList<BNSentRecvList> GetMyDropBNSent_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyDropBNRecv_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyLoanBNSent_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyLoanBNRecv_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyOFCSellBNRecv_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyOFCSellBNSent_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyOFCBuyBNSent_List(long userid, long officeid, int ref_type);
        IList<BNSentRecvList> GetMyOFCBuyBNRecv_List(long userid, long officeid, int ref_type);
        /// <summary>
        /// The _AllList forms take a status but no shift; their _List counterparts add an int
        /// shift.
        /// </summary>
        IList<BNSentRecvList> GetMyWeSellBNSent_AllList(long userid, long officeid, int ref_type,  int status);
        IList<BNSentRecvList> GetMyWeSellBNSent_List(long userid, long officeid, int ref_type,  int status, int shift);
        IList<BNSentRecvList> GetMyWeSellBNRecv_AllList(long userid, long officeid, int ref_type,  int status);
        IList<BNSentRecvList> GetMyWeSellBNRecv_List(long userid, long officeid, int ref_type,  int status, int shift);
        /// <summary>
        /// Returns one record for the code; GetSentRecvListByCode takes the same code and returns a
        /// List.
        /// </summary>
        TrxBN_SentReceive GetSentRecvByCode(string SentRecvCode);
        List<TrxBN_SentReceive> GetSentRecvListByCode(string SentRecvCode);
        /// <summary>
        /// Narrows by office, parent id, ref_type and sentrecv_type together and returns a single
        /// record.
        /// </summary>
        TrxBN_SentReceive GetSentRecvByParent(long officeid, long ref_parentid, int ref_type, int sentrecv_type);
        /// <summary>
        /// These TransNo variants put a transaction number string first;
        /// GetMyReturnIDRSentTransNo_List has no shift argument.
        /// </summary>
        IList<BNSentRecvList> GetMyWeSellBNSentTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status, int shift);
        IList<BNSentRecvList> GetMyWeBuyBNRecvTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status, int shift);
        IList<BNSentRecvList> GetMyWeBuyBNSentTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status, int shift);
        IList<BNSentRecvList> GetMyReturnIDRSentTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status);
        IList<BNSentRecvList> GetMyWeBuyBNSent_List(long userid, long officeid, int ref_type, int status, int shift);
        /// <summary>
        /// Takes a shift but no status, the reverse of GetMyWeSellBNSent_AllList.
        /// </summary>
        IList<BNSentRecvList> GetMyWeBuyBNSent_AllList(long userid, long officeid, int ref_type, int shift);
        IList<BNSentRecvList> GetMySentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int shift, int status, int sentrecv_type);
        /// <summary>
        /// Same as GetMySentRecv_AllListSearch except that it has no shift argument.
        /// </summary>
        IList<BNSentRecvList> GetMySentRecvCashDrawer_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int status, int sentrecv_type);

        /// <summary>
        /// Returns a single TrxBN_SentReceive for a ref_type, sentrecv_type and parent id.
        /// </summary>
        TrxBN_SentReceive GetSentRecvByRefParentId_List(int ref_type, int sentrecv_type, long ref_parentID);
    }
}
