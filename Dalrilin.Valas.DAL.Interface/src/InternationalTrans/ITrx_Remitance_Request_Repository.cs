/*
 * Declares data access for Trx_Remitance_Request records: a new request number string, listings by
 * DateFrom to DateTo and by a list of ids, and a single request for a remitance id.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_Remitance_Request_Repository : IRepository<Trx_Remitance_Request>
    {
        string GetNewReqNumber_Remitance_Request();
        List<Trx_Remitance_Request> GetRemitanceRequestByDate(DateTime DateFrom, DateTime DateTo);
        List<Trx_Remitance_Request> GetRemitanceRequestByIds(List<Int64> Ids);
        Trx_Remitance_Request GetRemitanceRequestByRemitId(Int64 Id);
    }
}
