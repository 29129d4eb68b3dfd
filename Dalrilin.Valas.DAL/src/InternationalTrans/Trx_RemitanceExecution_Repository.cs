/*
 * Data access for remittance execution records, all read through the TrxRemitance_Execs set of the
 * injected ValasContext. It creates new execution numbers by drawing random suffixes until one is
 * unused in the table. It also fetches executions by remittance detail, remittance, partner, date
 * range, confirmation state or number. Last, it totals executed quantity and fees per remittance
 * detail. Several queries drop rows whose IsVoid is nonzero, while the partner, plain date,
 * code-list and single-record lookups keep voided rows, and every query runs at once through
 * ToList or FirstOrDefault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL;

using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Valas.DAL.DBContext;
using Unity;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_RemitanceExecution_Repository : Dalrilin.DAL.Repositories.BaseRepository<Trx_Remitance_Execution>,
      ITrx_RemitanceExecution_Repository
    {
        /// <summary>
        /// The constructor casts the injected context to ValasContext and keeps it here, so queries
        /// can use the typed TrxRemitance_Execs set; any other IDbContext type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        ValasContext context;
        public Trx_RemitanceExecution_Repository(
         [Dependency("ValasContext")] Dalrilin.DAL.IDbContext dbContext)
            : base(dbContext)
        { this.context = (ValasContext)dbContext; }

        /// <summary>
        /// Builds "RE", then the local time as yyyyMMddHHmmss, then a random number from 1 to 998,
        /// since Next excludes its upper bound. The suffix has no padding, so suffix 7 adds one
        /// digit and suffix 123 adds three, giving lengths of 17 to 19 characters.
        /// </summary>
        public string GetNewReqNumber_RemitanceExec()
        {
            var min = 1;
            var max = 999;
            Random rasa = new Random();
            int nvalue = rasa.Next(min, max);
            string dtpref = string.Format("RE{0}", string.Format("{0:yyyyMMddHHmmss}", System.DateTime.Now));

            string reqno_max = string.Format("{0}{1}", dtpref, nvalue);

            // cek no ada yg sama ga
            string reqnov = (from x in context.TrxRemitance_Execs where x.Exec_Trans_No.Equals(reqno_max) select x.Exec_Trans_No).FirstOrDefault();
            // A non-empty result means the candidate already exists, so the loop reads the clock
            // again, draws a new suffix and checks again until no row holds that number.
            while (!string.IsNullOrEmpty(reqnov))
            {

                nvalue = rasa.Next(min, max);
                dtpref = string.Format("RE{0}", string.Format("{0:yyyyMMddHHmmss}", System.DateTime.Now));
                reqno_max = string.Format("{0}{1}", dtpref, nvalue);

                // cek no ada yg sama ga
                reqnov = (from x in context.TrxRemitance_Execs where x.Exec_Trans_No.Equals(reqno_max) select x.Exec_Trans_No).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Reaches the detail through the TrxRemitanceD navigation and keeps only rows with IsVoid
        /// 0.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExec_List(Int64 DetailId)
        {
            List<Trx_Remitance_Execution> detail
               = (from a in context.TrxRemitance_Execs
                  where a.TrxRemitanceD.Id == DetailId && a.IsVoid == 0
                  select a).ToList();
            return detail;
        }
        /// <summary>
        /// Selects executions with PartnerType 3 for the given partner id, created between df and
        /// dt inclusive at both ends; voided rows are not filtered out.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExecValasOtwToday(Int64 CourierId, DateTime df, DateTime dt)
        {
            List<Trx_Remitance_Execution> detail
               = (from a in context.TrxRemitance_Execs
                  where a.PartnerType == 3
                        && a.PartnerId == CourierId
                        && a.DtmCrt >= df
                        && a.DtmCrt <= dt

                  select a).ToList();
            return detail;
        }
        public IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitance(Int64 RemitanceId)
        {
            List<Trx_Remitance_Execution> detail
               = (from a in context.TrxRemitance_Execs
                  where a.Remitance_Id == RemitanceId && a.IsVoid == 0
                  select a).ToList();
            return detail;
        }

        /// <summary>
        /// Contains on the id list becomes a set-membership test in the query, so an empty list
        /// returns an empty result.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitances(List<Int64> RemitanceIds)
        {
            List<Trx_Remitance_Execution> detail
               = (from a in context.TrxRemitance_Execs
                  where RemitanceIds.Contains(a.Remitance_Id) && a.IsVoid == 0
                  select a).ToList();
            return detail;
        }
        /// <summary>
        /// Returns null when no execution has this number; if several match, the first one the
        /// query yields is returned.
        /// </summary>
        public Trx_Remitance_Execution GetRemitanceExec_ByExecNo(string ExecNo)
        {
            Trx_Remitance_Execution detail
               = (from a in context.TrxRemitance_Execs
                  where a.Exec_Trans_No == ExecNo
                  select a).FirstOrDefault();
            return detail;
        }

        /// <summary>
        /// The non-short-circuit &amp; has the same result here as &amp;&amp;, giving an inclusive
        /// date range that includes voided rows.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExecSearch(DateTime dtfrom, DateTime dtto)
        {
            IList<Trx_Remitance_Execution> listExecRemitDtl = null;
            listExecRemitDtl = (from a in context.TrxRemitance_Execs
                                where a.DtmCrt>=dtfrom &
                                a.DtmCrt <= dtto
                                select a).ToList();

            return listExecRemitDtl;
        }

        /// <summary>
        /// Besides the inclusive date range, keeps only rows whose Has_Confirm equals hasConfirm
        /// and whose IsVoid is 0.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExecSearchByConfirm(DateTime dtfrom, DateTime dtto,bool hasConfirm)
        {
            IList<Trx_Remitance_Execution> listExecRemitDtl = null;
            listExecRemitDtl = (from a in context.TrxRemitance_Execs
                                where a.Has_Confirm == hasConfirm
                                & a.IsVoid==0
                                & a.DtmCrt >= dtfrom &
                                a.DtmCrt <= dtto
                                select a).ToList();

            return listExecRemitDtl;
        }

        public Trx_Remitance_Execution GetRemitanceExec_ByPaymentNo(string PaymentNo)
        {
            Trx_Remitance_Execution detail
               = (from a in context.TrxRemitance_Execs
                  where a.PaymentNo == PaymentNo
                  select a).FirstOrDefault();
            return detail;
        }

        /// <summary>
        /// Groups non-voided executions by detail id and sums Exec_QTY for each group. RemitanceDId
        /// comes from the first row of each group, which always equals the group key, and details
        /// with no active executions do not appear.
        /// </summary>
        public IList<Remitance_Balance_Exec_QTY> GetRemitance_Unex_QTY()
        {
            IList<Remitance_Balance_Exec_QTY> listRemitanceUnex 
              = (from trans in context.TrxRemitance_Execs
                 where trans.IsVoid == 0
                 group trans by trans.TrxRemitanceD.Id into transEx
                 select new Remitance_Balance_Exec_QTY
                 {
                     RemitanceDId = transEx.FirstOrDefault().TrxRemitanceD.Id,
                     Exec_QTY = transEx.Sum(x => x.Exec_QTY)

                 }).ToList();
            return listRemitanceUnex;
        }


        /// <summary>
        /// Sums Exec_FEE over the detail's non-voided executions. For example, fees of 100 and 250
        /// plus a voided 50 give 350. When no row matches, the grouping yields nothing,
        /// FirstOrDefault returns null and the method returns 0.
        /// </summary>
        public Decimal GetExecutedFeeRupiahById(long Id)
        {
            var groupbyid = (from x in context.TrxRemitance_Execs
                             where x.IsVoid == 0 & x.TrxRemitanceD.Id == Id
                             group x by x.TrxRemitanceD.Id into i
                             select new { TotalMutation = i.Sum(y => y.Exec_FEE) })
                             .FirstOrDefault();

            return groupbyid !=null ? groupbyid.TotalMutation : 0;
        }
        /// <summary>
        /// Works like GetExecutedFeeRupiahById, but sums Exec_FEE_Valas instead.
        /// </summary>
        public Decimal GetExecutedFeeValasById(long Id)
        {
            var groupbyid = (from x in context.TrxRemitance_Execs
                             where x.IsVoid == 0 & x.TrxRemitanceD.Id == Id
                             group x by x.TrxRemitanceD.Id into i
                             select new { TotalMutation = i.Sum(y => y.Exec_FEE_Valas) })
                              .FirstOrDefault();

            return groupbyid !=null ? groupbyid.TotalMutation : 0;
        }



        /// <summary>
        /// Matches any execution number in the list, voided rows included.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExec_ByCode(List<string> ExecNo)
        {
            List<Trx_Remitance_Execution> detail
               = (from a in context.TrxRemitance_Execs
                  where ExecNo.Contains(a.Exec_Trans_No)
                  select a).ToList();
            return detail;
        }

        /// <summary>
        /// Compares the argument with RefRemitanceId, not with the execution number, and returns
        /// the first match or null.
        /// </summary>
        public Trx_Remitance_Execution GetRemitanceExec_ByRefId(long ExecNo)
        {
            Trx_Remitance_Execution detail
               = (from a in context.TrxRemitance_Execs
                  where a.RefRemitanceId == ExecNo
                  select a).FirstOrDefault();
            return detail;
        }
    }
}
