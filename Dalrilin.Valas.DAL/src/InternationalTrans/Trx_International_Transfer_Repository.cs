/*
 * Reads and numbers transfers of international task assignments through the ValasContext,
 * alongside the inherited BaseRepository operations. A new transfer number is built from a prefix,
 * the clock and a random suffix, and is retried until no stored transfer holds it. The other
 * methods filter transfers by number, by source assignment, by creation-date range, and by the
 * sending or receiving carrier.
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
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_International_Transfer_Repository : BaseRepository<Trx_International_TaskAssignment_Transfer>, ITrx_International_TransferRepository
    {

        private ValasContext context;

        public Trx_International_Transfer_Repository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // Throws InvalidCastException unless the injected context is a ValasContext.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Same scheme as the task assignment numbers but with prefix "IT": 14 clock digits plus an
        /// unpadded suffix from 1 to 998, drawn again with a fresh timestamp while the number
        /// already exists in the transfer table.
        /// </summary>
        public string GetNewReqNumber_Transfer()
        {
            int min = 1;
            int max = 999;
            Random rnd = new Random();
            int unik = rnd.Next(min, max);
            string firstpart = string.Format("IT{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", firstpart, unik);
            string getNo = context.TrxInternationalTransfers.Where(x => x.TransferNo.Equals(reqno_max)).Select(p => p.TransferNo).FirstOrDefault();
            while (!string.IsNullOrEmpty(getNo))
            {
                unik = rnd.Next(min, max);
                firstpart = string.Format("IT{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", firstpart, unik);
                getNo = context.TrxInternationalTransfers.Where(x => x.TransferNo.Equals(reqno_max)).Select(p => p.TransferNo).FirstOrDefault();
            }

            return reqno_max;
        }

        public Trx_International_TaskAssignment_Transfer GetTransfer_ByNumber(string _TransferNo)
        {
            // Null when no transfer has this number.
            Trx_International_TaskAssignment_Transfer item = context.TrxInternationalTransfers.Where(a => a.TransferNo == _TransferNo).FirstOrDefault();
            return item;
        }

        public IList<Trx_International_TaskAssignment_Transfer> GetTransferList_ByFromTaskAssignment(long _TaskAssignmentIdFrom)
        {
            // Returns an empty list, not null, when the assignment has no outgoing transfers.
            IList<Trx_International_TaskAssignment_Transfer> item = context.TrxInternationalTransfers.Where(a => a.Trx_TaskAssignment_Id_From == _TaskAssignmentIdFrom).ToList();
            return item;
        }

        public IList<Trx_International_TaskAssignment_Transfer> GetTransferList_ListByRangeDate(DateTime dtdari, DateTime dtsampai)
        {

            IList<Trx_International_TaskAssignment_Transfer> item = null;
            // Moves the end bound one day forward so that, with <=, a date-only end value covers
            // its whole day; the filter is on the creation timestamp DtmCrt.
            dtsampai = dtsampai.AddDays(1);
            var q = context.TrxInternationalTransfers.Where(req_task => req_task.DtmCrt >= dtdari && req_task.DtmCrt <= dtsampai);
            item = q.ToList();
            return item.ToList();
        }

        public IList<Trx_International_TaskAssignment_Transfer> GetTransferList_ListByRangeDateFromRanger(DateTime dtdari, DateTime dtsampai, long _rangerfrom)
        {

            IList<Trx_International_TaskAssignment_Transfer> item = null;
            dtsampai = dtsampai.AddDays(1);
            // Also keeps only transfers sent by the given carrier.
            var q = context.TrxInternationalTransfers.Where(req_task => req_task.DtmCrt >= dtdari && req_task.DtmCrt <= dtsampai && req_task.CarrierId_From == _rangerfrom);
            item = q.ToList();
            return item.ToList();
        }

        public IList<Trx_International_TaskAssignment_Transfer> GetReceiveTransferList(DateTime dtdari, DateTime dtsampai, long _rangerto, int _status)
        {
            IList<Trx_International_TaskAssignment_Transfer> item = null;
            dtsampai = dtsampai.AddDays(1);
            // A status of 0 means no status filter; any other value must equal the transfer's
            // Status exactly. Either way, only transfers addressed to the given carrier are
            // returned.
            if (_status == 0)
            {
                var q = context.TrxInternationalTransfers.Where(req_task => req_task.DtmCrt >= dtdari && req_task.DtmCrt <= dtsampai && req_task.CarrierId_To == _rangerto);
                item = q.ToList();
            }
            else
            {
                var q = context.TrxInternationalTransfers.Where(req_task => req_task.Status == _status && req_task.DtmCrt >= dtdari && req_task.DtmCrt <= dtsampai && req_task.CarrierId_To == _rangerto);
                item = q.ToList();
            }
            
            return item;
        }
    }
}
