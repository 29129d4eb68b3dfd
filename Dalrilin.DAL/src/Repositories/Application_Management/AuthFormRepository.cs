/*
 * Reads role-to-form authorization rows from an AMContext, as a deferred three-column projection
 * or as a fully loaded list of AuthForm entities.
 */
using Dalrilin.DomainModel.Application_Management;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Application_Management;

namespace Dalrilin.DAL.Repositories.Application_Management
{
    public class AuthFormRepository : BaseRepository<AuthForm>, IAuthFormRepository
    {
        AMContext context;

        public AuthFormRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // Keeps a typed reference so the AuthForms set can be reached; injecting any other
            // context type fails here with a cast exception.
            context = (AMContext)dbContext;
        }

        public IQueryable GetAuthFormList()
        {
            var results = from authForm in context.AuthForms
                          select new
                          {
                              authForm.AuthFormId,
                              authForm.RefRoleId,
                              authForm.RefFormId
                          };
            return results;
        }

        public IList<AuthForm> GetAuthFormAllList()
        {
            // ToList runs the query at once and loads every row.
            var authForms = context.AuthForms.ToList();
            return authForms;
        }
    }
}
