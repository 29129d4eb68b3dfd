/*
 * Reads foreign-currency transaction headers (TrxLocalHRefTrans) from the Valas Entity Framework
 * context and generates new reference numbers for them. Each of the three generators builds a
 * prefix, a timestamp shifted back a random 5 to 60 seconds and a random suffix. It then queries
 * the table and retries until the number is not already taken. The query methods filter headers by
 * office, customer, shift, source and the workflow status fields on the related TrxLocalHStatus.
 * Most of them call ToList, so callers get an in-memory list rather than a deferred query. All
 * methods share the one context injected through the constructor.
 */
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using System.Data.Entity;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Data;
using Dalrilin.DomainModel;


namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public partial class LocalTransactionRefTransRepository : BaseRepository<TrxLocalHRefTrans>, ILocalTransactionRefTransRepository
    {
        /// <summary>
        /// Same object as the base repository's context, kept with its concrete type so the typed
        /// sets such as TrxLocalHRefTrans and TrxBN_SentReceives can be queried directly.
        /// </summary>
        private ValasContext context;
        public LocalTransactionRefTransRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the container resolves the "ValasContext"
            // registration to any other IDbContext type.
            this.context = (ValasContext)dbContext;
        }


        /// <summary>
        /// Builds "WB", a yyyyMMddHHmmss timestamp and a 1 to 3 digit random suffix, then checks
        /// the result against TrxNo. Example: an offset of -32 seconds and a suffix of 7 give WB,
        /// the 14 timestamp digits of now minus 32 seconds, then "7". The suffix is not
        /// zero-padded, so generated numbers vary in length.
        /// </summary>
        public string GetNewReqNumber_WeBuyBN()
        {
            // Taken once; every retry shifts this same instant, so only the offset and the suffix
            // change between attempts.
            DateTime dt = DateTime.Now;
            Random random = new Random();

            double LowerLimit = -5; //--secs
            double UpperLimit = -60; //secs

            // Despite the name the value is whole seconds. NextDouble in [0,1) times -55 plus -5
            // lands in (-60, -5], and Math.Round gives -60 to -5. For 0.5 the sum is -32.5, which
            // rounds to -32 because Math.Round rounds halves to even.
            double millisecs = Math.Round(random.NextDouble()
            * (UpperLimit - LowerLimit)
            + LowerLimit);

            int lo = 1, hi = 999; 
            // Next excludes its upper bound, so the suffix is 1 to 998.
            int intRand = random.Next(lo, hi);

            string dt_new = string.Format("WB{0}", string.Format("{0:yyyyMMddHHmmss}", dt.AddSeconds(millisecs)));
            string reqno_max = string.Format("{0}{1}", dt_new, intRand);

            // A null result means no header has this TrxNo, which ends the loop below.
            string reqnoexist = context.TrxLocalHRefTrans.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();

            // Retries with a fresh offset and suffix until the query finds no match; each pass
            // costs one database round trip.
            while (!String.IsNullOrEmpty(reqnoexist))
            {
                millisecs = Math.Round(random.NextDouble()
                            * (UpperLimit - LowerLimit)
                            + LowerLimit);

                intRand = random.Next(lo, hi);
                dt_new = string.Format("WB{0}", string.Format("{0:yyyyMMddHHmmss}", dt.AddSeconds(millisecs)));

                reqno_max = string.Format("{0}{1}", dt_new, intRand);

                reqnoexist = context.TrxLocalHRefTrans.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();
            }

            return reqno_max;
        }


        /// <summary>
        /// Same scheme as the WeBuyBN generator with the "WS" prefix, also checked against TrxNo.
        /// </summary>
        public string GetNewReqNumber_WeSellBN()
        {
            DateTime dt = DateTime.Now;
            Random random = new Random();

            double LowerLimit = -5; //--secs
            double UpperLimit = -60; //secs

            double millisecs = Math.Round(random.NextDouble()
            * (UpperLimit - LowerLimit)
            + LowerLimit);

            int lo = 1, hi = 999;
            int intRand = random.Next(lo, hi);

            string dt_new = string.Format("WS{0}", string.Format("{0:yyyyMMddHHmmss}", dt.AddSeconds(millisecs)));

            string reqno_max = string.Format("{0}{1}", dt_new, intRand);

            string reqnoexist = context.TrxLocalHRefTrans.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();

            while (!String.IsNullOrEmpty(reqnoexist))
            {
                millisecs = Math.Round(random.NextDouble()
                            * (UpperLimit - LowerLimit)
                            + LowerLimit);

                intRand = random.Next(lo, hi);

                dt_new = string.Format("WS{0}", string.Format("{0:yyyyMMddHHmmss}", dt.AddSeconds(millisecs)));

                reqno_max = string.Format("{0}{1}", dt_new, intRand);

                reqnoexist = context.TrxLocalHRefTrans.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Same scheme with the "INV" prefix, but uniqueness is checked against InvoiceNo instead
        /// of TrxNo.
        /// </summary>
        public string GetNewReqNumber_InvPrint()
        {
            DateTime dt = DateTime.Now;
            Random random = new Random();

            double LowerLimit = -5; //--secs
            double UpperLimit = -60; //secs

            double millisecs = Math.Round(random.NextDouble()
            * (UpperLimit - LowerLimit)
            + LowerLimit);

            int lo = 1, hi = 999; 
            int intRand = random.Next(lo, hi);

            string dt_new = string.Format("INV{0}", string.Format("{0:yyyyMMddHHmmss}", dt.AddSeconds(millisecs)));
            string reqno_max = string.Format("{0}{1}", dt_new, intRand);

            string reqnoexist = context.TrxLocalHRefTrans.Where(x => x.InvoiceNo.Equals(reqno_max)).Select(p => p.InvoiceNo).FirstOrDefault();

            while (!String.IsNullOrEmpty(reqnoexist))
            {
                millisecs = Math.Round(random.NextDouble()
                * (UpperLimit - LowerLimit)
                + LowerLimit);

                intRand = random.Next(lo, hi);
                dt_new = string.Format("INV{0}", string.Format("{0:yyyyMMddHHmmss}", dt.AddSeconds(millisecs)));

                reqno_max = string.Format("{0}{1}", dt_new, intRand);

                reqnoexist = context.TrxLocalHRefTrans.Where(x => x.InvoiceNo.Equals(reqno_max)).Select(p => p.InvoiceNo).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Looks up a header by TimeStampGuid and returns true only when the match has a non-empty
        /// TrxNo. No match, or a match whose TrxNo is null or empty, gives false.
        /// </summary>
        public bool ExistTransaction(string tmpStamp)
        {
            string exists = context.TrxLocalHRefTrans.Where(x => x.TimeStampGuid.Equals(tmpStamp)).Select(p => p.TrxNo).FirstOrDefault();
            if (String.IsNullOrEmpty(exists))
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        public IList<TrxLocalHRefTrans> GetPrepValasTasksToDo(long userid, string officeCode)
        {
            int newstatus = 1;
            int openstatus = 2;

            IList<TrxLocalHRefTrans> trxlocalhreftrans = null;

            return trxlocalhreftrans;
        }

        /// <summary>
        /// Returns the office's headers waiting for the check step. These are headers whose
        /// CheckValasStat is new, whoever they belong to, plus those this user has already opened
        /// (status open with CheckValasOpenBy equal to userid). Open items held by other users are
        /// left out.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetCheckValasTasksToDo(long userid, string officeCode)
        {
            int newstatus = 1;
            int openstatus = 2;

            IList<TrxLocalHRefTrans> hreftrans = context.TrxLocalHRefTrans.Where(a => ((a.TrxLocalHStatus.CheckValasOpenBy == userid && a.TrxLocalHStatus.CheckValasStat == openstatus) ||
                                                                      (a.TrxLocalHStatus.CheckValasStat == newstatus)) 
                                                                      && (a.TrxOfficeCode == officeCode))
                                                                      .ToList();

            return hreftrans;
        }


        /// <summary>
        /// Same selection as the check queue, but on the handover fields PnyrhanValasStat and
        /// PnyrhanValasOpenBy.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetPenyerahanValasTasksToDo(long userid, string officeCode)
        {
            int newstatus = 1;
            int openstatus = 2;

            IList<TrxLocalHRefTrans> hreftrans = context.TrxLocalHRefTrans.Where(a => ((a.TrxLocalHStatus.PnyrhanValasOpenBy == userid && a.TrxLocalHStatus.PnyrhanValasStat == openstatus) ||
                                                                      (a.TrxLocalHStatus.PnyrhanValasStat == newstatus)) 
                                                                      && (a.TrxOfficeCode == officeCode)).ToList(); 

            return hreftrans;

        }

        /// <summary>
        /// Open front-desk headers for one customer in the same office and shift, with
        /// FrontdeskStat not closed, not voided and Source in src. An empty src matches nothing,
        /// since Contains on an empty list is false for every row.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetTransactionBuySellOpen(long CustId, string officeCode, int shifttype, List<int> src)
        {
            int closestatus = 3;

            var x_1 = context.TrxLocalHRefTrans.Where(a => a.CustId == CustId && a.TrxOfficeCode == officeCode &&
                                         a.TrxLocalHStatus.FrontdeskStat != closestatus && a.TrxLocalHStatus.ShiftType == shifttype &&
                                         a.TrxLocalHStatus.IsVoid == false && src.Contains(a.Source)).ToList();

            return x_1;
        }

        public IList<TrxLocalHRefTrans> GetAllTransactionBuySell(long CustId, string officeCode)
        {
            // The single & is a logical AND on bools; it does not short-circuit, but both sides
            // are plain comparisons.
            var all_trans = context.TrxLocalHRefTrans.Where(a => a.CustId == CustId & a.TrxOfficeCode == officeCode).ToList();

            return all_trans;

        }

        public TrxLocalHRefTrans GetTransactionByNo(string _TrxNo)
        {
            // Null when no header has this number.
            var all_trans = context.TrxLocalHRefTrans.Where(a => a.TrxNo == _TrxNo).FirstOrDefault();

            return all_trans;
        }

        /// <summary>
        /// An invoice number can be shared by several headers, so every match is returned; no match
        /// gives an empty list, not null.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetTransactionListByInvNo(string InvNo)
        {

            IList<TrxLocalHRefTrans> iTrxLocalH = null;

            var all_trans = context.TrxLocalHRefTrans.Where(a => a.InvoiceNo == InvNo).ToList();

            iTrxLocalH = all_trans.ToList();


            return iTrxLocalH;

        }

        /// <summary>
        /// Contains on the list becomes an IN filter in the query, so an empty list returns an
        /// empty result.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetTransactionListByNo(List<string> _TrxNo)
        {

            IList<TrxLocalHRefTrans> iTrxLocalH = null;

            var all_trans = context.TrxLocalHRefTrans.Where(a => _TrxNo.Contains(a.TrxNo)).ToList();

            iTrxLocalH = all_trans.ToList();


            return iTrxLocalH;
        }

        
        /// <summary>
        /// Sell transactions in one office and shift that the checker has closed but whose handover
        /// is still new, and that are neither voided nor paid.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetTransactionSell_CloseChecker(int shift, string officeCode)
        {
            int closestatus = 3;
            int newstatus = 1;

            //close by checker
            var LocalTrans = context.TrxLocalHRefTrans.Where(a => a.TrxOfficeCode == officeCode && a.TrxTypeCode == "SELL").
                        Where(a => a.TrxLocalHStatus.CheckValasStat == closestatus &&
                                    a.TrxLocalHStatus.IsVoid == false && a.TrxLocalHStatus.ShiftType == shift &&
                                    a.TrxLocalHStatus.IsPaid == false && a.TrxLocalHStatus.PnyrhanValasStat == newstatus);

            return LocalTrans.ToList();
        }

        
        /// <summary>
        /// Both date bounds are inclusive and include the time of day, so if dtto is midnight,
        /// transactions later that day are left out.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetAllTransactionBuySellSearch(DateTime dtfrom, DateTime dtto, string officeCode, int shifttype)
        {
            IList<TrxLocalHRefTrans> iTrxLocalH = null;
            
            var all_trans = context.TrxLocalHRefTrans.Where(a => a.TrxLocalHStatus.ShiftType == shifttype & a.TrxOfficeCode == officeCode
                                                                & (a.TrxDt >= dtfrom & a.TrxDt <= dtto)).ToList();

            iTrxLocalH = all_trans.ToList();
            return iTrxLocalH;
        }
        public IList<TrxLocalHRefTrans> GetAllTransactionBuySellList(string officeCode, List<int> Src)
        {
            IList<TrxLocalHRefTrans> iTrxLocalH = null;
            int closestatus = 3;

            
            // The join on TrxLocalHId only pairs rows; the filter reads status through the
            // navigation property and returns the header side. A header is kept if its front desk
            // status is not closed, whatever its void flag or source. It is also kept if it is not
            // voided and its Source is in Src.
            IList<TrxLocalHRefTrans> x = context.TrxLocalHRefTrans.Join(
                context.TrxLocalHStatusRefTrans,
                a => a.TrxLocalHId,
                b => b.TrxLocalHId,
                (a, b) => new { a, b })
                .Where(h => h.a.TrxOfficeCode == officeCode &&
                (h.a.TrxLocalHStatus.FrontdeskStat != closestatus ||
                (h.a.TrxLocalHStatus.IsVoid == false && Src.Contains(h.a.Source))))
                .Select(h => h.a).ToList();


            return x;  

        }



        public IList<TrxLocalHRefTrans> GetAllTransactionBuySellList_ForMonitoring(string officeCode, List<int> Src)
        {
            IList<TrxLocalHRefTrans> iTrxLocalH = null;

            // Unlike the list above, every kept row must be non-voided with Source in Src, and
            // FrontdeskStat must be NEW, INPROGRESS or CLOSED; any other front desk value is
            // dropped.
            IList<TrxLocalHRefTrans> x = context.TrxLocalHRefTrans.Join(
                context.TrxLocalHStatusRefTrans,
                a => a.TrxLocalHId,
                b => b.TrxLocalHId,
                (a, b) => new { a, b })
                .Where(h => h.a.TrxOfficeCode == officeCode &&
                (h.a.TrxLocalHStatus.FrontdeskStat == (int)TL_SELL_CASH_FRONTDESK_STATUS.NEW ||
                h.a.TrxLocalHStatus.FrontdeskStat == (int)TL_SELL_CASH_FRONTDESK_STATUS.INPROGRESS ||
                h.a.TrxLocalHStatus.FrontdeskStat == (int)TL_SELL_CASH_FRONTDESK_STATUS.CLOSED)
                && (h.a.TrxLocalHStatus.IsVoid == false && Src.Contains(h.a.Source)))
                .Select(h => h.a).ToList();


            return x;

        }

        /// <summary>
        /// Candidates for task assignment: IsAssigned is 0, the header is not voided, the front
        /// desk step is closed and Source is in Src.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Src)
        {
            IList<TrxLocalHRefTrans> iTrxLocalH = null;
            int closestatus = 3;

            iTrxLocalH = context.TrxLocalHRefTrans.Where(a => a.TrxOfficeCode == officeCode)
                                                .Where(a => a.IsAssigned == 0 &&
                                                            a.TrxLocalHStatus.IsVoid == false && a.TrxLocalHStatus.FrontdeskStat == closestatus
                                                            && Src.Contains(a.Source))
                                                            .ToList();

            

            return iTrxLocalH;

        }

        


        public IList<TrxBN_SentReceive> GetOfficeBuyTransactionConfirmSearch(DateTime dtfrom, DateTime dtto, string officeCode)
        {
            IList<TrxBN_SentReceive> iBNSentRecv = null;

            // Pairs each header with its sent/receive records through Ref_Parent_Id and returns
            // the records, not the headers. A record qualifies if it is a REF_WEBUY receive, or if
            // its Ref_Type is REF_WEBUY_FINANCE_MADIUN in either direction. Its header must be in
            // the office, inside the inclusive date range and not voided.
            IList<TrxBN_SentReceive> x = context.TrxLocalHRefTrans.Join(
                    context.TrxBN_SentReceives,
                    localtrans => localtrans.TrxLocalHId,
                    sentrecvtrans => sentrecvtrans.Ref_Parent_Id,
                    (localtrans, sentrecvtrans) => new { localtrans, sentrecvtrans })
                    .Where(h => h.localtrans.TrxOfficeCode == officeCode & (h.localtrans.TrxDt >= dtfrom & h.localtrans.TrxDt <= dtto)
                    & h.localtrans.TrxLocalHStatus.IsVoid == false
                    & ((h.sentrecvtrans.Ref_Type == (int)BN_REF_TYPE.REF_WEBUY & h.sentrecvtrans.SentRecv_Type == (int)BN_SENT_RECV_TYPE.RECEIVE)
                    || h.sentrecvtrans.Ref_Type == (int)BN_REF_TYPE.REF_WEBUY_FINANCE_MADIUN))
                    .Select(h => h.sentrecvtrans).ToList();

            return x;
        }

        /// <summary>
        /// Sell headers in any of officeCodes dated at or after the cutoff, with no upper bound on
        /// TrxDt. With isbackdate the cutoff moves back 24 hours, so a cutoff of 08:00 includes
        /// everything from 08:00 the previous day.
        /// </summary>
        public List<TrxLocalHRefTrans> GetLockingTransactionSell(DateTime dtlocking_after, string[] officeCodes, bool isbackdate)
        {
            List<TrxLocalHRefTrans> iTrxSells = null;

            if (isbackdate)
            {
                DateTime backdt = dtlocking_after.AddDays(-1);
                // officeCodes.Contains becomes an IN filter, so an empty array yields no rows.
                iTrxSells = context.TrxLocalHRefTrans.Where(a => officeCodes.Contains(a.TrxOfficeCode) & (a.TrxDt >= backdt)
                                                            & a.TrxTypeCode.Equals("SELL")).ToList();
            }
            else
            {
                iTrxSells = context.TrxLocalHRefTrans.Where(a => officeCodes.Contains(a.TrxOfficeCode) & (a.TrxDt >= dtlocking_after)
                                                            & a.TrxTypeCode.Equals("SELL")).ToList();
            }

            

            return iTrxSells;
        }


        /// <summary>
        /// Buy counterpart of the sell locking query, with the same cutoff and backdate rule and
        /// TrxTypeCode "BUY".
        /// </summary>
        public List<TrxLocalHRefTrans> GetLockingTransactionBuy(DateTime dtlocking_after, string[] officeCodes, bool isbackdate)
        {

            List<TrxLocalHRefTrans> iTrxBuys = null;

            if (isbackdate)
            {
                DateTime backdt = dtlocking_after.AddDays(-1);
                iTrxBuys = context.TrxLocalHRefTrans.Where(a => officeCodes.Contains(a.TrxOfficeCode) & (a.TrxDt >= backdt)
                                                            & a.TrxTypeCode.Equals("BUY")).ToList();
            }
            else
            {
                iTrxBuys = context.TrxLocalHRefTrans.Where(a => officeCodes.Contains(a.TrxOfficeCode) & (a.TrxDt >= dtlocking_after)
                                                            & a.TrxTypeCode.Equals("BUY")).ToList();
            }

            return iTrxBuys;
        }
        /// <summary>
        /// Spans all offices but keeps only headers with Source 0, type "SELL" and a date at or
        /// after the cutoff; there is no backdate option here.
        /// </summary>
        public List<TrxLocalHRefTrans> GetAllLockingTransactionSell(DateTime dtlocking_after)
        {
            List<TrxLocalHRefTrans> iTrxSells = null;
            
            iTrxSells = context.TrxLocalHRefTrans.Where(localtrans => localtrans.Source == 0 &
                                                                        localtrans.TrxDt >= dtlocking_after &
                                                                        localtrans.TrxTypeCode.Equals("SELL")).ToList();
            return iTrxSells;
        }


        /// <summary>
        /// Buy counterpart of the query above, filtering on TrxTypeCode "BUY".
        /// </summary>
        public List<TrxLocalHRefTrans> GetAllLockingTransactionBuy(DateTime dtlocking_after)
        {

            List<TrxLocalHRefTrans> iTrxBuys = null;

            iTrxBuys = context.TrxLocalHRefTrans.Where(localtrans => localtrans.Source == 0 &
                                                                     localtrans.TrxDt >= dtlocking_after &
                                                                     localtrans.TrxTypeCode.Equals("BUY")).ToList();


            return iTrxBuys;
        }

        public long GetCountTransactionByCustId(long CustId)
        {
            // The count runs in the database; the int result is widened to long on return.
            int trxLocalH = context.TrxLocalHRefTrans.Where(localtrans => localtrans.CustId == CustId).Count();
            
            return trxLocalH;

        }

        public decimal GetSumByOfficeCurr(string officeCode, string CurrCode)
        {
            int total = 0;
            
            List<TrxLocalHRefTrans> trans_list =  context.TrxLocalHRefTrans.Where(x => x.TrxOfficeCode == officeCode).ToList();
            
            return (decimal)total;
        }


       
    }
}
