/*
 * Data access for agent bank accounts on top of IRepository<CustAgentBankAcc>, adding a
 * non-generic IQueryable listing, a full list and the accounts of one agent.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Bank accounts of agents.
    /// </summary>
    public interface ICustAgentBankAccRepository : IRepository<CustAgentBankAcc>
    {
        IQueryable GetCustAgentBankAccList();
        IList<CustAgentBankAcc> GetCustAgentBankAccAllList();
        /// <summary>
        /// Keyed by the agent's id; the service exposes this lookup as GetCustAgentListByCustId.
        /// </summary>
        IList<CustAgentBankAcc> GetCustAgentBankAccListByCustAgentId(long CustAgentId);
    }
}
