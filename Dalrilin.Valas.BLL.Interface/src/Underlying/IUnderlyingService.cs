/*
 * Declares create, fetch, update and delete for Underlyings headers. It also declares create,
 * update and fetch by id for ScoringProfile rows, the entity IScoringProfileService also handles.
 */
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Interface.Underlying
{
    public interface IUnderlyingService
    {
        Underlyings Create(Underlyings data);

        Underlyings GetUnderlyingById(long ID);

        void Update(Underlyings data);

        void Delete(Underlyings data);

        void CreateScoringProfiling(ScoringProfile data);

        void UpdateScoringProfiling(ScoringProfile data);

        ScoringProfile FindScoringProfilingByID(long ID);
    }
}
