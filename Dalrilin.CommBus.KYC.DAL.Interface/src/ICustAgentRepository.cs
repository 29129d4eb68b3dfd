/*
 * Declares agent lookups beyond the generic IRepository<CustAgent>: whole lists, lists filtered by
 * one country, by several countries or by agent ids, and a list of country ids.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Agents, listed whole, by country or by a list of ids.
    /// </summary>
    public interface ICustAgentRepository : IRepository<CustAgent>
    {
        /// <summary>
        /// Non-generic IQueryable, so callers must cast its elements themselves.
        /// </summary>
        IQueryable GetCustAgentList();
        IList<CustAgent> GetCustAgentAllList();
        IList<CustAgent> GetCustAgentAllListByCountryId(long CountryId);
        IList<CustAgent> GetCustAgentAllListByCountry(List<long> CountryId);
        IList<CustAgent> GetCustAgentAllListByListCustId(List<long> Agentids);
        List<long> GetCustAgentGroupCountryId();
    }
}
