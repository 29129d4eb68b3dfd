/*
 * Builds the per-user lists of bank-note send and receive records. Each public method fixes or
 * passes the send or receive type and filters TrxBN_SentReceives through one of the two MySentRecv
 * overloads or through SearchSentRecv. Some methods then narrow by SentRecv_Status.ShiftType. The
 * query then goes to a With helper that inner-joins it to one request table on Ref_Parent_Id. The
 * filters stay an IQueryable until that helper calls ToList, so they are all composed before
 * anything runs. Each result row fills DataSentRecv and only the request property that matches the
 * joined table.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// The "my" lists of sent and received bank notes, each row with the request it belongs to
    /// (Ref_Parent_Id). SentRecv_Type 1 is a send and 2 a receive; status 1 is new and 2 open, as
    /// BNSentReceiveService writes them.
    /// </summary>
    public partial class BNSentReceiveRepository
    {
        /// <summary>
        /// Every filter below compares SentRecv_Type and SentRecv_Status.Status against these four
        /// values, so changing one changes all the lists at once.
        /// </summary>
        private const int sentType = 1;
        private const int recvType = 2;
        private const int newStatus = 1;
        private const int openStatus = 2;

        /// <summary>
        /// New records of the office for anyone, and open records only for the user who opened
        /// them.
        /// </summary>
        private IQueryable<TrxBN_SentReceive> MySentRecv(long userid, long officeid, int ref_type, int sentrecv_type)
        {
            // The office check binds only the new-status branch, so a record this user opened
            // shows even when its SentRecv_OfficeId is another office. Example: user 7 at office 3
            // sees every status-1 record of office 3 and every status-2 record with Open_By 7.
            // That user does not see a status-2 record opened by user 9, or any record in status
            // 3.
            return this.context.TrxBN_SentReceives
                .Where(a => a.Ref_Type == ref_type && a.SentRecv_Type == sentrecv_type
                    && ((a.SentRecv_OfficeId == officeid && a.SentRecv_Status.Status == newStatus)
                    || (a.SentRecv_Status.Open_By == userid && a.SentRecv_Status.Status == openStatus)));
        }

        /// <summary>
        /// Records of the office in the given status; in any status other than new, only those the
        /// user opened.
        /// </summary>
        private IQueryable<TrxBN_SentReceive> MySentRecv(long userid, long officeid, int ref_type, int sentrecv_type, int status)
        {
            // With status 1 (new) the Open_By check is skipped; with any other status, Open_By
            // must equal userid. Unlike the overload above, the office must always match. Example:
            // office 3, user 7, status 2 returns only the open records of office 3 that user 7
            // opened.
            return this.context.TrxBN_SentReceives
                .Where(a => a.Ref_Type == ref_type && a.SentRecv_Type == sentrecv_type
                    && a.SentRecv_OfficeId == officeid && a.SentRecv_Status.Status == status
                    && (status == newStatus || a.SentRecv_Status.Open_By == userid));
        }

        /// <summary>
        /// Inner join: a sent/receive row whose Ref_Parent_Id has no TrxBNDrops row is left out,
        /// and ToList runs the composed query here.
        /// </summary>
        private IList<BNSentRecvList> WithDrop(IQueryable<TrxBN_SentReceive> sentrecvs)
        {
            var query = from sentrecv in sentrecvs
                        join req in this.context.TrxBNDrops on sentrecv.Ref_Parent_Id equals req.Id
                        select new BNSentRecvList { DataSentRecv = sentrecv, ReqDropBN = req };
            return query.ToList();
        }

        /// <summary>
        /// Same join shape against TrxBN_Lents, filling ReqLoanBN.
        /// </summary>
        private IList<BNSentRecvList> WithLoan(IQueryable<TrxBN_SentReceive> sentrecvs)
        {
            var query = from sentrecv in sentrecvs
                        join req in this.context.TrxBN_Lents on sentrecv.Ref_Parent_Id equals req.Id
                        select new BNSentRecvList { DataSentRecv = sentrecv, ReqLoanBN = req };
            return query.ToList();
        }

        /// <summary>
        /// Same join shape against TrxBN_Offices, filling ReqOFCTransBN; the office buy and sell
        /// lists below all go through it.
        /// </summary>
        private IList<BNSentRecvList> WithOfficeTrans(IQueryable<TrxBN_SentReceive> sentrecvs)
        {
            var query = from sentrecv in sentrecvs
                        join req in this.context.TrxBN_Offices on sentrecv.Ref_Parent_Id equals req.Id
                        select new BNSentRecvList { DataSentRecv = sentrecv, ReqOFCTransBN = req };
            return query.ToList();
        }

        /// <summary>
        /// A TransNo, when given, is matched as a substring of the local transaction number.
        /// </summary>
        private IList<BNSentRecvList> WithLocalTrans(IQueryable<TrxBN_SentReceive> sentrecvs, string TransNo = null)
        {
            // Joins on TrxLocalHId rather than Id. A null or empty TransNo keeps every joined row.
            // Otherwise TransNo matches anywhere in TrxNo, so "12" matches both a number ending in
            // 12 and one containing 120.
            var query = from sentrecv in sentrecvs
                        join req in this.context.TrxLocalHs on sentrecv.Ref_Parent_Id equals req.TrxLocalHId
                        where string.IsNullOrEmpty(TransNo) || req.TrxNo.Contains(TransNo)
                        select new BNSentRecvList { DataSentRecv = sentrecv, ReqLocalTrans = req };
            return query.ToList();
        }

        /// <summary>
        /// A TransNo, when given, is matched as a substring of the cash drawer request number.
        /// </summary>
        private IList<BNSentRecvList> WithCashDrawer(IQueryable<TrxBN_SentReceive> sentrecvs, string TransNo = null)
        {
            // Same TransNo rule as WithLocalTrans, applied to Req_No of TrxCashDrawers.
            var query = from sentrecv in sentrecvs
                        join req in this.context.TrxCashDrawers on sentrecv.Ref_Parent_Id equals req.Id
                        where string.IsNullOrEmpty(TransNo) || req.Req_No.Contains(TransNo)
                        select new BNSentRecvList { DataSentRecv = sentrecv, ReqCashIDR = req };
            return query.ToList();
        }

        #region Drop, loan and office transactions
        /// <summary>
        /// All lists in this region use the overload without a status, so they show the office's
        /// new records plus whatever this user has open. Within one join table, only ref_type
        /// separates the kinds of requests.
        /// </summary>
        public IList<BNSentRecvList> GetMyDropBNSent_List(long userid, long officeid, int ref_type)
        {
            return WithDrop(MySentRecv(userid, officeid, ref_type, sentType));
        }

        public IList<BNSentRecvList> GetMyDropBNRecv_List(long userid, long officeid, int ref_type)
        {
            return WithDrop(MySentRecv(userid, officeid, ref_type, recvType));
        }

        public IList<BNSentRecvList> GetMyLoanBNSent_List(long userid, long officeid, int ref_type)
        {
            return WithLoan(MySentRecv(userid, officeid, ref_type, sentType));
        }

        public IList<BNSentRecvList> GetMyLoanBNRecv_List(long userid, long officeid, int ref_type)
        {
            return WithLoan(MySentRecv(userid, officeid, ref_type, recvType));
        }

        /// <summary>
        /// Same query as GetMyOFCBuyBNRecv_List; whether sell or buy transactions come back depends
        /// only on the ref_type passed.
        /// </summary>
        public IList<BNSentRecvList> GetMyOFCSellBNRecv_List(long userid, long officeid, int ref_type)
        {
            return WithOfficeTrans(MySentRecv(userid, officeid, ref_type, recvType));
        }

        /// <summary>
        /// Same query as GetMyOFCBuyBNSent_List; only ref_type separates the two.
        /// </summary>
        public IList<BNSentRecvList> GetMyOFCSellBNSent_List(long userid, long officeid, int ref_type)
        {
            return WithOfficeTrans(MySentRecv(userid, officeid, ref_type, sentType));
        }

        public IList<BNSentRecvList> GetMyOFCBuyBNSent_List(long userid, long officeid, int ref_type)
        {
            return WithOfficeTrans(MySentRecv(userid, officeid, ref_type, sentType));
        }

        public IList<BNSentRecvList> GetMyOFCBuyBNRecv_List(long userid, long officeid, int ref_type)
        {
            return WithOfficeTrans(MySentRecv(userid, officeid, ref_type, recvType));
        }
        #endregion

        #region Local transactions (we sell / we buy)
        /// <summary>
        /// Uses the status overload with no shift filter, so records of every shift come back.
        /// </summary>
        public IList<BNSentRecvList> GetMyWeSellBNSent_AllList(long userid, long officeid, int ref_type, int status)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, sentType, status));
        }

        /// <summary>
        /// Same query as GetMyWeBuyBNSent_List; sell versus buy is decided only by ref_type.
        /// </summary>
        public IList<BNSentRecvList> GetMyWeSellBNSent_List(long userid, long officeid, int ref_type, int status, int shift)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, sentType, status)
                .Where(a => a.SentRecv_Status.ShiftType == shift));
        }

        public IList<BNSentRecvList> GetMyWeSellBNRecv_AllList(long userid, long officeid, int ref_type, int status)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, recvType, status));
        }

        public IList<BNSentRecvList> GetMyWeSellBNRecv_List(long userid, long officeid, int ref_type, int status, int shift)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, recvType, status)
                .Where(a => a.SentRecv_Status.ShiftType == shift));
        }

        /// <summary>
        /// Same query as GetMyWeBuyBNSentTransNo_List; a null or empty TransNo turns the number
        /// filter off.
        /// </summary>
        public IList<BNSentRecvList> GetMyWeSellBNSentTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status, int shift)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, sentType, status)
                .Where(a => a.SentRecv_Status.ShiftType == shift), TransNo);
        }

        /// <summary>
        /// Receive-side counterpart of the TransNo lists, with the same status, shift and number
        /// filters.
        /// </summary>
        public IList<BNSentRecvList> GetMyWeBuyBNRecvTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status, int shift)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, recvType, status)
                .Where(a => a.SentRecv_Status.ShiftType == shift), TransNo);
        }

        public IList<BNSentRecvList> GetMyWeBuyBNSentTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status, int shift)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, sentType, status)
                .Where(a => a.SentRecv_Status.ShiftType == shift), TransNo);
        }

        public IList<BNSentRecvList> GetMyWeBuyBNSent_List(long userid, long officeid, int ref_type, int status, int shift)
        {
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, sentType, status)
                .Where(a => a.SentRecv_Status.ShiftType == shift));
        }

        /// <summary>
        /// New records of the office and the user's open ones, in the shift.
        /// </summary>
        public IList<BNSentRecvList> GetMyWeBuyBNSent_AllList(long userid, long officeid, int ref_type, int shift)
        {
            // The only local-transaction list here without a status parameter. It uses the first
            // MySentRecv overload, so open records this user opened at any office also appear,
            // within the shift.
            return WithLocalTrans(MySentRecv(userid, officeid, ref_type, sentType)
                .Where(a => a.SentRecv_Status.ShiftType == shift));
        }
        #endregion

        #region Cash drawer and searches
        /// <summary>
        /// IDR sent back through a cash drawer request whose number contains TransNo.
        /// </summary>
        public IList<BNSentRecvList> GetMyReturnIDRSentTransNo_List(string TransNo, long userid, long officeid, int ref_type, int status)
        {
            // Uses the status overload, so the office must match; an empty TransNo returns every
            // joined cash drawer record.
            return WithCashDrawer(MySentRecv(userid, officeid, ref_type, sentType, status), TransNo);
        }

        /// <summary>
        /// Records of the office created from dtfrom to dtto (both inclusive). Status 0 means any
        /// status; in any status other than new, only the records the user opened.
        /// </summary>
        private IQueryable<TrxBN_SentReceive> SearchSentRecv(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int status, int sentrecv_type)
        {
            // The ownership test applies even when status is 0. The result then holds the office's
            // new records plus records in any other status that this user opened. Both bounds on
            // DtmCrt are inclusive, so a dtto at midnight leaves out records created later that
            // day.
            return this.context.TrxBN_SentReceives
                .Where(a => a.Ref_Type == ref_type && a.SentRecv_Type == sentrecv_type
                    && a.SentRecv_OfficeId == officeid && a.DtmCrt >= dtfrom && a.DtmCrt <= dtto
                    && (status == 0 || a.SentRecv_Status.Status == status)
                    && (a.SentRecv_Status.Status == newStatus || a.SentRecv_Status.Open_By == userid));
        }

        public IList<BNSentRecvList> GetMySentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int shift, int status, int sentrecv_type)
        {
            // Adds a shift filter, which the cash drawer search below does not have.
            return WithLocalTrans(SearchSentRecv(dtfrom, dtto, userid, officeid, ref_type, status, sentrecv_type)
                .Where(a => a.SentRecv_Status.ShiftType == shift));
        }

        public IList<BNSentRecvList> GetMySentRecvCashDrawer_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int status, int sentrecv_type)
        {
            // No shift filter and no TransNo is passed, so every joined cash drawer record in the
            // range is kept.
            return WithCashDrawer(SearchSentRecv(dtfrom, dtto, userid, officeid, ref_type, status, sentrecv_type));
        }
        #endregion
    }
}
