/*
 * Adds an untyped query and a full list of the menu folders (RefFolder) to the generic repository
 * operations.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Interface.Repositories.Application_Management
{
    public interface IRefFolderRepository : IRepository<RefFolder>
    {
        IQueryable GetRefFolderList();

        IList<RefFolder> GetRefFolderAllList();
    }
}
