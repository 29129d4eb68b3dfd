/*
 * Handles miscellaneous adjustment transactions: reading one by id, searching by dates, code and
 * source, fetching by a list of codes, and creating, updating or deleting through the injected
 * repository. Each write opens a unit of work from the factory before the repository call and
 * commits it after. Creation numbers the adjustment from its Source and has no retry path, so a
 * failing insert or commit goes straight to the caller.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Transactions;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TrxMiscAdjustmentService : PagingService, ITrxMiscAdjustmentService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrxMiscAdjustmentRepository mTrxMiscAdjustmentRepository;

        public TrxMiscAdjustmentService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrxMiscAdjustmentRepository _TrxMiscAdjustmentRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            mTrxMiscAdjustmentRepository = _TrxMiscAdjustmentRepository;
        }

        public TrxMiscAdjustment GetTrxMiscAdjustment(long Id)
        {
            TrxMiscAdjustment data = mTrxMiscAdjustmentRepository.FindById(Id);
            return data;
        }

        /// <summary>
        /// Create new Adjustment
        /// </summary>
        /// <param name="data_adjust">TrxMiscAdjustment</param>
        /// <returns>Object Adjustment New Created</returns>
        public TrxMiscAdjustment CreateNewAdjustment(TrxMiscAdjustment data_adjust)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // The code is drawn for Source before Create so the saved row carries it. The same
            // object, now holding the code, is returned to the caller.
            data_adjust.Adjustment_Code = mTrxMiscAdjustmentRepository.GetNewReqNumber(data_adjust.Source);
            mTrxMiscAdjustmentRepository.Create(data_adjust);

            uow.Commit();

            return data_adjust;
        }

        public TrxMiscAdjustment UpdateAdjustment(TrxMiscAdjustment data_adjust)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // The object is saved as given and handed back without any field changed by this
            // method.
            mTrxMiscAdjustmentRepository.Update(data_adjust);

            uow.Commit();

            return data_adjust;
        }


        /// <summary>
        /// Delete Adjustment
        /// </summary>
        /// <param name="entity">Adjustment to delete</param>
        /// <returns>True if the Adjustment was deleted</returns>
        public bool DeleteAdjustment(TrxMiscAdjustment entity)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            bool b = false;

            // A failed Delete becomes a false result instead of an exception, yet Commit still
            // runs afterwards. An exception thrown by Commit is not caught and reaches the caller.
            try
            {
                mTrxMiscAdjustmentRepository.Delete(entity);
                b = true;
            }
            catch
            {
                b = false;
            }

            uow.Commit();

            return b;
        }

        /// <summary>
        /// Get Adjustment List
        /// </summary>
        /// <returns>Adjustment List</returns>
        public IList<TrxMiscAdjustment> SearchAdjustment_List(DateTime tglrequest_from, DateTime tglrequest_to, string kodeadjust, int source)
        {
            // Both dates, the code and the source go to the repository as given, with no widening
            // of the date range.
            return mTrxMiscAdjustmentRepository.GetAdjustmentSearch_List(tglrequest_from, tglrequest_to, kodeadjust, source);
        }

        public IList<TrxMiscAdjustment> GetAdjustmentListByCode(List<string> AdjCode)
        {
            return mTrxMiscAdjustmentRepository.GetAdjustmentListByCode(AdjCode);
        }
    }
}
