/*
 * Reads local buy and sell transaction headers through a ValasContext and generates new reference
 * numbers for them. The constructor casts the injected context once, and every method queries that
 * shared context's sets directly. The three number generators build a prefix, a randomly
 * back-shifted timestamp and a random suffix, then query the database until the candidate is
 * unused. The remaining methods are read-only filters by office, customer, shift, source, status
 * or date, and they run their queries with ToList, FirstOrDefault or Count.
 */
using System;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using System.Linq;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Unity;
using Dalrilin.DAL;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public partial class LocalTransactionRepository : BaseRepository<TrxLocalH>, ILocalTransactionRepository
    {
        /// <summary>
        /// The injected context, typed as ValasContext so its sets can be queried; it is the same
        /// object handed to the base repository.
        /// </summary>
        private ValasContext context;

        public LocalTransactionRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the named Unity registration resolves to an
            // IDbContext that is not a ValasContext.
            context = (ValasContext)dbContext;
        }
        #region TrxNo Create Generator
        /// <summary>
        /// Builds a "WB" candidate and retries until no header has that TrxNo. The candidate is the
        /// prefix, then the current time shifted back 5 to 60 seconds in yyyyMMddHHmmss form (14
        /// digits), then an unpadded suffix from 1 to 998, so its length varies. For example,
        /// suffix 7 gives prefix plus 14 digits plus "7", and suffix 512 gives prefix plus 14
        /// digits plus "512".
        /// </summary>
        public string GetNewReqNumber_WeBuyBN()
        {
            // Captured once, so each retry re-rolls the offset and the suffix against this same
            // instant rather than a fresh clock reading.
            var currentDate = System.DateTime.Now;
            Random rnd = new Random();
            var gap_tms_min = -5;
            var gap_tms_max = -60;
            // NextDouble is in [0,1), so this works out to NextDouble*(-55)-5, which lies in
            // (-60,-5]. For example, 0.5 gives -32.5, which Math.Round rounds to even as -32,
            // meaning 32 seconds earlier.
            double delta_time_gap = Math.Round(rnd.NextDouble() * (gap_tms_max - gap_tms_min) + gap_tms_min);
            int gap_rnd1 = 1;
            int gap_rnd2 = 999;
            // The upper bound of Next is exclusive, so the suffix runs from 1 to 998.
            int cust_id_rand = rnd.Next(gap_rnd1, gap_rnd2);
            string trxprefix = string.Format("{0}{1}", "WB", string.Format("{0:yyyyMMddHHmmss}", currentDate.AddSeconds(delta_time_gap)));
           
            string reqno_max = string.Format("{0}{1}", trxprefix, cust_id_rand);
            // Null when no header carries this TrxNo yet.
            var trx_num_result = context.TrxLocalHs.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();

            // Loops until the lookup finds nothing. Each pass costs one database query, and the
            // loop has no attempt limit.
            while (!string.IsNullOrEmpty(trx_num_result)) //Cek apakah res_num sudah secara kebetulan ada yg sama
            {
                delta_time_gap = Math.Round(rnd.NextDouble() * (gap_tms_max - gap_tms_min) + gap_tms_min);
                cust_id_rand = rnd.Next(gap_rnd1, gap_rnd2);
                trxprefix = string.Format("{0}{1}", "WB", string.Format("{0:yyyyMMddHHmmss}", currentDate.AddSeconds(delta_time_gap)));
           
                reqno_max = string.Format("{0}{1}", trxprefix, cust_id_rand);
                trx_num_result = context.TrxLocalHs.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();
            }
            return reqno_max;
        }

        /// <summary>
        /// Uses the same scheme as GetNewReqNumber_WeBuyBN with the "WS" prefix, and also checks
        /// uniqueness against TrxNo.
        /// </summary>
        public string GetNewReqNumber_WeSellBN()
        {
            var currentDate = System.DateTime.Now;
            Random rnd = new Random();
            var gap_tms_min = -5;
            var gap_tms_max = -60;
            double delta_time_gap = Math.Round(rnd.NextDouble() * (gap_tms_max - gap_tms_min) + gap_tms_min);
            int gap_rnd1 = 1;
            int gap_rnd2 = 999;
            int cust_id_rand = rnd.Next(gap_rnd1, gap_rnd2);
            string trxprefix = string.Format("{0}{1}", "WS", string.Format("{0:yyyyMMddHHmmss}", currentDate.AddSeconds(delta_time_gap)));

            string reqno_max = string.Format("{0}{1}", trxprefix, cust_id_rand);
            var trx_num_result = context.TrxLocalHs.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();

            while (!string.IsNullOrEmpty(trx_num_result)) //Cek apakah res_num sudah secara kebetulan ada yg sama
            {
                delta_time_gap = Math.Round(rnd.NextDouble() * (gap_tms_max - gap_tms_min) + gap_tms_min);
                cust_id_rand = rnd.Next(gap_rnd1, gap_rnd2);
                trxprefix = string.Format("{0}{1}", "WS", string.Format("{0:yyyyMMddHHmmss}", currentDate.AddSeconds(delta_time_gap)));
           
                reqno_max = string.Format("{0}{1}", trxprefix, cust_id_rand);
                trx_num_result = context.TrxLocalHs.Where(x => x.TrxNo.Equals(reqno_max)).Select(p => p.TrxNo).FirstOrDefault();
            }
            return reqno_max;
        }


        /// <summary>
        /// Uses the same scheme with the "INV" prefix, but checks uniqueness against InvoiceNo
        /// instead of TrxNo.
        /// </summary>
        public string GetNewReqNumber_InvPrint()
        {
            var currentDate = System.DateTime.Now;
            Random rnd = new Random();
            var gap_tms_min = -5;
            var gap_tms_max = -60;
            double delta_time_gap = Math.Round(rnd.NextDouble() * (gap_tms_max - gap_tms_min) + gap_tms_min);
            int gap_rnd1 = 1;
            int gap_rnd2 = 999;
            int cust_id_rand = rnd.Next(gap_rnd1, gap_rnd2);
            string trxprefix = string.Format("{0}{1}", "INV", string.Format("{0:yyyyMMddHHmmss}", currentDate.AddSeconds(delta_time_gap)));
           
            string reqno_max = string.Format("{0}{1}", trxprefix, cust_id_rand);
            // Looks up InvoiceNo, so the candidate only has to be unused as an invoice number; it
            // may still equal some TrxNo.
            var trx_num_result = context.TrxLocalHs.Where(x => x.InvoiceNo.Equals(reqno_max)).Select(p => p.InvoiceNo).FirstOrDefault();

            while (!string.IsNullOrEmpty(trx_num_result)) //Cek apakah res_num sudah secara kebetulan ada yg sama
            {
                delta_time_gap = Math.Round(rnd.NextDouble() * (gap_tms_max - gap_tms_min) + gap_tms_min);
                cust_id_rand = rnd.Next(gap_rnd1, gap_rnd2);
                trxprefix = string.Format("{0}{1}", "INV", string.Format("{0:yyyyMMddHHmmss}", currentDate.AddSeconds(delta_time_gap)));
           
                reqno_max = string.Format("{0}{1}", trxprefix, cust_id_rand);
                trx_num_result = context.TrxLocalHs.Where(x => x.InvoiceNo.Equals(reqno_max)).Select(p => p.InvoiceNo).FirstOrDefault();
            }
            return reqno_max;
        }
        #endregion
        /// <summary>
        /// Returns true when a header has this TimeStampGuid and a non-empty TrxNo. It returns
        /// false when there is no match, and also when the matching header's TrxNo is null or
        /// empty.
        /// </summary>
        public bool ExistTransaction(string tmpStamp)
        {
            var trx_num_result = context.TrxLocalHs.Where(x => x.TimeStampGuid.Equals(tmpStamp))
                       .Select(p => p.TrxNo).FirstOrDefault();

            if (string.IsNullOrEmpty(trx_num_result))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns this office's headers whose preparation stage is either at newstatus, for any
        /// user, or at openstatus and opened by userid. A stage at openstatus that another user
        /// opened is left out.
        /// </summary>
        public IList<TrxLocalH> GetPrepValasTasksToDo(long userid, string officeCode)
        {
            int newstatus = 1;
            int openstatus = 2;

            // The inner parentheses tie the user check to openstatus only, so rows at newstatus
            // come back whatever PrepValasOpenBy holds.
            List<TrxLocalH> localtrs = context.TrxLocalHs.Where(a => ((a.TrxLocalHStatus.PrepValasOpenBy == userid &&
                a.TrxLocalHStatus.PrepValasStat == openstatus) || a.TrxLocalHStatus.PrepValasStat == newstatus)
                   && a.TrxOfficeCode == officeCode).ToList<TrxLocalH>();
            return localtrs;
        }
        /// <summary>
        /// Applies the same filter as GetPrepValasTasksToDo to the CheckValas stage columns.
        /// </summary>
        public IList<TrxLocalH> GetCheckValasTasksToDo(long userid, string officeCode)
        {
            int newstatus = 1;
            int openstatus = 2;

            List<TrxLocalH> localtrs = context.TrxLocalHs.Where(a => ((a.TrxLocalHStatus.CheckValasOpenBy == userid &&
                a.TrxLocalHStatus.CheckValasStat == openstatus) || a.TrxLocalHStatus.CheckValasStat == newstatus)
                   && a.TrxOfficeCode == officeCode).ToList<TrxLocalH>();
            return localtrs;
        }
        /// <summary>
        /// Applies the same filter as GetPrepValasTasksToDo to the PnyrhanValas stage columns.
        /// </summary>
        public IList<TrxLocalH> GetPenyerahanValasTasksToDo(long userid, string officeCode)
        {
            int newstatus = 1;
            int openstatus = 2;

            List<TrxLocalH> localtrs = context.TrxLocalHs.Where(a => ((a.TrxLocalHStatus.PnyrhanValasOpenBy == userid &&
                a.TrxLocalHStatus.PnyrhanValasStat == openstatus) || a.TrxLocalHStatus.PnyrhanValasStat == newstatus)
                   && a.TrxOfficeCode == officeCode).ToList<TrxLocalH>();
            return localtrs;
        }
        /// <summary>
        /// Returns a customer's headers in one office and shift that are not void, whose front-desk
        /// status is not ClosedbyTeller, and whose Source is in src. An empty src matches nothing.
        /// </summary>
        public IList<TrxLocalH> GetTransactionBuySellOpen(long CustId,string officeCode, int shifttype, List<int> src)
        {
            int closestatus = (int)TrxDeskStatuses.ClosedbyTeller;
            var results = context.TrxLocalHs.Where(a => a.CustId == CustId
                && a.TrxOfficeCode == officeCode && a.TrxLocalHStatus.FrontdeskStat != closestatus
                 && a.TrxLocalHStatus.ShiftType == shifttype && a.TrxLocalHStatus.IsVoid == false && src.Contains(a.Source));
            return results.ToList<TrxLocalH>();
        }
        /// <summary>
        /// Returns every header for the customer in the office, with no status, void or shift
        /// filter.
        /// </summary>
        public IList<TrxLocalH> GetAllTransactionBuySell(long CustId, string officeCode)
        {
            List<TrxLocalH> _currencies = context.TrxLocalHs.Where(a => (a.CustId == CustId
                 && a.TrxOfficeCode == officeCode)).ToList<TrxLocalH>();
            return _currencies;
        }

        /// <summary>
        /// Null when no header has this TrxNo.
        /// </summary>
        public TrxLocalH GetTransactionByNo(string _TrxNo)
        {
            TrxLocalH _currencies = context.TrxLocalHs.Where(a => (a.TrxNo == _TrxNo)).FirstOrDefault<TrxLocalH>();
            return _currencies;
        }

        /// <summary>
        /// Several headers may share one InvoiceNo; when none match, the result is an empty list,
        /// not null.
        /// </summary>
        public IList<TrxLocalH> GetTransactionListByInvNo(string InvNo)
        {
            IList<TrxLocalH> _currencies = null;

            List<TrxLocalH> list = context.TrxLocalHs.Where(a => a.InvoiceNo == InvNo).ToList<TrxLocalH>();
            _currencies = list.ToList<TrxLocalH>();
            return _currencies;
        }
        /// <summary>
        /// Returns headers whose TrxNo appears in the given list. Numbers with no header are simply
        /// absent, and the result order is not tied to the input order.
        /// </summary>
        public IList<TrxLocalH> GetTransactionListByNo(List<string> _TrxNo)
        {
            IList<TrxLocalH> _currencies = null;

            List<TrxLocalH> list = context.TrxLocalHs.Where(a => _TrxNo.Contains(a.TrxNo)).ToList<TrxLocalH>();
            _currencies = list.ToList<TrxLocalH>();
            return _currencies.ToList<TrxLocalH>();
        }
        /// <summary>
        /// Returns SELL headers for the office and shift that are at ClosedbyChecker in the check
        /// stage, are neither void nor paid, and are still at NewTrx in the PnyrhanValas stage.
        /// </summary>
        public IList<TrxLocalH> GetTransactionSell_CloseChecker(int shift, string officeCode)
        {
            int closestatus = (int)TrxDeskStatuses.ClosedbyChecker;
            int newstatus = (int)TrxDeskStatuses.NewTrx;
            var _localtrxs = context.TrxLocalHs
            .Where(a => a.TrxOfficeCode == officeCode && a.TrxTypeCode=="SELL")
            .Where(a => a.TrxLocalHStatus.CheckValasStat == closestatus && a.TrxLocalHStatus.IsVoid == false
                 && a.TrxLocalHStatus.ShiftType == shift && a.TrxLocalHStatus.IsPaid == false
                 && a.TrxLocalHStatus.PnyrhanValasStat == newstatus);
            return _localtrxs.ToList<TrxLocalH>();
        }

        /// <summary>
        /// Both date bounds are inclusive and compare full date-times, so a dtto at midnight
        /// excludes any later time on that day. The shift comes from the status row.
        /// </summary>
        public IList<TrxLocalH> GetAllTransactionBuySellSearch(DateTime dtfrom, DateTime dtto, string officeCode, int shifttype)
        {
            IList<TrxLocalH> _currencies = null;
            _currencies = context.TrxLocalHs.Where(a => a.TrxLocalHStatus.ShiftType == shifttype
                   && a.TrxOfficeCode == officeCode && a.TrxDt>=dtfrom && a.TrxDt<= dtto).ToList<TrxLocalH>();
            return _currencies;
        }

        /// <summary>
        /// The filter is an OR. A header that is not ClosedbyTeller is returned even if it is void
        /// or its source is outside Src; the non-void and Src checks only decide which closed
        /// headers are included.
        /// </summary>
        public IList<TrxLocalH> GetAllTransactionBuySellList(string officeCode, List<int> Src)
        {
            IList<TrxLocalH> _currencies = null;
            int closestatus = (int)TrxDeskStatuses.ClosedbyTeller;
            // The inner join on TrxLocalHId keeps only headers that have a status row, and it
            // repeats a header once for each matching status row. Only the header side is
            // projected.
            _currencies = context.TrxLocalHs.Join(context.TrxLocalHStatuses,
                    a => a.TrxLocalHId, b => b.TrxLocalHId, (a, b) => new { a, b })
            .Where(a=>a.a.TrxOfficeCode == officeCode).Where(h => h.a.TrxLocalHStatus.FrontdeskStat != closestatus || (h.a.TrxLocalHStatus.IsVoid == false && Src.Contains(h.a.Source)))
            .Select(h => h.a).ToList<TrxLocalH>();

            return _currencies;
        }
        /// <summary>
        /// Works like GetAllTransactionBuySellList but keeps front-desk status 0, 1 or 2 instead of
        /// excluding ClosedbyTeller. Through the OR, the non-void and Src checks again only add
        /// rows.
        /// </summary>
        public IList<TrxLocalH> GetAllTransactionBuySellList_ForMonitoring(string officeCode, List<int> Src)
        {
            IList<TrxLocalH> _currencies = null;
            _currencies = context.TrxLocalHs.Join(context.TrxLocalHStatuses,
                    a => a.TrxLocalHId, b => b.TrxLocalHId, (a, b) => new { a, b })
            .Where(a => a.a.TrxOfficeCode == officeCode).Where(h => h.a.TrxLocalHStatus.FrontdeskStat==0 || 
            h.a.TrxLocalHStatus.FrontdeskStat == 1 || h.a.TrxLocalHStatus.FrontdeskStat == 2 || (h.a.TrxLocalHStatus.IsVoid == false && Src.Contains(h.a.Source)))
            .Select(h => h.a).ToList<TrxLocalH>();
            return _currencies;
        }

        /// <summary>
        /// Returns office headers that are NotAssigned, not void, closed by the teller and from a
        /// source in Src. Here all conditions are combined with AND.
        /// </summary>
        public IList<TrxLocalH> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Src)
        {
            IList<TrxLocalH> _currencies = null;
            int closestatus = (int)TrxDeskStatuses.ClosedbyTeller;
            _currencies = context.TrxLocalHs.Where(a => a.TrxOfficeCode == officeCode)
            .Where(a => a.IsAssigned==(int)MyTaskStatuses.NotAssigned && a.TrxLocalHStatus.IsVoid == false
            && a.TrxLocalHStatus.FrontdeskStat == closestatus 
            && Src.Contains(a.Source)).ToList<TrxLocalH>();
            return _currencies;
        }
        /// <summary>
        /// Returns the sent/receive rows, not the headers, that link through Ref_Parent_Id to
        /// non-void headers of the office dated within the inclusive range. A row qualifies with
        /// Ref_Type 9 and SentRecv_Type 1, or with Ref_Type 14 whatever its SentRecv_Type; a header
        /// with several qualifying rows yields all of them.
        /// </summary>
        public IList<TrxBN_SentReceive> GetOfficeBuyTransactionConfirmSearch(DateTime dtfrom, DateTime dtto, string officeCode)
        {
            IList<TrxBN_SentReceive> _currencies = null;
            _currencies = context.TrxLocalHs.Join(context.TrxBN_SentReceives,
                    localtrans => localtrans.TrxLocalHId, sentrecvtrans=>sentrecvtrans.Ref_Parent_Id,(localtrans,sentrecvtrans) => new { localtrans, sentrecvtrans})
           .Where(h => (h.localtrans.TrxOfficeCode == officeCode & h.localtrans.TrxDt >= dtfrom 
           & h.localtrans.TrxDt <= dtto & h.localtrans.TrxLocalHStatus.IsVoid==false 
           & ((h.sentrecvtrans.Ref_Type == 9 & h.sentrecvtrans.SentRecv_Type == 1) || h.sentrecvtrans.Ref_Type == 14)))
            .Select(h => h.sentrecvtrans).ToList<TrxBN_SentReceive>();
            return _currencies;
        }


        /// <summary>
        /// Returns SELL headers in any of officeCodes dated at or after the cutoff. With isbackdate
        /// the cutoff moves one day earlier; for example, 08:00 becomes 08:00 on the previous day.
        /// </summary>
        public List<TrxLocalH> GetLockingTransactionSell(DateTime dtlocking_after, string[] officeCodes, bool isbackdate)
        {
            List<TrxLocalH> _currencies = null;
            if (isbackdate)
            {
                var backdt = dtlocking_after.AddDays(-1);
                _currencies = context.TrxLocalHs.Where(a => officeCodes.Contains(a.TrxOfficeCode) & a.TrxDt >= backdt & a.TrxTypeCode.Equals("SELL")).ToList<TrxLocalH>();
            }
            else
            {
                _currencies = context.TrxLocalHs.Where(a => officeCodes.Contains(a.TrxOfficeCode) & a.TrxDt >= dtlocking_after & a.TrxTypeCode.Equals("SELL")).ToList<TrxLocalH>();
            }
            return _currencies;
        }
        /// <summary>
        /// Works like GetLockingTransactionSell, but for BUY headers.
        /// </summary>
        public List<TrxLocalH> GetLockingTransactionBuy(DateTime dtlocking_after, string[] officeCodes, bool isbackdate)
        {
            List<TrxLocalH> _currencies = null;

            if (isbackdate)
            {
                var backdt = dtlocking_after.AddDays(-1);
                _currencies = context.TrxLocalHs.Where(a => officeCodes.Contains(a.TrxOfficeCode) & a.TrxDt >= backdt & a.TrxTypeCode.Equals("BUY")).ToList<TrxLocalH>();
            }
            else
            {
                _currencies = context.TrxLocalHs.Where(a => officeCodes.Contains(a.TrxOfficeCode) & a.TrxDt >= dtlocking_after & a.TrxTypeCode.Equals("BUY")).ToList<TrxLocalH>();
            }
            return _currencies;
        }

        /// <summary>
        /// Covers every office, but returns only SELL headers with Source 0 dated at or after the
        /// cutoff, with no backdate option.
        /// </summary>
        public List<TrxLocalH> GetAllLockingTransactionSell(DateTime dtlocking_after)
        {
            List<TrxLocalH> localTrans = null;
            localTrans = context.TrxLocalHs.Where(localtrans => localtrans.Source == 0 & localtrans.TrxDt >= dtlocking_after & localtrans.TrxTypeCode.Equals("SELL")).ToList<TrxLocalH>();
            return localTrans;
        }
        /// <summary>
        /// Works like GetAllLockingTransactionSell, but for BUY headers.
        /// </summary>
        public List<TrxLocalH> GetAllLockingTransactionBuy(DateTime dtlocking_after)
        {
            List<TrxLocalH> localTrans = null;
            localTrans = context.TrxLocalHs.Where(localtrans => localtrans.Source == 0 & localtrans.TrxDt >= dtlocking_after & localtrans.TrxTypeCode.Equals("BUY")).ToList<TrxLocalH>();
            return localTrans;
        }

        public long GetCountTransactionByCustId(long CustId)
        {
            // Count returns an int, which is widened to long when assigned.
            long Num = context.TrxLocalHs.Where(localtrans => localtrans.CustId == CustId).Count<TrxLocalH>();
            return Num;
        }

        public TrxLocalD GetTrxLocalD(long detail_id)
        {
            // Reads the detail set rather than the headers, and returns null when no detail has
            // this id.
            return context.TrxLocalDs.Where(locald => locald.TrxLocalDId == detail_id).FirstOrDefault<TrxLocalD>();
        }
    }
}
