/*
 * Read access to menu folders through the AMContext that Unity resolves under the name
 * "AMContext". One method returns a deferred projection of selected columns; the other loads every
 * folder entity into a list.
 */
using Unity;
using System.Collections.Generic;
using System.Linq;

using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Application_Management;

using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Repositories.Application_Management
{
    public class RefFolderRepository : BaseRepository<RefFolder>, IRefFolderRepository
    {
        private AMContext context;

        public RefFolderRepository([Dependency("AMContext")]IDbContext dbContext) : base(dbContext)
        {
            // The injected context is also handed to BaseRepository; this cast throws
            // InvalidCastException if the registration resolves to anything other than an
            // AMContext.
            this.context = (AMContext)dbContext;
        }

        public IQueryable GetRefFolderList()
        {
            // The result is an untyped query of anonymous objects; no SQL runs until a caller
            // enumerates it, and each enumeration queries the database again.
            IQueryable query = from refFolder in context.RefFolders
                               select new
                               {
                                   refFolder.RefFolderId,
                                   refFolder.FolderName,
                                   refFolder.ParentId,
                                   refFolder.HierarchyNo,
                                   refFolder.OrderNo,
                                   refFolder.IsHidden
                               };
            return query;
        }

        public IList<RefFolder> GetRefFolderAllList()
        {
            // ToList runs the query at once and loads full entities, so large tables come back in
            // one round trip.
            IList<RefFolder> result = context.RefFolders.ToList();
            return result;
        }
    }
}
