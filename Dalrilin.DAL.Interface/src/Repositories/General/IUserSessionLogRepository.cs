/*
 * Adds an untyped query and a full list of UserSessionLog rows to the generic repository.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IUserSessionLogRepository : IRepository<UserSessionLog>
    {
        IQueryable GetUserSessionLogList();

        IList<UserSessionLog> GetUserSessionLogAllList();
    }
}
