/*
 * Declares fetch by id, create (returning the row), update and delete for ScoringProfile rows;
 * IProfileScoreService declares the same four members.
 */
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Interface.Underlying
{
    public interface IScoringProfileService
    {
        ScoringProfile FindById(long Id);

        ScoringProfile Create(ScoringProfile data);

        void Update(ScoringProfile data);

        void Delete(ScoringProfile data);
    }
}
