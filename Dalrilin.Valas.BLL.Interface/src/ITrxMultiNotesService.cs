/*
 * Fetches a TrxNoteMulti by numeric id, and creates, updates or deletes one passed in whole.
 */
using Dalrilin.Valas.DomainModel;

namespace Dalrilin.Valas.BLL.Interface
{
    public interface ITrxMultiNotesService
    {
        TrxNoteMulti GetTrxNoteMulti(long Id);

        void CreateTrxNotes(TrxNoteMulti Data);

        void UpdateTrxNotes(TrxNoteMulti Data);

        void DeleteTrxNotes(TrxNoteMulti Data);
    }
}
