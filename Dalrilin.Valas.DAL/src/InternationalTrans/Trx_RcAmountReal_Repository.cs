/*
 * Reads amount-real records and issues new AMR transaction codes through the ValasContext also
 * handed to the base repository. Records are fetched as all rows of one Type or a single row by
 * overseas reference, and the code generator shifts the current time back by a random offset,
 * appends a random suffix and redraws until no stored Trx_Code matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Unity;
using System.Data;
using System.Data.Entity;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_RcAmountReal_Repository : BaseRepository<Trx_RcAmountReal>, ITrx_RcAmountReal_Repository
    {
        private ValasContext context;

        public Trx_RcAmountReal_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        #region AmountReal

        public List<Trx_RcAmountReal> GetListAmountReal(int type)
        {
            List<Trx_RcAmountReal> result = new List<Trx_RcAmountReal>();
            // Returns every row of the given Type; an empty list when none match.
            result = context.Trx_RcAmountReal.Where(x => x.Type == type).ToList();
            return result;
        }

        public Trx_RcAmountReal GetListAmountRealByOverseas(string RefNo)
        {
            Trx_RcAmountReal result = null;
            // Null when no row has this overseas reference; with several, only the first the query
            // yields.
            result = context.Trx_RcAmountReal.Where(x => x.RefTRxOverseas == RefNo).FirstOrDefault();
            return result;
        }

        public string GetNewReqNumber_TrxCode()
        {
            // The base time is the local clock at the moment of the call, not a parameter.
            DateTime DtRequest = DateTime.Now;
            Random random = new Random();
            int minute = -5, secondsInAnHour = -60;
            // Here the offset is r * (-55) - 5, lying in (-60, -5], so the time moves back 5 to 60
            // seconds; r = 0.2 gives -16.
            double secondsToAdd = Math.Round((random.NextDouble() * (secondsInAnHour - minute)) + minute);

            int randomNumber;
            int minimumValue = 1;
            int maximumValue = 999;
            // The suffix runs 1 to 998 because Next excludes 999, and it is appended without zero
            // padding.
            randomNumber = random.Next(minimumValue, maximumValue);

            string reqNo = string.Format("AMR{0}", string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(secondsToAdd)));
            var reqno_max = string.Format("{0}{1}", reqNo, randomNumber);
            string checkTrx = context.Trx_RcAmountReal.Where(x => x.Trx_Code.Equals(reqno_max)).Select(p => p.Trx_Code).FirstOrDefault();

            // Keeps drawing offset and suffix from the same Random, querying each time, until the
            // candidate is unused.
            while (!string.IsNullOrEmpty(checkTrx))
            {
                secondsToAdd = Math.Round((random.NextDouble() * (secondsInAnHour - minute)) + minute);
                randomNumber = random.Next(minimumValue, maximumValue);
                reqNo = string.Format("AMR{0}", string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(secondsToAdd)));
                reqno_max = string.Format("{0}{1}", reqNo, randomNumber);
                checkTrx = context.Trx_RcAmountReal.Where(x => x.Trx_Code.Equals(reqno_max)).Select(p => p.Trx_Code).FirstOrDefault();
            }
            return reqno_max;
        }
        #endregion
    }
}
