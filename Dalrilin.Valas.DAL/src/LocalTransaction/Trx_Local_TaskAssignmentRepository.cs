/*
 * Numbers and looks up local task assignments in TrxLocalTaskAssignments through the injected
 * ValasContext. New numbers are "PR" followed by a 14-digit timestamp and a random suffix,
 * regenerated until no row has them. List queries filter Tgl_TaskAssignment over a range widened
 * by one day so the end day is included, optionally narrowed to one carrier.
 */
using System;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class Trx_Local_TaskAssignmentRepository : BaseRepository<Trx_Local_TaskAssignment>, ITrx_Local_TaskAssignmentRepository
    {
        private ValasContext context;

        public Trx_Local_TaskAssignmentRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = ((ValasContext)dbContext);
        }

        public string GetNewReqNumber_LocalTaskAssignment()
        {
            int Low = 1;
            int High = 999;
            Random rng = new Random();
            // Random.Next excludes its upper bound, so the suffix runs 1 to 998 and takes 1 to 3
            // digits.
            int mtrand = rng.Next(Low, High);
            string randomtrans = string.Format("PR{0:yyyyMMddHHmmss}", DateTime.Now);

            string reqno_max = string.Format("{0}{1}", randomtrans, mtrand);
            string taskNo = this.context.TrxLocalTaskAssignments.Where(x => x.TaskAssignment_Number.Equals(reqno_max)).Select(p => p.TaskAssignment_Number).FirstOrDefault();
            // Each retry takes a fresh suffix and the current time, then checks the table again.
            while (!string.IsNullOrEmpty(taskNo))
            {
                mtrand = rng.Next(Low, High);
                randomtrans = string.Format("PR{0:yyyyMMddHHmmss}", DateTime.Now);
                reqno_max = string.Format("{0}{1}", randomtrans, mtrand);
                taskNo = this.context.TrxLocalTaskAssignments.Where(x => x.TaskAssignment_Number.Equals(reqno_max)).Select(p => p.TaskAssignment_Number).FirstOrDefault();
            }

            return reqno_max;
        }

        public Trx_Local_TaskAssignment GetLocalTaskAssignment_ByNumber(string _TaskAssignmentNo)
        {
            // Exact match on TaskAssignment_Number; null when no row has it.
            Trx_Local_TaskAssignment Qlocal = this.context.TrxLocalTaskAssignments.Where(a => a.TaskAssignment_Number == _TaskAssignmentNo).FirstOrDefault();
            return Qlocal;
        }
        public IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByRangeDate(DateTime dtdari, DateTime dtsampai)
        {
            IList<Trx_Local_TaskAssignment> items = null;
            // With the inclusive comparison, the extra day admits rows up to the midnight after
            // the end day.
            dtsampai = dtsampai.AddDays(1);
            var config = this.context.TrxLocalTaskAssignments.Where(req_task => req_task.Tgl_TaskAssignment >= dtdari && req_task.Tgl_TaskAssignment <= dtsampai);
            items = config.ToList();
            return items.ToList();
        }
        public IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByCarrierNRangeDate(long carrierId, DateTime dtdari, DateTime dtsampai)
        {
            IList<Trx_Local_TaskAssignment> items = null;
            dtsampai = dtsampai.AddDays(1);
            // Same widened range as the previous method, narrowed to rows whose Carrier_Id equals
            // carrierId.
            var config = this.context.TrxLocalTaskAssignments.Where(req_task => req_task.Tgl_TaskAssignment >= dtdari && req_task.Tgl_TaskAssignment <= dtsampai && req_task.Carrier_Id == carrierId );
            items = config.ToList();
            return items.ToList();
        }
    }
   
}
