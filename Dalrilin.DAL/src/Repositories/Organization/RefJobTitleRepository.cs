/*
 * Reads job title reference rows through the Unity-injected AMContext: one method returns a
 * deferred, non-generic query projecting three columns, and the other loads every row as full
 * entities.
 */
using System.Data.Entity;
using System.Linq;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DomainModel.Organization;
using Unity;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;
using Dalrilin.DAL.Interface.Repositories;
using System.ComponentModel.Design;
namespace Dalrilin.DAL.Repositories.Organization
{
    public class RefJobTitleRepository : BaseRepository<RefJobTitle>, IRefJobTitleRepository
    {
        AMContext context;
        public RefJobTitleRepository(
            [Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException unless the injected context is an AMContext;
            // the typed field gives access to its RefJobTitles set.
            context = ((AMContext)dbContext);
        }

        public IQueryable GetRefJobTitleList()
        {
            // Nothing runs here; the anonymous projection executes only when the caller enumerates
            // the returned IQueryable.
            var refJobTitleList = context.RefJobTitles.Select(refJobTitle => new { refJobTitle.RefJobTitleId, refJobTitle.JobTitleName, refJobTitle.Desc });
            return refJobTitleList;
        }

        /// <summary>
        /// get all jobTitle list
        /// </summary>
        public IList<RefJobTitle> GetRefJobTitleAllList()
        {
            var refJobTitle = context.RefJobTitles.ToList();
            return refJobTitle;
        }
    }

}
