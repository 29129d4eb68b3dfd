/*
 * Manages two kinds of petty cash record through one IPettyCashDRepository: TrxPettyCashD entries,
 * which can be created, updated, deleted and looked up by id, and TrxPettyCashDNon balance
 * records, which can be created and deleted. Every method, including the read GetById, first
 * creates a unit of work from the "ValasContextUoW" factory and commits it after the repository
 * call. Create, CreatePcBalance and Update return the same instance they were given.
 */
using Dalrilin.BLL;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using System.ComponentModel.DataAnnotations;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class PettyCashDService : PagingService, IPettyCashDService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IPettyCashDRepository I_PettyCashRepository;

        public PettyCashDService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IPettyCashDRepository _PettyCashRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_PettyCashRepository = _PettyCashRepository;
        }

        #region IPettyCashDService Members

        /// <summary>
        /// Returns the caller's instance, so any values the repository sets during the save can be
        /// read from the returned object.
        /// </summary>
        public Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD Create(Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            I_PettyCashRepository.Create(Data);
            
            uow.Commit();

            return Data;

        }

        public void Delete(Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            I_PettyCashRepository.Delete(Data);
            uow.Commit();
        }

        /// <summary>
        /// Balance records use the repository's own CreatePcBalance and DeletePcBalance rather than
        /// the generic Create and Delete.
        /// </summary>
        public TrxPettyCashDNon CreatePcBalance(TrxPettyCashDNon Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            I_PettyCashRepository.CreatePcBalance(Data);
            uow.Commit();

            return Data;

        }

        /// <summary>
        /// Removes a balance record in its own unit of work, separate from any entry deletion.
        /// </summary>
        public void DeletePcBalance(TrxPettyCashDNon Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            I_PettyCashRepository.DeletePcBalance(Data);
            uow.Commit();
        }

        /// <summary>
        /// Even this read commits a unit of work. The result is whatever FindById returns; the null
        /// start value is always replaced by that result.
        /// </summary>
        public Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD GetById(long Id)
        {
            Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD data = null;
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            data = I_PettyCashRepository.FindById(Id);
            uow.Commit();

            return data;
        }

        /// <summary>
        /// Saves the changes on the given instance and returns that same instance.
        /// </summary>
        public Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD Update(Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashD Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            I_PettyCashRepository.Update(Data);
            uow.Commit();

            return Data;

        }

        #endregion

    }
}
