/*
 * Stores and reads TrxPettyCashDRetRequest return requests through IPettyCashRetRequestRepository.
 * Every method, reads included, creates a unit of work from the "ValasContextUoW" factory, calls
 * the repository, then commits. Create and update return the instance they were given. The list
 * methods return the repository's lists unchanged: either all requests, or those in a From to To
 * date range.
 */
using System;
using System.Collections.Generic;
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
    public class PettyCashRetRequestService : PagingService, IPettyCashRetRequestService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IPettyCashRetRequestRepository I_PettyCashRepository;

        public PettyCashRetRequestService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IPettyCashRetRequestRepository _PettyCashRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_PettyCashRepository = _PettyCashRepository;
        }

        #region IPettyCashRetRequestService Members

        /// <summary>
        /// No number or status is assigned here; the request is saved exactly as the caller built
        /// it.
        /// </summary>
        public TrxPettyCashDRetRequest CreateNewRequest(TrxPettyCashDRetRequest Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            I_PettyCashRepository.Create(Data);

            uow.Commit();

            return Data;

        }

        /// <summary>
        /// The lookup runs inside a unit of work that is committed before the result is returned.
        /// </summary>
        public TrxPettyCashDRetRequest GetById(long Id)
        {
            TrxPettyCashDRetRequest data = null;
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            data = I_PettyCashRepository.FindById(Id);
            uow.Commit();

            return data;
        }

        /// <summary>
        /// Returns the same instance after the update has been committed.
        /// </summary>
        public Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashDRetRequest UpdateRequest(Dalrilin.Valas.DomainModel.LocalTransaction.TrxPettyCashDRetRequest Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            I_PettyCashRepository.Update(Data);
            uow.Commit();

            return Data;

        }

        /// <summary>
        /// The repository builds the full list; no filtering or sorting is done here.
        /// </summary>
        public IList<TrxPettyCashDRetRequest> GetAllRequest()
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            IList<TrxPettyCashDRetRequest> data = I_PettyCashRepository.getPettyCashRetRequestList();
            uow.Commit();
            return data;

        }

        /// <summary>
        /// From and To go unchanged to the repository, which decides whether the bounds are
        /// inclusive.
        /// </summary>
        public IList<TrxPettyCashDRetRequest> GetRequestByDate(DateTime From, DateTime To)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            IList<TrxPettyCashDRetRequest> data = I_PettyCashRepository.getPettyCashRetRequestListByDate(From, To);
            uow.Commit();
            return data;

        }

        #endregion

    }
}
