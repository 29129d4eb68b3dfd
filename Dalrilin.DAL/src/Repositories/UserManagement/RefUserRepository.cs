/*
 * Reads application users, filtering by role code, by the offices linked to their employee record,
 * by one fixed employee id or by a list of user ids. Filters build up on an IQueryable, each
 * further Where narrowing it with AND, and run once through ToList. Only GetRefUserList returns an
 * unexecuted query instead of a list.
 */
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DAL.Repositories.Organization;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Unity;

namespace Dalrilin.DAL.Repositories.UserManagement
{
    public class RefUserRepository : BaseRepository<RefUser>, IRefUserRepository
    {
        AMContext context;
        public RefUserRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        public IQueryable GetRefUserList()
        {
            IQueryable<RefUser> query = context.RefUsers;
            // Projects to an anonymous type that pulls in the employee's name; the query is
            // returned unexecuted, so it runs when the caller enumerates it and needs the context
            // still usable then.
            var q = query.Select(refUser => new
            {
                refUser.RefUserId,
                refUser.UserName,                
                refUser.IsLockedOut,
                refUser.IsActive,
                refUser.RefEmpId,
                refUser.RefEmp.EmpName
            });

            return q;
        }

        public IList<RefUser> GetRefUserAllList()
        {            
            List<RefUser> q = context.RefUsers.ToList();
            return q;
        }

        public IList<RefUser> GetRefUserListByRole(string _rolecode, long _officeId)
        {
            IQueryable<RefUser> query = context.RefUsers;
            // A user qualifies when any of its roles has this code and, after the next filter, its
            // employee is also linked to this office.
            query = query.Where(u => u.RefRoles.Any(x => x.RoleCode == _rolecode));
            query = query.Where(u => u.RefEmp.RefOffices.Any(x => x.RefOfficeId == _officeId));
            List<RefUser> q = query.ToList();
            return q;
        }

        public IList<RefUser> GetValasOtw()
        {
            IQueryable<RefUser> query = context.RefUsers;
            // Matches only employee id 340, written into the query; no parameter changes it.
            query = query.Where(u => u.RefEmpId.Equals(340));
            List<RefUser> q = query.ToList();
            return q;
        }

        /// <summary>
        /// A user matches when it holds the role and its employee is linked to either office.
        /// </summary>
        public IList<RefUser> GetRefUserListByRole2(string _rolecode, long _officeId1, long _officeId2)
        {
            IQueryable<RefUser> query = context.RefUsers;
            query = query.Where(u => u.RefRoles.Any(x => x.RoleCode == _rolecode));
            // Passing the same id twice gives the same result as GetRefUserListByRole with that
            // one office.
            query = query.Where(u => u.RefEmp.RefOffices.Any(x => x.RefOfficeId == _officeId1 || x.RefOfficeId == _officeId2));
            List<RefUser> q = query.ToList();
            return q;
        }

        public IList<RefUser> GetRefUserListByOfficeId(long _officeId)
        {
            IQueryable<RefUser> query = context.RefUsers;
            query = query.Where(u => u.RefEmp.RefOffices.Any(x => x.RefOfficeId == _officeId));            
            List<RefUser> q = query.ToList();
            return q;
        }

        public IList<RefUser> GetRefUserListByRoleCode(string _rolecode)
        {
            IQueryable<RefUser> query = context.RefUsers;
            query = query.Where(u => u.RefRoles.Any(x => x.RoleCode == _rolecode));            
            List<RefUser> q = query.ToList();
            return q;
        }

        public IList<RefUser> GetRefUserListByUserIdList(List<long> _UserIds)
        {
            IQueryable<RefUser> query = context.RefUsers;
            // Becomes a membership test in the query: ids with no user are skipped, a repeated id
            // still yields that user once, and an empty list gives an empty result.
            query = query.Where(u => _UserIds.Contains(u.RefUserId));
            List<RefUser> q = query.ToList();
            return q;
        }
    }
}
