/*
 * Reads office bank accounts: the full list, or one account looked up by its account-number
 * string.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Interface.Repositories.Organization
{
    public interface IOfficeBankAccRepository : IRepository<OfficeBankAcc>
    {
        IList<OfficeBankAcc> GetOfficeBankAccAllList();

        OfficeBankAcc GetOfficeBankAccByNo(string AccNo);
    }
}
