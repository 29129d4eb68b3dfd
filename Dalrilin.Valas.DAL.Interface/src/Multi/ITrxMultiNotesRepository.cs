using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;

namespace Dalrilin.Valas.DAL.Interface.Multi
{
    /// <summary>
    /// Repository for multi-note rows; the base repository members only.
    /// </summary>
    public interface ITrxMultiNotesRepository : IRepository<TrxNoteMulti>
    {
    }
}
