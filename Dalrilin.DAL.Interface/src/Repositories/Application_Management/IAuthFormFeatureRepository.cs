/*
 * Adds an untyped query and a full list of the AuthFormFeature rows, each of which grants one form
 * feature to a role.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Interface.Repositories.Application_Management
{
    public interface IAuthFormFeatureRepository : IRepository<AuthFormFeature>
    {
        IQueryable GetAuthFormFeatureList();

        IList<AuthFormFeature> GetAuthFormFeatureAllList();
    }
}
