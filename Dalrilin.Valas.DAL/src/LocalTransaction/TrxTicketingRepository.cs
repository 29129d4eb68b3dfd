/*
 * Creates ticketing transaction numbers from "TCK", a timestamp moved 5 to 60 seconds into the
 * past and a random suffix. TrxTicketings is checked until no row holds the number as its TrxNo,
 * through the ValasContext cast from the injected context.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;



namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// Class for Trx Ticketing Repository
    /// </summary>
    public class TrxTicketingRepository : BaseRepository<TrxTicketing>, ITrxTicketingRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="TrxTicketingRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public TrxTicketingRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get new request number
        /// </summary>
        /// <returns></returns>
        public string GetNewReqNumber()
        {

            // The instant is taken once, and every candidate is offset from it.
            DateTime rightNow = DateTime.Now;
            Random rnd = new Random();

            double minRand = (-5);
            double maxRand = (-60);

            // NextDouble in [0,1) scaled by -55 and shifted by -5 gives -5 to almost -60. Example:
            // 0.9 gives -54.5, which rounds to the even -54.
            double RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);

            int minRandNo = 1;
            int maxRandNo = 999;
            int RndNoCurr = rnd.Next(minRandNo, maxRandNo);

            string dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "TCK", rightNow.AddSeconds(RndSec));
            // A suffix of 1 to 998 is appended without padding. "TCK" plus 14 digits plus "30" is
            // 19 characters.
            string reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

            string checkReqNo = string.Empty;
            // FirstOrDefault returns null if the number is free, and the loop then never runs.
            checkReqNo = (from p in context.TrxTicketings
                          where p.TrxNo.Equals(reqno_max)
                          select p.TrxNo).FirstOrDefault();

            //Check if exist
            while (!string.IsNullOrEmpty(checkReqNo))
            {
                // On a collision both the offset and the suffix are drawn again. The loop has no
                // retry limit.
                RndSec = Math.Round(rnd.NextDouble() * (maxRand - minRand) + minRand);
                RndNoCurr = rnd.Next(minRandNo, maxRandNo);
                dtprefixcurr = string.Format("{0}{1:yyyyMMddHHmmss}", "TCK", rightNow.AddSeconds(RndSec));
                reqno_max = string.Format("{0}{1}", dtprefixcurr, RndNoCurr);

                checkReqNo = (from p in context.TrxTicketings
                              where p.TrxNo.Equals(reqno_max)
                              select p.TrxNo).FirstOrDefault();
            }

            return reqno_max;
        }
    }
}
