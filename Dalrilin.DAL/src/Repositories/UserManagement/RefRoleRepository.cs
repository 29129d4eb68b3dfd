/*
 * Repository for RefRole rows that reads through the AMContext also passed to the base repository.
 * It offers a column projection, a full list, and a list filtered by role code.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DomainModel.User_Management;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.DAL.Repositories.UserManagement
{
    public class RefRoleRepository : BaseRepository<RefRole>, IRefRoleRepository
    {
        #region --> Private Fields <--
        private AMContext context;
        #endregion

        #region --> Constructor <--

        // constructor
        public RefRoleRepository([Dependency("AMContext")] IDbContext dbContext) :
            base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is not an AMContext.
            this.context = (AMContext)dbContext;
        }

        #endregion
        #region --> Implement interface methods <--
        public IQueryable GetRefRoleList()
        {
            // The query is deferred and untyped; only these four columns are selected when it is
            // enumerated.
            var rrList = context.RefRoles.Select(refRole => new
            {
                refRole.RefRoleId,
                refRole.RoleCode,
                refRole.RoleName,
                refRole.IsActive
            });

            return rrList;
        }

        public IList<RefRole> GetRefRoleAllList()
        {
            var aList = context.RefRoles.ToList();
            return aList;
        }

        public IList<RefRole> GetRefRoleAllListByCode(string role_code)
        {
            // An exact equality match on RoleCode, returned as a list so several matches or none
            // are possible.
            var aList = context.RefRoles.Where(x => x.RoleCode == role_code).ToList();
            return aList;
        }
        #endregion
    }
}
