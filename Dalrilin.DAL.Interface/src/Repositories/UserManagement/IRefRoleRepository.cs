/*
 * Reads roles: an untyped query, every row, and the roles matching a role code, returned as a
 * list, so callers must handle several or none.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DAL.Interface.Repositories.UserManagement
{
    public interface IRefRoleRepository : IRepository<RefRole>
    {
        IQueryable GetRefRoleList();

        IList<RefRole> GetRefRoleAllList();

        IList<RefRole> GetRefRoleAllListByCode(string role_code);
    }
}
