/*
 * Reads customer agents from the injected KYCContext as the raw entity query or as lists filtered
 * by country, by agent ids, or reduced to the distinct country ids in use. Both country filters
 * drop blocked agents inside the query. The id filter and the country grouping first load the
 * whole CustAgents table and work in memory, so blocked agents stay in their results.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.CommBus.KYC.DAL
{
    public class CustAgentRepository : BaseRepository<CustAgent>, ICustAgentRepository
    {
        private KYCContext context;

        public CustAgentRepository([Unity.Dependency("KYCContext")] IDbContext dbContext)
           : base(dbContext)
        {
            this.context = (KYCContext)dbContext;
        }

        /// <summary>
        /// No projection is applied; full entities come back as a deferred query.
        /// </summary>
        public IQueryable GetCustAgentList()
        {
            var listCustAgentsQuery = from agents in context.CustAgents
                                      select agents;

            return listCustAgentsQuery;
        }

        public IList<CustAgent> GetCustAgentAllList()
        {
            List<CustAgent> listCustAgent = null;
            if (context.CustAgents != null)
                listCustAgent = context.CustAgents.ToList();
            else
                listCustAgent = new List<CustAgent>();
            return listCustAgent;
        }

        public IList<CustAgent> GetCustAgentAllListByCountryId(long CountryId)
        {
            List<CustAgent> listCustAgent = null;

            // For CountryId 5, only agents with Country_Id 5 and IsBlocked false are returned.
            listCustAgent = context.CustAgents.Where(x => x.Country_Id == CountryId && x.IsBlocked == false).ToList();
            return listCustAgent;
        }

        public IList<CustAgent> GetCustAgentAllListByCountry(List<long> CountryId)
        {
            List<CustAgent> listCustAgents = null;

            // Contains on the list becomes a membership test in the query; an empty CountryId list
            // matches no agents.
            listCustAgents = context.CustAgents.Where(agent => agent.IsBlocked == false && CountryId.Contains(agent.Country_Id)).ToList();
            return listCustAgents;
        }

        public IList<CustAgent> GetCustAgentAllListByListCustId(List<long> Agentids)
        {
            List<CustAgent> listCustAgent = null;
            // The table is materialised before filtering, so Agentids is checked in memory against
            // every agent row.
            if (context.CustAgents != null)
                listCustAgent = context.CustAgents.ToList().Where(x => Agentids.Contains(x.CustAgentId)).ToList();
            else
                listCustAgent = new List<CustAgent>();
            return listCustAgent;
        }

        public List<long> GetCustAgentGroupCountryId()
        {
            List<CustAgent> listCustAgents = null;
            if (context.CustAgents != null)
                listCustAgents = context.CustAgents.ToList();
            else
                listCustAgents = new List<CustAgent>();

            // Grouping by Country_Id and keeping only the keys gives each country once, in order
            // of first appearance in the loaded list: Country_Ids 3, 1, 3 yield [3, 1].
            var q = listCustAgents.
                     GroupBy(x => x.Country_Id)
                                .Select(g => g.Key).ToList();
           
            return q;
        }
    }
}
