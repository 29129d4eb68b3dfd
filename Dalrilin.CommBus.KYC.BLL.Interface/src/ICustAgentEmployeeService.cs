/*
 * Service contract for employees registered under agents: paged and full listings, the employees
 * of one agent, lookup by id, and create, update and delete.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Employees of agents; create refuses one already registered with the agent.
    /// </summary>
    public interface ICustAgentEmployeeService
    {
        PagerModel GetCustAgentEmpList(PagerDataRequest request);
        IList<CustAgentEmployee> GetCustAgentEmpAllList();
        /// <summary>
        /// Keyed by the agent's id, the same value that the repository's
        /// GetCustAgentEmpListByCustId takes.
        /// </summary>
        IList<CustAgentEmployee> GetCustAgentEmpListByCustId(long custagentid);
        CustAgentEmployee GetCustAgentEmpById(long id);
        void CreateCustAgentEmp(CustAgentEmployee custAgentEmp);
        void UpdateCustAgentEmp(CustAgentEmployee custAgentEmp);
        void DeleteCustAgentEmp(CustAgentEmployee custAgentEmp);
    }
}
