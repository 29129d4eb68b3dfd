/*
 * Reads remittance records from the Valas database context and creates new reference numbers for
 * them. The constructor stores the injected context as a ValasContext, and each method queries its
 * TrxRemitances or related sets directly. The two number generators build a string from a
 * timestamp and a random number, then query until no stored record matches it. The lookup methods
 * filter by customer, number, invoice, confirmation flag, office and request-date range.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_Remitance_Repository : BaseRepository<Trx_Remitance>, ITrx_Remitance_Repository
    {
        /// <summary>
        /// The same context the base repository receives, held as the concrete type so its
        /// TrxRemitances, TrxRemitance_Statuses and TrxRemitance_Details sets can be reached.
        /// </summary>
        private ValasContext context;
        public Trx_Remitance_Repository([Dependency("ValasContext")] IDbContext dbContext) : base((dbContext))
        {
            // The cast throws InvalidCastException if the registration named ValasContext resolves
            // to a different IDbContext type.
            context = (ValasContext)dbContext;
        }

        public String GetNewReqNumber_Remitance()
        {
            int minRand = 1;
            int maxRand = 999;
            Random randNo1 = new Random();
            // Next excludes its upper bound, so the suffix is 1 to 998 and is not zero-padded. The
            // number is therefore "RT", the 14-digit timestamp, and 1 to 3 more digits, 17 to 19
            // characters in all.
            var iRndNo = randNo1.Next(minRand, maxRand);


            String strYear = String.Format("RT{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));


            String reqno_max = String.Format("{0}{1}", strYear, iRndNo);

            var getexist = context.TrxRemitances.Where(x => x.Remitance_No.Equals(reqno_max)).Select(p => p.Remitance_No).FirstOrDefault();
            // Each pass draws a new suffix and rereads the clock. The loop ends as soon as the
            // candidate is not found as an existing Remitance_No.
            while (!string.IsNullOrEmpty(getexist))
            {
                iRndNo = randNo1.Next(minRand, maxRand);

                strYear = String.Format("RT{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));

                reqno_max = String.Format("{0}{1}", strYear, iRndNo);
                getexist = context.TrxRemitances.Where(x => x.Remitance_No.Equals(reqno_max)).Select(p => p.Remitance_No).FirstOrDefault();
            }

            return reqno_max;
        }

        public String GetNewReqNumber_InvPrint()
        {
            DateTime rightNow = DateTime.Now;
            Random _rnd = new Random();


            double minRand = -5;
            double maxRand = -60;
            // This shifts the time back by 5 to 60 seconds. For example, NextDouble 0.5 gives 0.5
            // * -55 - 5 = -32.5, and Math.Round's default to-even rule makes it -32.
            double randomTime = Math.Round(_rnd.NextDouble() * (maxRand + -minRand) + minRand);

            int minINVo = 1;
            int maxINVo = 999;
            int randINVo = _rnd.Next(minINVo, maxINVo);

            String strINV = "R" + String.Format("INV{0}", String.Format("{0:yyyyMMddHHmmss}", rightNow.AddSeconds(randomTime)));
            // strINV already starts with "R", so the result begins "RRINV", followed by 14
            // timestamp digits and a 1 to 998 suffix.
            String reqnoinv_max = "R" + String.Format("{0}{1}", strINV, randINVo);

            // The candidate is compared with PaymentNo, and the loop goes on while the matched
            // row's InvoiceNo is neither null nor empty.
            var getexist = context.TrxRemitances.Where(x => x.PaymentNo.Equals(reqnoinv_max)).Select(p => p.InvoiceNo).FirstOrDefault();

            while (!string.IsNullOrEmpty(getexist))
            {
                randomTime = Math.Round(_rnd.NextDouble() * (maxRand + -minRand) + minRand);
                randINVo = _rnd.Next(minINVo, maxINVo);

                strINV = "R" + String.Format("INV{0}", String.Format("{0:yyyyMMddHHmmss}", rightNow.AddSeconds(randomTime)));
                reqnoinv_max = "R" + String.Format("{0}{1}", strINV, randINVo);
                getexist = context.TrxRemitances.Where(x => x.PaymentNo.Equals(reqnoinv_max)).Select(p => p.InvoiceNo).FirstOrDefault();
            }



            return reqnoinv_max;
        }

        public IList<Trx_Remitance> GetRemitance_ByCust(long CustId)
        {
            // Keeps only remittances whose status row has Status 1 or 2. If none match, the result
            // is an empty list, not null.
            int newstatus = 1; int openstatus = 2;
            var search = context.TrxRemitances
                .Where(a => a.CustId == CustId && (a.TrxRemitance_Status.Status == openstatus || a.TrxRemitance_Status.Status == newstatus)).ToList();

            return search;
        }

        public Trx_Remitance GetRemitance_ByNo(string Remitance_No)
        {
            var search = context.TrxRemitances.Where(x => x.Remitance_No == Remitance_No).FirstOrDefault();
            return search;
        }

        public IList<Trx_Remitance> GetRemitance_ByInvNo(string InvNo)
        {
            var search = context.TrxRemitances.Where(x => x.InvoiceNo == InvNo).ToList();

            return search;
        }

        public Trx_Remitance GetRemitance_ByInvNoRow(string InvNo)
        {
            var search = context.TrxRemitances.Where(x => x.InvoiceNo == InvNo).FirstOrDefault();

            return search;
        }
        public IList<Trx_Remitance> GetRemitance_SearchByConfirm(DateTime dtfrom, DateTime dtto, int hasConfirm)
        {
            IList<Trx_Remitance> result_query = null;

            // Each remittance is paired with the status row of equal Id. The confirmation filter
            // reads the navigation status, while IsVoid is read from the joined row. Both ends of
            // the date range are inclusive.
            result_query = context.TrxRemitances.Join(
                context.TrxRemitance_Statuses,
                    a => a.Id,
                    b => b.Id,
                    (a, b) => new { a, b })
                    .Where(h => h.a.TrxRemitance_Status.HasConfirm == hasConfirm && h.a.Req_Date >= dtfrom && h.a.Req_Date <= dtto && h.b.IsVoid == 0)
                    .Select(h => h.a)
                    .ToList();

            return result_query;
        }

        /// <summary>
        /// One row per detail of the office's remittances that are not void, requested from dtfrom
        /// to dtto (both inclusive); the amount is the detail's TotalAmount.
        /// </summary>
        public IList<DailyTransactionMain> GetRemitanceDailyTrans(DateTime dtfrom, DateTime dtto, string officeCode)
        {
            List<DailyTransactionMain> rows = context.TrxRemitance_Details
                .Where(d => d.TrxRemitance.Trx_Office_Code == officeCode && d.TrxRemitance.Req_Date >= dtfrom && d.TrxRemitance.Req_Date <= dtto
                    && d.TrxRemitance.TrxRemitance_Status.IsVoid == 0)
                .Select(d => new DailyTransactionMain
                {
                    TrxLocalHId = d.TrxRemitance.Id,
                    TrxDetilId = d.Id,
                    Trx_No = d.TrxRemitance.Remitance_No,
                    Trx_Amount = d.TotalAmount,
                    TrxTypeCode = d.TrxRemitance.Trx_TypeCode,
                    TglTrans = d.TrxRemitance.Req_Date
                }).ToList();
            // The date text is filled in memory after ToList has loaded the rows, so string.Format
            // is not part of the database query.
            foreach (DailyTransactionMain row in rows)
            {
                row.TglTransFormat = string.Format("{0:dd-MM-yyyy}", row.TglTrans);
            }
            return rows;
        }
    }
}
