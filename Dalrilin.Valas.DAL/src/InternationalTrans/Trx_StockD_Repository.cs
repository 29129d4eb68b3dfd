/*
 * Reads stock transactions and issues new stock numbers through the ValasContext that is also
 * handed to the base repository. GetNewReqStockNo shifts the request time back by a random number
 * of seconds, prefixes ST, appends a random suffix and redraws until no stored Stock_Trans_No
 * matches. The single-row lookups return a new empty Trx_StockD instead of null when nothing
 * matches, and the list lookup returns an empty list.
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

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_StockD_Repository : BaseRepository<Trx_StockD>, ITrx_StockD_Repository
    {
        private ValasContext context;

        public Trx_StockD_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // Throws InvalidCastException if the injected context is not a ValasContext.
            context = (ValasContext)dbContext;
        }
        public string GetNewReqStockNo(DateTime DtRequest)
        {
            Random random = new Random();
            int minute = -2, secondsInAnHour = -60;
            // The offset is r * (-58) - 2, in (-60, -2]; r = 0.1 gives -7.8, rounded to -8, so the
            // time moves back 8 seconds.
            double secondsToAdd = Math.Round((random.NextDouble() * (secondsInAnHour - minute)) + minute);

            int randomNumber;
            int minimumValue = 1;
            int maximumValue = 999;
            // Suffix 1 to 998, unpadded, so the stock number is 17 to 19 characters.
            randomNumber = random.Next(minimumValue, maximumValue);

            string reqNo = string.Format("ST{0}", string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(secondsToAdd)));
            var reqno_max = string.Format("{0}{1}", reqNo, randomNumber);
            string checkTrx = context.Trx_StockD.Where(x => x.Stock_Trans_No.Equals(reqno_max)).Select(p => p.Stock_Trans_No).FirstOrDefault();

            // Each pass queries the database again with a freshly drawn candidate until none is
            // found.
            while (!string.IsNullOrEmpty(checkTrx))
            {
                secondsToAdd = Math.Round((random.NextDouble() * (secondsInAnHour - minute)) + minute);
                randomNumber = random.Next(minimumValue, maximumValue);
                reqNo = string.Format("ST{0}", string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(secondsToAdd)));
                reqno_max = string.Format("{0}{1}", reqNo, randomNumber);
                checkTrx = context.Trx_StockD.Where(x => x.Stock_Trans_No.Equals(reqno_max)).Select(p => p.Stock_Trans_No).FirstOrDefault();
            }
            return reqno_max;
        }
        public Trx_StockD GetStockByTrxNo(string trxNo)
        {
            var response = new Trx_StockD();
            Trx_StockD data = context.Trx_StockD.Where(x => x.Stock_Trans_No == trxNo).FirstOrDefault();
            // Callers receive an empty Trx_StockD rather than null when no row matches, so they
            // must check its fields, not null, to detect a miss.
            if (data != null)
            {
                response = data;
            }
            return response;
        }
        public IList<Trx_StockD> GetListStockByTrxNo(List<string> trxNo)
        {
            var response = new List<Trx_StockD>();
            // One query using an IN filter over the given numbers; rows whose number is absent are
            // simply not returned.
            List<Trx_StockD> data = context.Trx_StockD.Where(x => trxNo.Contains(x.Stock_Trans_No)).ToList();
            if (data != null)
            {
                response = data;
            }
            return response;
        }

        public Trx_StockD GetListStockByParentId(long ParentId)
        {
            var response = new Trx_StockD();
            // Matches on ParentCrossRateId and returns only the first row the query yields, or an
            // empty Trx_StockD when none.
            Trx_StockD data = context.Trx_StockD.Where(x => x.ParentCrossRateId == ParentId).FirstOrDefault();
            if (data != null)
            {
                response = data;
            }
            return response;
        }
    }
}
