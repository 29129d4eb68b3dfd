/*
 * Reads customer-agent bank account rows from the KYC context held by the constructor. It offers
 * three read-only shapes: a deferred projection over every row, a full load into memory, and a
 * list filtered by customer agent id.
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
    public class CustAgentBankAccRepository : BaseRepository<CustAgentBankAcc>, ICustAgentBankAccRepository
    {
        private KYCContext context;

        public CustAgentBankAccRepository([Unity.Dependency("KYCContext")] IDbContext dbContext)
           : base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is any other
            // IDbContext, so the named Unity registration must resolve to a KYCContext.
            this.context = (KYCContext)dbContext;
        }

        /// <summary>
        /// Nothing runs here. The anonymous projection, which includes the CustomerAgent
        /// navigation, is returned as a non-generic IQueryable, so callers cannot name its row
        /// type. The query executes only when they enumerate it.
        /// </summary>
        public IQueryable GetCustAgentBankAccList()
        {
            DbSet<CustAgentBankAcc> listCustAgentBankAcc = context.CustAgentBankAccs;

            var listCustAgentBankAccQuery = from custAgentBankAcc in listCustAgentBankAcc
                                            select new
                                            {
                                                custAgentBankAcc.CustAgentBankAccId,
                                                custAgentBankAcc.CustAgentId,
                                                custAgentBankAcc.CustomerAgent,
                                                custAgentBankAcc.BankCode,
                                                custAgentBankAcc.BankBranch,
                                                custAgentBankAcc.AccNo,
                                                custAgentBankAcc.AccName

                                            };

            return listCustAgentBankAccQuery;
        }

        public IList<CustAgentBankAcc> GetCustAgentBankAccAllList()
        {
            List<CustAgentBankAcc> listCustAgentBankAcc = context.CustAgentBankAccs.ToList();
            return listCustAgentBankAcc;
        }

        public IList<CustAgentBankAcc> GetCustAgentBankAccListByCustAgentId(long CustAgentId)
        {
            var customer = from custAgentBankAcc in context.CustAgentBankAccs
                           where custAgentBankAcc.CustAgentId.Equals(CustAgentId)
                           select custAgentBankAcc;

            // ToList runs the query at once; an agent id with no accounts gives an empty list, not
            // null.
            return customer.ToList();
        }
    }
}
