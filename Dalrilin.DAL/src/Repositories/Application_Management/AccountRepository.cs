/*
 * Finds a user by user name and lists that user's active roles through the base repository's
 * lookups.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DomainModel.User_Management;
using System.Collections.Generic;
using System.Linq;


namespace Dalrilin.DAL.Repositories.Application_Management
{
    public class AccountRepository : BaseRepository<RefUser>, IAccountRepository
    {
        private AMContext context;
        public AccountRepository([Dependency("AMContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        public RefUser GetUserByUserName(string username)
        {
            // SingleOrDefault yields null when no user matches and throws when two users share the
            // name.
            return FindAll(w => w.UserName == username).SingleOrDefault();
        }

        public IList<RefRole> GetUserRole(long refUserId)
        {

            var user = FindById(refUserId);
            // Only roles whose IsActive is the string "1" count; a null role collection gives
            // null, not an empty list.
            var roles = user.RefRoles != null ? user.RefRoles.Where(w => w.IsActive == "1").ToList() : null;
            return roles;
        }



    }
}
