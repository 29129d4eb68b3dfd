/*
 * Looks up one RefUser by user name and lists the RefRole rows of a user, keyed by RefUserId.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DAL.Interface.Repositories.Application_Management
{
    public interface IAccountRepository : IRepository<RefUser>
    {
        RefUser GetUserByUserName(string username);

        IList<RefRole> GetUserRole(long refUserId);
    }
}
