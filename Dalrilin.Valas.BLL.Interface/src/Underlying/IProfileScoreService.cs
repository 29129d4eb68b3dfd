/*
 * Declares create, update, delete and fetch by id for ScoringProfile rows; IScoringProfileService
 * declares the same four members.
 */
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Interface.Underlying
{
    public interface IProfileScoreService
    {
        ScoringProfile Create(ScoringProfile data);

        void Update(ScoringProfile data);

        void Delete(ScoringProfile data);

        ScoringProfile FindById(long ID);
    }
}
