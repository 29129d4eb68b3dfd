/*
 * Reads customer bank account rows from the injected KYCContext. It returns a deferred projection
 * of account fields plus the linked Cust, a full load, or lists filtered by customer id alone or
 * by customer id together with an active flag.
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
    public class CustBankAccRepository : BaseRepository<CustBankAcc>, ICustBankAccRepository
    {
        private KYCContext context;

        public CustBankAccRepository([Unity.Dependency("KYCContext")] IDbContext dbContext)
           : base(dbContext)
        {
            // The cast ties this repository to KYCContext; any other IDbContext makes construction
            // throw.
            this.context = (KYCContext)dbContext;
        }

        public IQueryable GetCustBankAccList()
        {
            DbSet<CustBankAcc> listCustBankAcc = context.CustBankAccs;

            var listCustBankAccQuery = from custBankAcc in listCustBankAcc
                                       select new
                                       {
                                           custBankAcc.CustBankAccId,
                                           custBankAcc.CustId,
                                           custBankAcc.Cust,
                                           custBankAcc.BankCode,
                                           custBankAcc.BankBranch,
                                           custBankAcc.AccNo,
                                           custBankAcc.AccName

                                       };

            // The query is not run here; the caller's enumeration sends it to the database, and
            // callers see it only as a non-generic IQueryable.
            return listCustBankAccQuery;
        }

        public IList<CustBankAcc> GetCustBankAccAllList()
        {
            List<CustBankAcc> listCustBankAcc = context.CustBankAccs.ToList();
            return listCustBankAcc;
        }

        public IList<CustBankAcc> GetCustBankAccListByCustId(long custId)
        {
            var customer = from custBankAcc in context.CustBankAccs
                           where custBankAcc.CustId.Equals(custId)
                           select custBankAcc;

            return customer.ToList();
        }

        /// <summary>
        /// Both conditions must hold. For custId 7 and isactive 1, only accounts of customer 7
        /// whose IsActive equals 1 come back; the flag is compared as given, with no mapping of its
        /// values.
        /// </summary>
        public IList<CustBankAcc> GetCustBankAccListByCustIdByStatus(long custId,int isactive)
        {
            var customer = from custBankAcc in context.CustBankAccs
                           where (custBankAcc.CustId.Equals(custId) && custBankAcc.IsActive.Equals(isactive))
                           select custBankAcc;

            return customer.ToList();
        }
    }
}
