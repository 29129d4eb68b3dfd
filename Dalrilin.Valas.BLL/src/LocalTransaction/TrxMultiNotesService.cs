/*
 * Reads, creates, updates and deletes multi-note transactions through one injected repository,
 * where each write opens its own unit of work, makes a single repository call and commits, so an
 * exception from that call skips the Commit.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface;
using Dalrilin.Valas.DAL.Interface.Multi;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Exception;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TrxMultiNotesService : PagingService, ITrxMultiNotesService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrxMultiNotesRepository mTrxMultiNotesRepository;

        public TrxMultiNotesService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrxMultiNotesRepository _mTrxMultiNotesRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            mTrxMultiNotesRepository = _mTrxMultiNotesRepository;
        }

        public TrxNoteMulti GetTrxNoteMulti(long Id)
        {
            // Reads go straight to the repository with no unit of work, and the result is returned
            // as found.
            TrxNoteMulti data = mTrxMultiNotesRepository.FindById(Id);
            return data;
        }

        public void CreateTrxNotes(TrxNoteMulti Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // Data is saved exactly as passed. Unlike the other create methods in this layer, no
            // number or date is assigned here.
            mTrxMultiNotesRepository.Create(Data);

            uow.Commit();
        }

        public void UpdateTrxNotes(TrxNoteMulti Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            mTrxMultiNotesRepository.Update(Data);

            uow.Commit();
        }

        public void DeleteTrxNotes(TrxNoteMulti Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            mTrxMultiNotesRepository.Delete(Data);

            uow.Commit();
        }

    }
}
