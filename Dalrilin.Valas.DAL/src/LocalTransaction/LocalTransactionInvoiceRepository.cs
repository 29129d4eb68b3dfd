/*
 * Builds invoice numbers for local transaction headers. Each number is "INV", a timestamp set a
 * few seconds in the past and a random suffix. The header set is queried again until no header
 * holds the number. The uniqueness check goes through a directly held ValasContext, not the
 * TrxLocalHInvoice base repository.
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
    /// LocalTransactionInvoice Repository Class
    /// </summary>
    public class LocalTransactionInvoiceRepository : BaseRepository<TrxLocalHInvoice>, ILocalTransactionInvoiceRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalTransactionInvoiceRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public LocalTransactionInvoiceRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            // The cast gives access to the typed sets. An injected IDbContext of any other type
            // throws InvalidCastException here.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get new no invoice.
        /// </summary>
        /// <returns></returns>
        public string GetNewReqNumber_InvPrint()
        {
            // The time is read once, so every retry shifts from this same instant and not from the
            // clock at retry time.
            DateTime rightNow = DateTime.Now;
            Random rnd = new Random();

            double minRand = (-5);
            double maxRand = (-60);
            // NextDouble lies in [0,1), so multiplying by -55 and adding -5 gives a value from -5
            // down to just above -60. Example: 0.5 gives -32.5, which Math.Round rounds to even,
            // giving -32.
            double RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);

            int minRandNo = 1;
            int maxRandNo = 999;
            int RndNoCurr = rnd.Next(minRandNo, maxRandNo);

            string dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "INV", rightNow.AddSeconds(RndSec));
            // Next(1, 999) gives 1 to 998 and the suffix is not zero-padded. "INV" plus 14 stamp
            // digits plus "7" is 18 characters, while a suffix of "123" makes 20.
            string reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

            string checkReqNo = string.Empty;
            // FirstOrDefault returns null when no header carries this number, and that ends the
            // loop below.
            checkReqNo = (from p in context.TrxLocalHs
                          where p.InvoiceNo.Equals(reqno_max)
                          select p.InvoiceNo).FirstOrDefault();

            //Check if exist
            while (!string.IsNullOrEmpty(checkReqNo))
            {
                // Each retry draws a new offset (56 whole-second values) and a new suffix. The
                // loop has no retry limit.
                RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);
                RndNoCurr = rnd.Next(minRandNo, maxRandNo);
                dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "INV", rightNow.AddSeconds(RndSec));
                reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

                checkReqNo = (from p in context.TrxLocalHs
                              where p.InvoiceNo.Equals(reqno_max)
                              select p.InvoiceNo).FirstOrDefault();
            }

            return reqno_max;
        }
    }
}
