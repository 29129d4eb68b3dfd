/*
 * Reads users: an untyped query, every row, and lists filtered by role code, by office id, by a
 * role code with one or two office ids, or by a list of user ids.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DAL.Interface.Repositories.UserManagement
{
    public interface IRefUserRepository : IRepository<RefUser>
    {
        IQueryable GetRefUserList();

        IList<RefUser> GetRefUserAllList();

        IList<RefUser> GetRefUserListByRole(string _rolecode, long _officeId);

        IList<RefUser> GetValasOtw();

        /// <summary>
        /// Takes the same role code as GetRefUserListByRole, but two office ids instead of one.
        /// </summary>
        IList<RefUser> GetRefUserListByRole2(string _rolecode, long _officeId1, long _officeId2);

        IList<RefUser> GetRefUserListByOfficeId(long _officeId);

        IList<RefUser> GetRefUserListByRoleCode(string _rolecode);

        IList<RefUser> GetRefUserListByUserIdList(List<long> _UserIds);
    }
}
