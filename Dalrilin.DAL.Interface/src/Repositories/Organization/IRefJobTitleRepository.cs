/*
 * Adds an untyped query and a full list of job titles (RefJobTitle) to the generic repository.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Interface.Repositories.Organization
{
    public interface IRefJobTitleRepository : IRepository<RefJobTitle>
    {
        IQueryable GetRefJobTitleList();

        IList<RefJobTitle> GetRefJobTitleAllList();
    }
}
