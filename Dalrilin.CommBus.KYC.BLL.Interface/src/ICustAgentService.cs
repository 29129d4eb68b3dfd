/*
 * Service contract for agents: paged and full listings, a grouped list, lookups by country, by id
 * and by search text, and create, update and delete.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Agents: listing by country, search, and create with a duplicate identity check.
    /// </summary>
    public interface ICustAgentService
    {
        PagerModel GetCustAgentList(PagerDataRequest request);
        IList<CustAgent> GetCustAgentAllList();
        /// <summary>
        /// Returns a List&lt;Int64&gt; of plain numbers rather than CustAgent rows.
        /// </summary>
        List<Int64> GetCustAgentAllListGroup();
        IList<CustAgent> GetCustAgentAllListByNation(Int64 CountryId);
        /// <summary>
        /// Takes a List&lt;Int64&gt; of country ids; this is the several-country form of
        /// GetCustAgentAllListByNation, which takes one id.
        /// </summary>
        IList<CustAgent> GetCustAgentListByNation(List<Int64> CountryId);
        CustAgent GetCustAgentById(long id);
        void CreateCustAgent(CustAgent custagent);
        void UpdateCustAgent(CustAgent custagent);
        void DeleteCustAgent(CustAgent custagent);
        IList<CustAgent> GetCustAgentByCountry(Int64 Country_ID);
        /// <summary>
        /// A paged search that takes a PagerDataRequest and returns a PagerModel like
        /// GetCustAgentList; SearchAgentByName and SearchAgentByNickName return plain lists
        /// instead.
        /// </summary>
        PagerModel SearchAgentByKeyword(PagerDataRequest request);
        IList<CustAgent> SearchAgentByName(string name);
        IList<CustAgent> SearchAgentByNickName(string name);
    }
}
