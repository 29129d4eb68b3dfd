/*
 * Declares data access for Trx_Overseas headers. It provides new header and detail number strings,
 * lookup by number, and a single record for an agent id. It also lists an agent's records in a df
 * to dt window and Trx_Overseas_D rows for a courier in such a window.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_Overseas_Repository : IRepository<Trx_Overseas>
    {
        string GetNewReqNumber_Overseas();
        string GetNewReqNumber_OverseasDetail();
        Trx_Overseas GetOverseas_ByNumber(string _OverseasNo);
        Trx_Overseas GetTodayOverseas_ByAgent(long _AgentId);
        List<Trx_Overseas> GetOverseas_ByAgentDateFromTo(long _AgentId, DateTime df, DateTime dt);
        List<Trx_Overseas_D> GetOverseasDetailToday(long courierId, DateTime df, DateTime dt);

    }
}
