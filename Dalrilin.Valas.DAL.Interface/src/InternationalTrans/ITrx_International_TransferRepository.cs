/*
 * Declares data access for Trx_International_TaskAssignment_Transfer records. It provides new
 * transfer numbers, lookup by number and listing by source assignment id. It also has date-range
 * listings narrowed by the sending or the receiving ranger.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_International_TransferRepository : IRepository<Trx_International_TaskAssignment_Transfer>
    {
        string GetNewReqNumber_Transfer();
        Trx_International_TaskAssignment_Transfer GetTransfer_ByNumber(string _TransferNo);
        IList<Trx_International_TaskAssignment_Transfer> GetTransferList_ByFromTaskAssignment(Int64 _TaskAssignmentIdFrom);
        IList<Trx_International_TaskAssignment_Transfer> GetTransferList_ListByRangeDate(DateTime dtdari, DateTime dtsampai);
        IList<Trx_International_TaskAssignment_Transfer> GetTransferList_ListByRangeDateFromRanger(DateTime dtdari, DateTime dtsampai, Int64 _rangerfrom);
        /// <summary>
        /// Filters by the receiving ranger and an integer status, whereas
        /// GetTransferList_ListByRangeDateFromRanger filters by the sending ranger and takes no
        /// status.
        /// </summary>
        IList<Trx_International_TaskAssignment_Transfer> GetReceiveTransferList(DateTime dtdari, DateTime dtsampai, Int64 _rangerto, int _status);
    }
}
