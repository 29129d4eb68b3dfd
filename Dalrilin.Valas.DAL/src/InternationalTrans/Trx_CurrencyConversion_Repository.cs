/*
 * Repository for Trx_CurrencyConversion rows that issues new "CCN" transaction numbers and fetches
 * a conversion by TRX_NO. Number generation checks each candidate against saved TRX_NO values
 * through ValasContext and retries until one is free.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;

using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_CurrencyConversion_Repository : BaseRepository<Trx_CurrencyConversion>, ITrx_CurrencyConversion_Repository
    {
        private ValasContext context;

        public Trx_CurrencyConversion_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        public string GetNewTrxNo()
        {
            DateTime DateNow = DateTime.Now;
            var r1 = new Random();
            double minSecondToAdd = -2.0;
            double maxSecondToAdd = -60.0;
            // NextDouble is in [0,1), so the offset is that value times -58 plus -2, rounded,
            // landing between -2 and -60 seconds; e.g. 0.5 gives -29 - 2 = -31, dating the stamp
            // 31 seconds before DateNow.
            double secondsToAdd = Math.Round((r1.NextDouble() * (maxSecondToAdd - minSecondToAdd)) + minSecondToAdd);

            var minNum = 1;
            var maxNum = 999;
            var num = r1.Next(minNum, maxNum);

            // DateNow is read once, so every retry shifts the same base time by a new random
            // offset instead of reading the clock again; the suffix num runs 1 to 998 unpadded.
            string listNoPrefix = string.Format("CCN{0}", string.Format("{0:yyyyMMddHHmmss}", DateNow.AddSeconds(secondsToAdd)));
            string reqno_max = string.Format("{0}{1}", listNoPrefix, num);


            var lastReqno = context.Trx_CurrencyConversions.
                                Where(x => x.TRX_NO.Equals(reqno_max)).Select(p => p.TRX_NO).FirstOrDefault();

            while (!string.IsNullOrEmpty(lastReqno))
            {
                secondsToAdd = Math.Round((r1.NextDouble() * (maxSecondToAdd - minSecondToAdd)) + minSecondToAdd);
                num = r1.Next(minNum, maxNum);

                listNoPrefix = string.Format("CCN{0}", string.Format("{0:yyyyMMddHHmmss}", DateNow.AddSeconds(secondsToAdd)));
                reqno_max = string.Format("{0}{1}", listNoPrefix, num);

                lastReqno = context.Trx_CurrencyConversions.
                            Where(x => x.TRX_NO.Equals(reqno_max)).Select(p => p.TRX_NO).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Returns the first row with this TRX_NO, or null when none exists, because FirstOrDefault
        /// replaces the instance created just before.
        /// </summary>
        public Trx_CurrencyConversion GetTransByTrxNo(string TrxNo)
        {
            Trx_CurrencyConversion modelTrx = new Trx_CurrencyConversion();
            modelTrx = context.Trx_CurrencyConversions.Where(x => x.TRX_NO == TrxNo).FirstOrDefault();

            return modelTrx;
        }
    }
}
