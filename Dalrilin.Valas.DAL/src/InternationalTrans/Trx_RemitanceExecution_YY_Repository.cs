/*
 * Reads remittance execution records through the Valas context. It generates fresh execution
 * numbers, lists non-void executions per remittance detail or per remittance, finds single records
 * by execution or payment number, searches by creation time, and totals executed fees. The
 * constructor keeps the injected context cast to ValasContext, so every query runs against its
 * typed sets, and the same instance is also handed to the base repository. Results are
 * materialized with ToList or FirstOrDefault, so callers receive lists, or a single record that is
 * null when nothing matches.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_RemitanceExecution_YY_Repository : BaseRepository<Trx_Remitance_Execution_YY>, ITrx_RemitanceExecution_YY_Repository
    {
        ValasContext context;

        public Trx_RemitanceExecution_YY_Repository([Dependency("ValasContext")] IDbContext dbContext)

            : base(dbContext)

        {

            // The cast throws InvalidCastException if the object registered as "ValasContext" is
            // not a ValasContext.
            context = (ValasContext)dbContext;

        }

        /// <summary>
        /// Builds "RE", then the current local time as 14 digits, then an unpadded random suffix of
        /// one to three digits; with suffix 7 the result is "RE", fourteen digits and "7". While
        /// the TrxRemitance_Execs set already holds that number, it retries with a new suffix and a
        /// new timestamp, and it returns the first unused number.
        /// </summary>
        public string GetNewReqNumber_RemitanceExec()
        {
            Int32 minRan = 1;
            Int32 maxRan = 999;
            Random rand = new Random();
            // The upper bound of Next is exclusive, so the suffix ranges from 1 to 998.
            Int32 num = rand.Next(minRan, maxRan);
            var timeStamp = string.Format("RE{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", timeStamp, num);
            string reqno_test = context.TrxRemitance_Execs.Where(x => x.Exec_Trans_No.Equals(reqno_max)).Select(p => p.Exec_Trans_No).FirstOrDefault();
            while (!string.IsNullOrEmpty(reqno_test))
            {
                num = rand.Next(minRan, maxRan);
                timeStamp = string.Format("RE{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", timeStamp, num);
                reqno_test = context.TrxRemitance_Execs.Where(x => x.Exec_Trans_No.Equals(reqno_max)).Select(p => p.Exec_Trans_No).FirstOrDefault();
            }

            return reqno_max;
        }

        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_List(long DetailId)
        {
            // Excludes records whose IsVoid is not 0, and matches on the related detail's Id.
            var result = context.Trx_Remitance_Execution_YY.Where(a => a.TrxRemitanceD.Id == DetailId && a.IsVoid == 0).ToList();
            return result;
        }

        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ListByRemitance(long RemitanceId)
        {
            var result = context.Trx_Remitance_Execution_YY.Where(a => a.Remitance_Id == RemitanceId && a.IsVoid == 0).ToList();
            return result;
        }

        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ListByRemitances(List<long> RemitanceIds)
        {
            // An empty id list matches nothing, so the result is an empty list.
            var result = context.Trx_Remitance_Execution_YY.Where(a => RemitanceIds.Contains(a.Remitance_Id) && a.IsVoid == 0).ToList();
            return result;
        }

        public Trx_Remitance_Execution_YY GetRemitanceExec_ByExecNo(string ExecNo)
        {
            // Returns null when no execution has this number; void records are not excluded here.
            var result = context.Trx_Remitance_Execution_YY.Where(a => a.Exec_Trans_No == ExecNo).FirstOrDefault();
            return result;
        }

        public IList<Trx_Remitance_Execution_YY> GetRemitanceExecSearch(DateTime dtfrom, DateTime dtto)
        {
            IList<Trx_Remitance_Execution_YY> result = null;
            // Both bounds are inclusive, and void records are included, unlike in the
            // confirm-filtered search below.
            result = context.Trx_Remitance_Execution_YY.Where(a => a.DtmCrt >= dtfrom && a.DtmCrt <= dtto).ToList();

            return result;
        }
        public IList<Trx_Remitance_Execution_YY> GetRemitanceExecSearchByConfirm(DateTime dtfrom, DateTime dtto, bool hasConfirm)
        {
            IList<Trx_Remitance_Execution_YY> result = null;
            result = context.Trx_Remitance_Execution_YY.Where(a => a.Has_Confirm == hasConfirm && a.IsVoid == 0 && a.DtmCrt >= dtfrom && a.DtmCrt <= dtto).ToList();

            return result;
        }
        public Trx_Remitance_Execution_YY GetRemitanceExec_ByPaymentNo(string PaymentNo)
        {
            var result = context.Trx_Remitance_Execution_YY.Where(a => a.PaymentNo == PaymentNo).FirstOrDefault();
            return result;
        }
        /// <summary>
        /// Sums Exec_FEE over the non-void executions of one detail. Because the filter keeps a
        /// single detail Id, grouping yields at most one group, and with no rows the null result
        /// becomes 0. For example, two executions with fees 100 and 250 give 350.
        /// </summary>
        public decimal GetExecutedFeeRupiahById(long Id)
        {
            var res = (from x in context.Trx_Remitance_Execution_YY
                       where x.IsVoid == 0 && x.TrxRemitanceD.Id == Id
                       group x by x.TrxRemitanceD.Id into i
                       select new
                       {
                           TotalMutation = i.Sum(x => x.Exec_FEE)
                       }).FirstOrDefault();
            decimal retvalue = res != null ? res.TotalMutation : 0;
            return retvalue;
        }
        /// <summary>
        /// Works like the rupiah total, but sums Exec_FEE_Valas.
        /// </summary>
        public decimal GetExecutedFeeValasById(long Id)
        {
            var res = (from x in context.Trx_Remitance_Execution_YY
                       where x.IsVoid == 0 && x.TrxRemitanceD.Id == Id
                       group x by x.TrxRemitanceD.Id into i
                       select new
                       {
                           TotalMutation = i.Sum(x => x.Exec_FEE_Valas)
                       }).FirstOrDefault();
            decimal retvalue = res != null ? res.TotalMutation : 0;
            return retvalue;
        }
        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ByCode(List<string> ExecNo)
        {
            // Void executions are not filtered, and an empty list returns nothing.
            var result = context.Trx_Remitance_Execution_YY.Where(a => ExecNo.Contains(a.Exec_Trans_No)).ToList();
            return result;
        }
    }
}
