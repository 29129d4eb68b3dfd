/*
 * Adds an untyped query and a full list of UserActivityLog rows to the generic repository
 * operations.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IUserActivityLogRepository : IRepository<UserActivityLog>
    {
        IQueryable GetUserActivityLogList();

        IList<UserActivityLog> GetUserActivityLogAllList();
    }
}
