/*
 * Adds an untyped query and a full list of RefOrg rows to the generic repository.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Interface.Repositories.Organization
{
    public interface IRefOrgRepository : IRepository<RefOrg>
    {
        IQueryable GetRefOrgList();

        IList<RefOrg> GetRefOrgAllList();
    }
}
