/*
 * Handles fee records. It creates new fee codes from "FEE", the current time and a random suffix,
 * retrying until no Trx_Fee row holds the code. It also reads fees by code, by parent code or by a
 * list of codes. Every query goes through the ValasContext cast from the injected context.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using System.Collections.Generic;


namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// Trx Fee Repository Class
    /// </summary>
    public class TrxFeeRepository : BaseRepository<Trx_Fee>, ITrxFeeRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="TrxFeeRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public TrxFeeRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get new request number
        /// </summary>
        /// <returns></returns>
        public string GetNewReqNumber()
        {
            int minRandNo = 1;
            int maxRandNo = 999;

            Random rnd_new = new Random();
            int RndNoCurr_new = rnd_new.Next(minRandNo, maxRandNo);

            string dtprefixcurr_new = string.Format("{0}{1:yyyyMMddHHmmss}", "FEE", DateTime.Now);
            // The stamp is the current clock with no random offset. The suffix is 1 to 998 without
            // padding, so "FEE" plus 14 digits plus "42" is 19 characters.
            string reqno_max = string.Format("{0}{1}", dtprefixcurr_new, RndNoCurr_new);

            string checkReqNo = string.Empty;
            checkReqNo = (from p in context.Trx_Fee
                          where p.Trx_Code.Equals(reqno_max)
                          select p.Trx_Code).FirstOrDefault();

            //Check if exist
            while (!string.IsNullOrEmpty(checkReqNo))
            {
                RndNoCurr_new = rnd_new.Next(minRandNo, maxRandNo);
                // The clock is read again on each retry, so a retry that crosses a second boundary
                // also changes the stamp. The loop has no retry limit.
                dtprefixcurr_new = string.Format("{0}{1:yyyyMMddHHmmss}", "FEE", DateTime.Now);
                reqno_max = string.Format("{0}{1}", dtprefixcurr_new, RndNoCurr_new);

                checkReqNo = (from p in context.Trx_Fee
                              where p.Trx_Code.Equals(reqno_max)
                              select p.Trx_Code).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Get all data
        /// </summary>
        /// <returns></returns>
        public List<Trx_Fee> GetAllFee()
        {
            List<Trx_Fee> fee = new List<Trx_Fee>();
            // Loads the whole fee table into memory.
            fee = context.Trx_Fee.ToList();
            return fee;
        }

        public Trx_Fee GetFeeByTrxCode(string trxCode)
        {
            Trx_Fee objFee = new Trx_Fee();
            // The fresh Trx_Fee is overwritten. The result is null when no fee has this code.
            objFee = context.Trx_Fee.Where(x => x.Trx_Code == trxCode).FirstOrDefault();

            return objFee;

        }

        public Trx_Fee GetFeeByParentTrxCode(string trxCode)
        {
            Trx_Fee objFee = new Trx_Fee();
            // Matches fees whose Parent_Code equals the given code. When several match, the one
            // returned is not fixed, because no order is applied.
            objFee = context.Trx_Fee.Where(x => x.Parent_Code == trxCode).FirstOrDefault();

            return objFee;

        }

        public IList<Trx_Fee> GetListFeeByTrxNo(List<string> trxNo)
        {
            List<Trx_Fee> x = new List<Trx_Fee>();

            // Contains becomes a SQL IN over the given codes. An empty list gives an empty result,
            // and codes with no fee are simply missing from it.
            List<Trx_Fee> y = context.Trx_Fee.Where(p => trxNo.Contains(p.Trx_Code)).ToList();
            if (y != null)
            {
                x = y;
            }

            return x;
        }
    }
}
