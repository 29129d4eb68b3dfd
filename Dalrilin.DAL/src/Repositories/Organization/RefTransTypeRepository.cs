/*
 * Lists the transaction types marked active, reading them from the typed context that the base
 * repository is also built with.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.DomainModel.Task_Management;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DAL.Interface.Repositories.Organization;

namespace Dalrilin.DAL.Repositories.Organization
{
    public class RefTransTypeRepository : BaseRepository<RefTransType>, IRefTransType
    {
        AMContext context;
        public RefTransTypeRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // A context that is not an AMContext fails here, when the repository is constructed.
            context = (AMContext)dbContext;
        }

        public IList<RefTransType> GetTransList()
        {
            // Only rows whose IsActive is true are returned, with no ordering applied.
            List<RefTransType> q = context.RefTransTypes.Where(x => x.IsActive == true).ToList();
            return q;
        }
    }
}
