/*
 * Reads customer-agent employee rows through the injected KYCContext. It offers a deferred
 * projection of id, name and agent id, a full table load, and a list filtered by agent id.
 */
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;


namespace Dalrilin.CommBus.KYC.DAL
{
    public class CustAgentEmployeeRepository : BaseRepository<CustAgentEmployee>, ICustAgentEmpRepository
    {
        private KYCContext context;

        public CustAgentEmployeeRepository([Unity.Dependency("KYCContext")] IDbContext dbContext)
           : base(dbContext)
        {
            // Fails with InvalidCastException unless the resolved context is a KYCContext, since
            // every query goes through its CustAgentEmps set.
            this.context = (KYCContext)dbContext;
        }

        public IQueryable GetCustAgentEmpList()
        {
            DbSet<CustAgentEmployee> listCustAgentEmp = context.CustAgentEmps;

            var listCustAgentEmpsQuery = from custAgentEmp in listCustAgentEmp
                                         select new

                                         {
                                             custAgentEmp.CustAgentEmpId,
                                             custAgentEmp.Name,
                                             custAgentEmp.CustAgentId
                                         };

            // Returned unexecuted; only the three projected columns are selected when the caller
            // enumerates it.
            return listCustAgentEmpsQuery;
        }

        public IList<CustAgentEmployee> GetCustAgentEmpAllList()
        {
            List<CustAgentEmployee> listCustAgentEmp = context.CustAgentEmps.ToList();
            return listCustAgentEmp;
        }

        public IList<CustAgentEmployee> GetCustAgentEmpListByCustId(long custagentid)
        {
            var customer = from ListCustEmps in context.CustAgentEmps
                           where ListCustEmps.CustAgentId.Equals(custagentid)
                           select ListCustEmps;

            // Executes immediately; an agent id with no employees yields an empty list.
            return customer.ToList();
        }
    }
}
