/*
 * Reads remittance requests and issues new request numbers. A number is "RER", then a 14-digit
 * local timestamp, then a random suffix from 1 to 998, and it is regenerated until no stored
 * request has it. Queries select requests by creation date, by a list of ids, or the most recent
 * non-void request of a remittance, all through the injected context cast to ValasContext.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_Remitance_Request_Repository : BaseRepository<Trx_Remitance_Request>, ITrx_Remitance_Request_Repository
    {
        ValasContext context;

        public Trx_Remitance_Request_Repository([Dependency("ValasContext")] IDbContext dbContext)

            : base(dbContext)

        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// The suffix is not padded, so numbers vary in length. Each retry also takes a fresh
        /// timestamp, so a clash is resolved by a new suffix or by a later second.
        /// </summary>
        public string GetNewReqNumber_Remitance_Request()
        {
            Int32 minRan = 1;
            Int32 maxRan = 999;
            Random rand = new Random();
            Int32 num = rand.Next(minRan, maxRan);
            var timeStamp = string.Format("RER{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", timeStamp, num);
            string reqno_test = context.TrxRemitanceExeRequest.Where(x => x.RemitanceRequest_Trans_No.Equals(reqno_max)).Select(p => p.RemitanceRequest_Trans_No).FirstOrDefault();
            while (!string.IsNullOrEmpty(reqno_test))
            {
                num = rand.Next(minRan, maxRan);
                timeStamp = string.Format("RER{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", timeStamp, num);
                reqno_test = context.TrxRemitanceExeRequest.Where(x => x.RemitanceRequest_Trans_No.Equals(reqno_max)).Select(p => p.RemitanceRequest_Trans_No).FirstOrDefault();
            }

            return reqno_max;
        }
        public List<Trx_Remitance_Request> GetRemitanceRequestByDate(DateTime DateFrom, DateTime DateTo)
        {
            // Adding a day lets an end date given at midnight cover that whole day. Because the
            // test is <=, a record stamped exactly at the following midnight also matches.
            DateTo = DateTo.AddDays(1);
            var result = context.TrxRemitanceExeRequest.Where(a => a.DtmCrt >= DateFrom && a.DtmCrt <= DateTo).ToList();
            // The sort runs in memory after the query and orders by ascending Id.
            return result.OrderBy(x => x.Id).ToList();
        }
        public List<Trx_Remitance_Request> GetRemitanceRequestByIds(List<long> Ids)
        {
            // An empty id list yields an empty list.
            var result = context.TrxRemitanceExeRequest.Where(a => Ids.Contains(a.Id)).ToList();
            return result;
        }

        public Trx_Remitance_Request GetRemitanceRequestByRemitId(long Id)
        {
            // The highest Id among non-void requests is taken as the latest; the result is null
            // when the remittance has none.
            var result = context.TrxRemitanceExeRequest.Where(a => a.RemitanceId == Id && a.IsVoid == false).OrderByDescending(x => x.Id).FirstOrDefault();
            return result;
        }
    }

}
