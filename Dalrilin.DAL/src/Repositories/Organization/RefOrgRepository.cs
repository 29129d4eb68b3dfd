/*
 * Reads organization reference rows through the Unity-injected AMContext: one method returns a
 * deferred, non-generic query projecting id, name, hierarchy number, active flag and parent, and
 * the other loads every row as full entities.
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
    public class RefOrgRepository : BaseRepository<RefOrg>, IRefOrgRepository
    {
        AMContext context;
        public RefOrgRepository(
            [Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // Throws InvalidCastException if the resolved context is not an AMContext.
            context = ((AMContext)dbContext);
        }

        public IQueryable GetRefOrgList()
        {
            var refOrgList = context.RefOrgs.Select(refOrg => new { refOrg.RefOrgId, refOrg.OrgName,refOrg.HierarchyNo,refOrg.IsActive,refOrg.ParentOrg });
            return refOrgList;
        }

        /// <summary>
        /// get all org list
        /// </summary>
        public IList<RefOrg> GetRefOrgAllList()
        {
            // ToList runs the query immediately and loads every row, with no filter on IsActive.
            var refOrg = context.RefOrgs.ToList();
            return refOrg;
        }
    }

}
