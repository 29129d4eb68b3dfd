/*
 * Creates stock invoice numbers from "IST", a timestamp moved 5 to 60 seconds into the past and a
 * random suffix. Trx_StockD is queried again until no row holds the number, using a ValasContext
 * cast from the injected context.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Unity;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// TrxStockInvoice Repository Class
    /// </summary>
    public class TrxStockInvoiceRepository : BaseRepository<TrxStockInvoice>, ITrxStockInvoiceRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="TrxStockInvoiceRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public TrxStockInvoiceRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get new no invoice.
        /// </summary>
        /// <returns></returns>
        public string GetNewReqNumber_InvPrint()
        {
            // The instant is fixed once, so retries vary only the offset and the suffix around it.
            DateTime rightNow = DateTime.Now;
            Random rnd = new Random();

            double minRand = (-5);
            double maxRand = (-60);
            // NextDouble in [0,1) times -55 plus -5 falls between -5 and just above -60. Example:
            // 0.2 gives -16, so the stamp is 16 seconds earlier.
            double RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);

            int minRandNo = 1;
            int maxRandNo = 999;
            int RndNoCurr = rnd.Next(minRandNo, maxRandNo);

            string dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "IST", rightNow.AddSeconds(RndSec));
            // The suffix is 1 to 998 without padding. "IST" plus 14 digits plus "5" is 18
            // characters, and "998" makes 20.
            string reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

            string checkReqNo = string.Empty;
            // A null result means no stock row carries the number, so the loop is skipped.
            checkReqNo = (from p in context.Trx_StockD
                          where p.InvoiceNo.Equals(reqno_max)
                          select p.InvoiceNo).FirstOrDefault();

            //Check if exist
            while (!string.IsNullOrEmpty(checkReqNo))
            {

                // Fresh offset and suffix on every collision. There are 56 offsets times 998
                // suffixes, and the loop has no retry limit.
                RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);
                RndNoCurr = rnd.Next(minRandNo, maxRandNo);
                dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "IST", rightNow.AddSeconds(RndSec));
                reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

                checkReqNo = (from p in context.Trx_StockD
                              where p.InvoiceNo.Equals(reqno_max)
                              select p.InvoiceNo).FirstOrDefault();
            }

            return reqno_max;
        }
    }
}
