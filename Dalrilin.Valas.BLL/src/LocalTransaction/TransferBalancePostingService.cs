/*
 * Manages transfer balance postings: lookups by id, by code, by date search or by a list of codes,
 * plus create, update and delete. Each write opens a unit of work from the factory, calls the
 * repository and commits. Creation draws an adjustment code per Source and retries once with a
 * random suffix when the first save fails with a unique constraint message. It then raises a
 * business validation error if the entity still has Id 0.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Transactions;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TransferBalancePostingService : PagingService, ITransferBalancePostingService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITransferBalancePostingRepository mTransferBalanceReporsitory;

        public TransferBalancePostingService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITransferBalancePostingRepository _TransferBalanceReporsitory
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            mTransferBalanceReporsitory = _TransferBalanceReporsitory;
        }

        public TransferBalancePosting GetTrxMiscAdjustment(long Id)
        {
            TransferBalancePosting data = mTransferBalanceReporsitory.FindById(Id);
            return data;
        }

        public TransferBalancePosting GetTrxMiscAdjustmentByCode(string code)
        {
            TransferBalancePosting data = mTransferBalanceReporsitory.GetAdjustmentByCode(code);
            return data;
        }

        public TransferBalancePosting GetList()
        {

            return null;
        }

        /// <summary>
        /// Create new TransferBalancePosting
        /// </summary>
        /// <param name="data_adjust">TransferBalancePosting</param>
        /// <returns>Object Adjustment New Created</returns>
        public TransferBalancePosting CreateNewAdjustment(TransferBalancePosting data_adjust)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // The code is numbered per Source; the retry path below numbers from the same source.
            data_adjust.Adjustment_Code = mTransferBalanceReporsitory.GetNewReqNumber(data_adjust.Source);

            // Only an exception whose lowercased message equals the constraint text leads to the
            // retry. Any other exception is caught and dropped here, and the Id check below then
            // decides whether the call fails.
            try
            {
                mTransferBalanceReporsitory.Create(data_adjust);

                uow.Commit();
            }
            catch (System.Exception ex)
            {
                if (ex.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        // The retry opens a fresh unit of work and draws the base code again
                        // rather than reusing it. The suffix is 0 to 99 appended as text, so a
                        // base code C becomes, for example, C7 or C42.
                        uow = m_unitOfWorkFactory.Create();
                        Random ran = new Random();
                        int rand = ran.Next(100);
                        data_adjust.Adjustment_Code = mTransferBalanceReporsitory.GetNewReqNumber(data_adjust.Source) + rand.ToString();

                        mTransferBalanceReporsitory.Create(data_adjust);

                        uow.Commit();
                    }
                    catch
                    {
                        // If the retry also fails, the failure is passed to the caller.
                        throw;
                    }
                }

            }


            List<ValidationResult> msgs = new List<ValidationResult>();
            msgs.Add(new ValidationResult("Error Create detail Data."));
            // An Id still at 0 after the attempts above is treated as a failed save and reported
            // to the caller as a business validation error carrying one fixed message.
            if (data_adjust.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(msgs);

            // This Commit runs on whichever unit of work is current: the first one, or the one
            // opened for the retry if the retry path ran.
            uow.Commit();

            return data_adjust;
        }

        public TransferBalancePosting Update(TransferBalancePosting data_adjust)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            mTransferBalanceReporsitory.Update(data_adjust);

            uow.Commit();

            return data_adjust;
        }


        /// <summary>
        /// Delete TransferBalancePosting
        /// </summary>
        /// <param name="entity">TransferBalancePosting to delete</param>
        /// <returns>True if the TransferBalancePosting was deleted</returns>
        public bool DeleteAdjustment(TransferBalancePosting entity)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            bool b = false;

            try
            {
                // An exception from Delete is swallowed and reported as false, but Commit below
                // still runs on the same unit of work. An exception from Commit itself is not
                // caught and reaches the caller.
                mTransferBalanceReporsitory.Delete(entity);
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
        /// Get TransferBalancePosting List
        /// </summary>
        /// <returns>TransferBalancePosting List</returns>
        public IList<TransferBalancePosting> SearchAdjustment_List(DateTime tglrequest_from, DateTime tglrequest_to, string kodeadjust, int source)
        {
            return mTransferBalanceReporsitory.GetAdjustmentSearch_List(tglrequest_from, tglrequest_to, kodeadjust, source);
        }

        public IList<TransferBalancePosting> GetAdjustmentListByCode(List<string> AdjCode)
        {
            return mTransferBalanceReporsitory.GetAdjustmentListByCode(AdjCode);
        }


        public List<TransferBalancePosting> GetTbpToday(long CourierId, DateTime df, DateTime dt)
        {
            // The courier id and both dates go straight to the repository. Unlike the check-in
            // searches, no widening of the day range is applied here.
            return mTransferBalanceReporsitory.GetTbpToday(CourierId, df, dt);
        }
    }
}
