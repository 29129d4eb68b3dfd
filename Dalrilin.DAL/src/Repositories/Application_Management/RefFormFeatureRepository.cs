/*
 * Read access to CRUD feature definitions through the AMContext registered with Unity as
 * "AMContext", offering either a deferred two-column projection or every feature entity loaded
 * into memory.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;

using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Application_Management;

using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Repositories.Application_Management
{
    public class RefFormFeatureRepository : BaseRepository<RefFormFeature>, IRefFormFeatureRepository
    {
        private AMContext context;

        public RefFormFeatureRepository([Dependency("AMContext")]IDbContext dbContext) : base(dbContext)
        {
            // This cast throws InvalidCastException if the resolved context is not an AMContext;
            // the same instance also goes to BaseRepository.
            this.context = (AMContext)dbContext;
        }

        public IQueryable GetRefFormFeatureList()
        {
            // Only the id and feature name are selected, and the query is not executed until it is
            // enumerated.
            IQueryable query = from refFormFeature in context.RefFormFeatures
                               select new
                               {
                                   refFormFeature.RefFormFeatureId,
                                   refFormFeature.FeatureName
                               };
            return query;
        }

        public IList<RefFormFeature> GetRefFormFeatureAllList()
        {
            // Executes immediately and returns every feature row.
            IList<RefFormFeature> result = context.RefFormFeatures.ToList();
            return result;
        }
    }
}
