/*
 * Contract for Trx_Remitance_Request records, created and updated whole and found by their own id,
 * a remittance id, a date range or a batch of ids.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceExecutionRequestService
    {
        void CreateNewRequest(Trx_Remitance_Request TrxRemitanceExecRequest);

        Trx_Remitance_Request GetRequestById(long id);

        /// <summary>
        /// Takes a remittance id, not the request's own id that GetRequestById takes.
        /// </summary>
        Trx_Remitance_Request GetRequestByRemitanceId(long id);

        List<Trx_Remitance_Request> GetRequestListByDate(DateTime DateFrom, DateTime DateTo);

        List<Trx_Remitance_Request> GetRequestListByIds(List<long> Ids);

        void UpdateRequest(Trx_Remitance_Request TrxRemitanceExecRequest);
    }
}
