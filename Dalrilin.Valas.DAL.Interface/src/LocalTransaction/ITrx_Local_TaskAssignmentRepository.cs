/*
 * Repository contract for Trx_Local_TaskAssignment that adds number generation, a lookup of one
 * record by its number string, and lists by a dtdari/dtsampai date range.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrx_Local_TaskAssignmentRepository : IRepository<Trx_Local_TaskAssignment>
    {
        string GetNewReqNumber_LocalTaskAssignment();
        Trx_Local_TaskAssignment GetLocalTaskAssignment_ByNumber(string _TaskAssignmentNo);
        IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByRangeDate(DateTime dtdari, DateTime dtsampai);
        /// <summary>
        /// Uses the same date range as the previous method, further narrowed to one carrier id.
        /// </summary>
        IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByCarrierNRangeDate(long carrierId, DateTime dtdari, DateTime dtsampai);
    }
}
