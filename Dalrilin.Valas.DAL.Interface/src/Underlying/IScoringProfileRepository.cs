using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.DAL.Interface.Underlying
{
    /// <summary>
    /// Repository for scoring profiles, found by the general setting they belong to.
    /// </summary>
    public interface IScoringProfileRepository : IRepository<ScoringProfile>
    {
        ScoringProfile FindByRefId(long ID);
    }
}
