/*
 * Reads form-feature authorization rows from an AMContext, either as a deferred query projecting
 * three id columns or as a fully loaded entity list.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Application_Management;
using Dalrilin.DomainModel.Application_Management;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.DAL.Repositories.Application_Management
{
    public class AuthFormFeatureRepository : BaseRepository<AuthFormFeature>, IAuthFormFeatureRepository
    {
        AMContext context;

        public AuthFormFeatureRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the registered context is any other
            // IDbContext type.
            context = (AMContext)dbContext;
        }

        public IQueryable GetAuthFormFeatureList()
        {

            var results = from authFormFeature in context.AuthFormFeatures
                          select new
                          {
                              authFormFeature.AuthFormFeatureId,
                              authFormFeature.AuthFormId,
                              authFormFeature.RefFormFeatureId
                          };
            // The untyped IQueryable runs against the database only when enumerated, and its
            // element type is anonymous, so callers reach the three fields only through reflection
            // or data binding.
            return results;
        }

        public IList<AuthFormFeature> GetAuthFormFeatureAllList()
        {
            var authUserFeatures = context.AuthFormFeatures.ToList();
            return authUserFeatures;
        }
    }
}
