/*
 * Provides user session log records, either as a projection of login details or as the full entity
 * list, both drawn straight from the shared context.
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
    public class UserSessionLogRepository : BaseRepository<UserSessionLog>, IUserSessionLogRepository
    {
        private AMContext context;
        /// <summary>
        /// The container passes the "AMContext" registration, and the cast throws if the context is
        /// another type.
        /// </summary>
        public UserSessionLogRepository([Dependency("AMContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (AMContext)dbContext;
        }
        public IQueryable GetUserSessionLogList()
        {
            // Projects the session id, user name, office and role codes and names, and the login
            // and logout times into anonymous rows; the query stays deferred until it is
            // enumerated.
            var UserSessionLogList = context.UserSessionLogs
                                .Select(userSessionLog => new

                                {
                                    userSessionLog.UserSessionLogId,
                                    userSessionLog.Username,
                                    userSessionLog.OfficeCode,
                                    userSessionLog.OfficeName,
                                    userSessionLog.RoleCode,
                                    userSessionLog.RoleName,
                                    userSessionLog.LoginDtm,
                                    userSessionLog.LogoutDtm
                                }); ;
            return UserSessionLogList;
        }

        public IList<UserSessionLog> GetUserSessionLogAllList()
        {
            // Loads every session log into memory in one call.
            var entityParameter = context.UserSessionLogs.ToList();
            return entityParameter;

        }

    }
}
