/*
 * Reads and numbers international task assignments through the ValasContext held by the
 * repository, alongside the generic operations inherited from BaseRepository. One method builds a
 * fresh assignment number and queries the table until it finds one not yet stored. The other
 * methods are LINQ filters that run against the database when ToList or FirstOrDefault executes.
 * Most of the lists select assignments whose carrier has not checked in, narrowed by departure
 * time, by country through the assignment-country link table, or by a date range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_International_TaskAssignmentRepository : BaseRepository<Trx_International_TaskAssignment>, ITrx_International_TaskAssignmentRepository
    {

        /// <summary>
        /// Same object as the context passed to the base class, kept with its concrete type so the
        /// typed entity sets can be queried directly.
        /// </summary>
        private ValasContext context;

        public Trx_International_TaskAssignmentRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The direct cast throws InvalidCastException if the injected context is any other
            // IDbContext implementation; the named Unity registration selects the context to
            // inject.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Builds "IA", the current local time as 14 digits yyyyMMddHHmmss, and an unpadded random
        /// suffix, so the result is 17 to 19 characters long; a suffix of 7 gives 17 characters and
        /// 707 gives 19.
        /// </summary>
        public string GetNewReqNumber_InternationalTaskAssignment()
        {
            int min = 1;
            int max = 999;
            Random rnd = new Random();
            // Random.Next excludes its upper bound, so the suffix lies in 1..998.
            int unik = rnd.Next(min, max);
            string firstpart = string.Format("IA{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", firstpart, unik);
            string getNo = context.TrxInternationalTaskAssignments.Where(x => x.TaskAssignment_Number.Equals(reqno_max)).Select(p => p.TaskAssignment_Number).FirstOrDefault();
            // A match means the number is taken; the loop draws a new suffix, rereads the clock
            // and queries again, returning only once no stored row has that number.
            while (!string.IsNullOrEmpty(getNo))
            {
                unik = rnd.Next(min, max);
                firstpart = string.Format("IA{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", firstpart, unik);
                getNo = context.TrxInternationalTaskAssignments.Where(x => x.TaskAssignment_Number.Equals(reqno_max)).Select(p => p.TaskAssignment_Number).FirstOrDefault();
            }

            return reqno_max;
        }

        public Trx_International_TaskAssignment GetInternationalTaskAssignment_ByNumber(string _TaskAssignmentNo)
        {
            // Returns null when no assignment carries the number.
            Trx_International_TaskAssignment item = context.TrxInternationalTaskAssignments.Where(a => a.TaskAssignment_Number == _TaskAssignmentNo).FirstOrDefault();
            return item;
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListByRangeDate(DateTime dtdari, DateTime dtsampai)
        {
            
            IList<Trx_International_TaskAssignment> item = null;
            // Adding a day and comparing with <= makes a midnight end date cover that whole day:
            // an end of midnight on day D becomes midnight of D+1, so a record stamped exactly at
            // that instant is included too.
            dtsampai = dtsampai.AddDays(1);
            var q = context.TrxInternationalTaskAssignments.Where(req_task => req_task.Tgl_TaskAssignment >= dtdari && req_task.Tgl_TaskAssignment <= dtsampai);
            item = q.ToList();
            return item.ToList();
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckIn()
        {
            IList<Trx_International_TaskAssignment> item = null;
            // Not checked in means HasCarrierCheckIn is false, the filter shared by the list
            // methods below.
            var q = context.TrxInternationalTaskAssignments.Where(req_task => req_task.HasCarrierCheckIn == false);
            item = q.ToList();
            return item.ToList();
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInByCountry(long CountryId)
        {
            IList<Trx_International_TaskAssignment> item = null;
            // Queries the assignment-country link rows and projects each to its parent, so an
            // assignment appears once per matching link row for this country.
            var q = context.TrxInternationalTaskAssignmentCountries.Where(TaskCountry => TaskCountry.Ref_CountryId == CountryId && TaskCountry.TrxInternationalTaskAssignment.HasCarrierCheckIn == false).Select(TaskCountry => TaskCountry.TrxInternationalTaskAssignment);
            item = q.ToList();
            return item;
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInNActive()
        {
            IList<Trx_International_TaskAssignment> item = null;
            // The NActive variants also require a departure time at or before DateTime.Now as read
            // when the query runs, so assignments scheduled to leave later are left out.
            var q = context.TrxInternationalTaskAssignments.Where(req_task => req_task.HasCarrierCheckIn == false && req_task.Tgl_Berangkat <= DateTime.Now);
            item = q.ToList();
            return item.ToList();
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInByCountryNActive(long CountryId)
        {
            IList<Trx_International_TaskAssignment> item = null;
            var q = context.TrxInternationalTaskAssignmentCountries.Where(TaskCountry => TaskCountry.Ref_CountryId == CountryId && TaskCountry.TrxInternationalTaskAssignment.HasCarrierCheckIn == false && TaskCountry.TrxInternationalTaskAssignment.Tgl_Berangkat <= DateTime.Now).Select(TaskCountry => TaskCountry.TrxInternationalTaskAssignment);
            item = q.ToList();
            return item;
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInAllCountry()
        {
            IList<Trx_International_TaskAssignment> item = null;
            // Without a country filter, every link row of an open assignment yields it, so an
            // assignment tied to three countries appears three times, and one with no link rows
            // does not appear.
            var q = context.TrxInternationalTaskAssignmentCountries.Where(TaskCountry => TaskCountry.TrxInternationalTaskAssignment.HasCarrierCheckIn == false).Select(TaskCountry => TaskCountry.TrxInternationalTaskAssignment);
            item = q.ToList();
            return item;
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInAllCountryNActive()
        {
            IList<Trx_International_TaskAssignment> item = null;
            var q = context.TrxInternationalTaskAssignmentCountries.Where(TaskCountry => TaskCountry.TrxInternationalTaskAssignment.HasCarrierCheckIn == false && TaskCountry.TrxInternationalTaskAssignment.Tgl_Berangkat <= DateTime.Now).Select(TaskCountry => TaskCountry.TrxInternationalTaskAssignment);
            item = q.ToList();
            return item;
        }

        public Trx_International_TaskAssignment GetCheckOut_ByCarrier(long _CarrierId)
        {
            // There is no ordering, so if a carrier has several open assignments, the database
            // decides which one comes back; null means none.
            Trx_International_TaskAssignment item = context.TrxInternationalTaskAssignments.Where(a => a.Carrier_Id == _CarrierId && a.HasCarrierCheckIn == false).FirstOrDefault();
            return item;
        }

        public Trx_International_TaskAssignment GetCheckOut_ByCarrierActive(long _CarrierId)
        {
            Trx_International_TaskAssignment item = context.TrxInternationalTaskAssignments.Where(a => a.Carrier_Id == _CarrierId && a.HasCarrierCheckIn == false && a.Tgl_Berangkat <= DateTime.Now).FirstOrDefault();
            return item;
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListActiveInAllCountry() 
        {
            IList<Trx_International_TaskAssignment> item = null;
            // Same filter as GetTaskAssignment_ListNotCheckInNActive, read straight from the
            // assignment table, so each assignment appears once.
            item = context.TrxInternationalTaskAssignments.Where(TaskAssignment => TaskAssignment.HasCarrierCheckIn == false && TaskAssignment.Tgl_Berangkat <= DateTime.Now).ToList();
            return item;
        }
    }
}
