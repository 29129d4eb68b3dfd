/*
 * Exposes user activity log entries in two forms: a flattened query that pairs each entry with its
 * session's user, office and role, or the complete list of entities.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.General;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.DAL.Repositories.General
{
    public class UserActivityLogRepository : BaseRepository<UserActivityLog>, IUserActivityLogRepository
    {
        private AMContext context;
        /// <summary>
        /// The "AMContext" registration is injected and cast to AMContext, which throws for any
        /// other context type.
        /// </summary>
        public UserActivityLogRepository([Dependency("AMContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (AMContext)dbContext;
        }
        public IQueryable GetUserActivityLogList()
        {
            // Columns from UserSessionLog are read through the navigation, so each row carries the
            // session's user name, office name and role name beside the request details.
            var UserActivityLogList = context.UserActivityLogs
                                .Select(userActivityLog => new

                                {
                                    userActivityLog.UserActivityLogId,
                                    userActivityLog.UserSessionLogId,
                                    userActivityLog.RequestDtm,

                                    userActivityLog.UserSessionLog.Username,
                                    userActivityLog.UserSessionLog.OfficeName,
                                    userActivityLog.UserSessionLog.RoleName,

                                    userActivityLog.FormCode,
                                    userActivityLog.FormName,
                                    userActivityLog.ControllerName,
                                    userActivityLog.Url,
                                    userActivityLog.action
                                }); ;
            // The query is deferred and runs when the caller enumerates it; its anonymous row type
            // has no name a caller can cast to.
            return UserActivityLogList;
        }

        public IList<UserActivityLog> GetUserActivityLogAllList()
        {
            var entityParameter = context.UserActivityLogs.ToList();
            return entityParameter;

        }


    }
}
