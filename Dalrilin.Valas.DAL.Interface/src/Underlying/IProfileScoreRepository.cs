using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.DAL.Interface.Underlying
{
    /// <summary>
    /// Second repository over scoring profiles; the base repository members only.
    /// </summary>
    public interface IProfileScoreRepository : IRepository<ScoringProfile>
    {
    }
}
