/*
 * Looks up office bank accounts in the typed entity context. One query lists the active accounts
 * and the other finds a single account by its number. Both run at once and return materialised
 * results.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.DomainModel.Task_Management;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Repositories.Organization
{
    public class OfficeBankAccRepository : BaseRepository<OfficeBankAcc>, IOfficeBankAccRepository
    {
        AMContext context;
        public OfficeBankAccRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        public IList<OfficeBankAcc> GetOfficeBankAccAllList()
        {
            // Activity is stored as a string, so only rows whose IsActive is exactly "1" are
            // listed; any other value, including null, is left out.
            List<OfficeBankAcc> q = context.OfficeBankAccs.Where(x => x.IsActive == "1").ToList();
            return q;
        }

        public OfficeBankAcc GetOfficeBankAccByNo(string AccNo)
        {
            // Returns null when no account has that number; if several share it, the query sets no
            // order, so which one comes back is not fixed.
            OfficeBankAcc q = context.OfficeBankAccs.Where(x => x.AccNo == AccNo).FirstOrDefault();
            return q;
        }
    }
}
