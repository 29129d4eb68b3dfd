/*
 * Creates, updates and looks up TransactionChecklist records through ITrxChecklistsRepository.
 * Create and update run inside a unit of work from the "ValasContextUoW" factory and are then
 * committed. The lookups call the repository directly without a unit of work, by record id, by
 * transaction header id, or by header id together with a source string.
 */
using System.ComponentModel.DataAnnotations;
using Dalrilin.BLL;
using Dalrilin.Exception;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.DAL.Interface.UnitOfWork;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TrxChecklistService : PagingService, ITrxChecklistService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNLentStatusRepository m_BNLentStatusRepository;
        private readonly ITrxChecklistsRepository m_trxChecklistRepository;

        /// <summary>
        /// Only the factory and the checklist repository are injected; m_BNLentStatusRepository is
        /// never assigned here.
        /// </summary>
        public TrxChecklistService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ITrxChecklistsRepository _trxChecklistRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_trxChecklistRepository = _trxChecklistRepository;
        }

        #region ITrxChecklistService Members

        /// <summary>
        /// The record is saved exactly as built by the caller and then committed.
        /// </summary>
        public void CreateTrxChecklist(TransactionChecklist data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_trxChecklistRepository.Create(data);
            uow.Commit();
        }

        public TransactionChecklist FindById(long id)
        {
            return m_trxChecklistRepository.FindById(id);
        }

        /// <summary>
        /// Looks up a checklist by its transaction header id rather than by its own id.
        /// </summary>
        public TransactionChecklist FindByLocalHId(long id)
        {
            return m_trxChecklistRepository.GetTransactionChecklistByTrxHid(id);
        }

        /// <summary>
        /// Narrows the header-id lookup by source; the matching is done in the repository.
        /// </summary>
        public TransactionChecklist FindByLocalHIdSource(long id, string source)
        {
            return m_trxChecklistRepository.GetTransactionChecklistByTrxHidSource(id, source);
        }


        /// <summary>
        /// The caller's changes are saved and committed in a single unit of work.
        /// </summary>
        public void UpdateTrxChecklist(TransactionChecklist data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_trxChecklistRepository.Update(data);
            uow.Commit();
        }

        #endregion
    }
}
