/*
 * Service contract for agent bank accounts: paged and full listings, lookup by id, create, update
 * and delete, and the accounts of a single agent.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Bank accounts of agents.
    /// </summary>
    public interface ICustAgentBankAccService
    {
        PagerModel GetCustAgentBankAccList(PagerDataRequest request);
        IList<CustAgentBankAcc> GetCustAgentBankAccAllList();
        CustAgentBankAcc GetCustAgentBankAccById(long id);
        void CreateCustAgentBankAcc(CustAgentBankAcc custAgentBankAcc);
        void UpdateCustAgentBankAcc(CustAgentBankAcc custAgentBankAcc);
        void DeleteCustAgentBankAcc(CustAgentBankAcc custAgentBankAcc);
        /// <summary>
        /// Takes the agent's id (custAgentId) and returns that agent's CustAgentBankAcc rows. It is
        /// the same key that the repository's GetCustAgentBankAccListByCustAgentId takes.
        /// </summary>
        IList<CustAgentBankAcc> GetCustAgentListByCustId(long custAgentId);
    }
}
