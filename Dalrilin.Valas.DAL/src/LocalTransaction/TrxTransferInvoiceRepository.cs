/*
 * Creates transfer invoice numbers from "IPM", a timestamp moved 5 to 60 seconds into the past and
 * a random suffix. TransferBalancePostings is checked until no posting carries the number, using a
 * ValasContext cast from the injected context.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Unity;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// TrxTransferInvoice Repository Class
    /// </summary>
    public class TrxTransferInvoiceRepository : BaseRepository<TrxTransferInvoice>, ITrxTransferInvoiceRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="TrxTransferInvoiceRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public TrxTransferInvoiceRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            // An IDbContext that is not a ValasContext throws InvalidCastException here.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get new no invoice.
        /// </summary>
        /// <returns></returns>
        public string GetNewReqNumber_InvPrint()
        {
            // One fixed instant. Retries do not reread the clock.
            DateTime rightNow = DateTime.Now;
            Random rnd = new Random();

            double minRand = (-5);
            double maxRand = (-60);

            // NextDouble in [0,1) times -55 minus 5 gives -5 to almost -60 seconds. Example: 0.1
            // gives -10.5, which rounds to even as -10.
            double RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);

            int minRandNo = 1;
            int maxRandNo = 999;
            int RndNoCurr = rnd.Next(minRandNo, maxRandNo);

            string dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "IPM", rightNow.AddSeconds(RndSec));
            // The unpadded suffix of 1 to 998 makes the result 18 to 20 characters, e.g. "IPM"
            // plus 14 digits plus "8".
            string reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

            string checkReqNo = string.Empty;
            // The number counts as free only when no posting has it as InvoiceNo, meaning
            // FirstOrDefault returns null.
            checkReqNo = (from p in context.TransferBalancePostings
                          where p.InvoiceNo.Equals(reqno_max)
                          select p.InvoiceNo).FirstOrDefault();

            //Check if exist
            while (!string.IsNullOrEmpty(checkReqNo))
            {
                // Each collision draws a new offset and suffix around the same instant. The loop
                // has no retry limit.
                RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);
                RndNoCurr = rnd.Next(minRandNo, maxRandNo);
                dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "IPM", rightNow.AddSeconds(RndSec));
                reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

                checkReqNo = (from p in context.TransferBalancePostings
                              where p.InvoiceNo.Equals(reqno_max)
                              select p.InvoiceNo).FirstOrDefault();
            }

            return reqno_max;
        }
    }
}
