/*
 * Reads check-in records and builds new check-in numbers through the Valas database context. The
 * number generator and the search methods all query the TrxCheckIns set of the injected context.
 * The searches inner-join each check-in to the status row that shares its Id, so check-ins without
 * such a row never appear in their results.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans; 
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_CheckIn_Repository : BaseRepository<Trx_CheckIn>, ITrx_CheckIn_Repository
    {
        private ValasContext context;
        public Trx_CheckIn_Repository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws if the injected context is not a ValasContext.
            this.context = (ValasContext)dbContext;
        }
        /// <summary>
        /// Builds a number of the form "CH" + 14 timestamp digits + a random value from 1 to 998
        /// without padding, e.g. random 7 gives a suffix of "7". It retries with a fresh timestamp
        /// and value until no stored check-in has that number.
        /// </summary>
        public string GetNewReqNumber_CheckIn()
        {
            int minValue = 1;
            int maxValue = 999;
            Random rnd = new Random();
            int random_digit = rnd.Next(minValue, maxValue);

            string _m_ReferenceNo = string.Format("CH{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));

            string reqno_max = string.Format("{0}{1}", _m_ReferenceNo, random_digit);
            var checkval = context.TrxCheckIns.Where(x => x.CheckIn_Number.Equals(reqno_max)).Select(p => p.CheckIn_Number).FirstOrDefault();
            while (!string.IsNullOrEmpty(checkval))
            {
                random_digit = rnd.Next(minValue, maxValue);
                _m_ReferenceNo = string.Format("CH{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", _m_ReferenceNo, random_digit);
                checkval = context.TrxCheckIns.Where(x => x.CheckIn_Number.Equals(reqno_max)).Select(p => p.CheckIn_Number).FirstOrDefault();
            }
            return reqno_max;
        }
        /// <summary>
        /// Returns null when no check-in has that number.
        /// </summary>
        public Trx_CheckIn GetCheckIn_ByNumber(string _CheckInNo)
        {
            var tab = (from a in context.TrxCheckIns
                       where a.CheckIn_Number == _CheckInNo
                       select a).FirstOrDefault();
            return tab;
        }
        /// <summary>
        /// Date bounds are inclusive and results are ordered by Id. For status 0, every check-in in
        /// the range that has a status row is returned. Status 1 also requires the status row's
        /// OpenBy_UserId to equal userid. Any other value matches that status for all users.
        /// </summary>
        public IList<Trx_CheckIn> GetCheckIn_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, int status)
        {
            int newstatus = 1;
            IList<Trx_CheckIn> records = null;
            if (status == 0)
            {
                records = context.TrxCheckIns.Join(context.TrxCheckInStatus, a => a.Id, b => b.Id,
                     (a, b) => new { a, b }).Where(h => ((h.a.DtmCrt >= dtfrom && h.a.DtmCrt <= dtto) || (h.a.DtmCrt >= dtfrom && h.a.DtmCrt <= dtto && h.b.Status != newstatus && h.b.OpenBy_UserId == userid))).Select(h => h.a).OrderBy(x => x.Id).ToList();
            }
            else if (status == 1)
            {            
                records = context.TrxCheckIns.Join(context.TrxCheckInStatus, a => a.Id, b => b.Id,   
                     (a, b) => new { a, b }).Where(h => h.a.DtmCrt >= dtfrom && h.a.DtmCrt <= dtto && h.b.Status == status && h.b.OpenBy_UserId == userid).Select(h => h.a).OrderBy(x => x.Id).ToList();
            }
            else
            {
                records = context.TrxCheckIns.Join(context.TrxCheckInStatus, a => a.Id, b => b.Id,
                     (a, b) => new { a, b }).Where(h => h.a.DtmCrt >= dtfrom && h.a.DtmCrt <= dtto && h.b.Status == status).Select(h => h.a).OrderBy(x => x.Id).ToList();
            }
            return records;
        }
        /// <summary>
        /// Same date filter, join and order as the status 0 search, without a status or user
        /// parameter.
        /// </summary>
        public IList<Trx_CheckIn> GetCheckIn_AllListSearchByDate(DateTime dtfrom, DateTime dtto)
        {           
            IList<Trx_CheckIn> records = null;
            var records1 = context.TrxCheckIns.Join(context.TrxCheckInStatus, a => a.Id, b => b.Id,
                 (a, b) => new { a, b }).Where(h => h.a.DtmCrt >= dtfrom && h.a.DtmCrt <= dtto).Select(h => h.a).OrderBy(x => x.Id).ToList();
            records = records1;
            return records;
        }
        
    }
}
