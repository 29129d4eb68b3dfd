/*
 * Data access for CustAgentEmployee on top of IRepository<CustAgentEmployee>, adding a non-generic
 * IQueryable listing, a full list and the employees of one agent.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Employees of agents.
    /// </summary>
    public interface ICustAgentEmpRepository : IRepository<CustAgentEmployee>
    {
        IQueryable GetCustAgentEmpList();
        IList<CustAgentEmployee> GetCustAgentEmpAllList();
        /// <summary>
        /// Takes the agent's id, as the service method of the same name does.
        /// </summary>
        IList<CustAgentEmployee> GetCustAgentEmpListByCustId(long custagentid);
    }
}
