/*
 * Manages transfer records between task assignments: create, read, update, delete, close and
 * reopen, plus date-range list queries. Create and close both run the shared quantity check first.
 * That check consults the task-assignment repository and stops the write by throwing a business
 * validation exception. Close also requires the requesting user to be the receiving carrier. Every
 * write creates a unit of work, calls the transfer repository, then commits, while reads go
 * straight to the repository.
 */
using Unity;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.BLL;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_International_TransferService : PagingService, ITrx_International_TransferService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_International_TransferRepository m_InternationalTransferRepository;
        private readonly ITrx_International_TaskAssignmentRepository m_International_TaskAssignmentRepository;
        public Trx_International_TransferService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_International_TransferRepository _InternationalTransferRepository,
            ITrx_International_TaskAssignmentRepository _International_TaskAssignmentRepository
            )
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            m_InternationalTransferRepository = _InternationalTransferRepository;
            m_International_TaskAssignmentRepository = _International_TaskAssignmentRepository;
        }
        #region Manage
        public void CreateNewTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer, decimal rangerbalance)
        {
            // Validation runs before any unit of work is created, so a rejected transfer is never
            // numbered or handed to the repository.
            ValidateQTY(TrxTransfer, rangerbalance);

            var uow = m_unitOfWorkFactory.Create();

            // The repository supplies the next transfer number, which replaces whatever TransferNo
            // the caller set, before the record is passed to Create.
            TrxTransfer.TransferNo = m_InternationalTransferRepository.GetNewReqNumber_Transfer();
            m_InternationalTransferRepository.Create(TrxTransfer);

            uow.Commit();
        }
        public Trx_International_TaskAssignment_Transfer GetTransfer(long Id)
        {
            return m_InternationalTransferRepository.FindById(Id);
        }
        public void UpdateTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_InternationalTransferRepository.Update(TrxTransfer);

            uow.Commit();
        }
        public void DeleteTransfer(long Id)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_InternationalTransferRepository.Delete(Id);

            uow.Commit();
        }
        /// <summary>
        /// Closing is the receiving side's step: the caller must be CarrierId_To. The quantity
        /// check is then repeated against the balance passed in at close time.
        /// </summary>
        public void CloseTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer, decimal rangerbalance, long UserReq)
        {
            var errorCnRepo = new List<ValidationResult>();

            // This check comes first, so a wrong user is rejected without any lookup in the
            // task-assignment repository.
            if (TrxTransfer.CarrierId_To != UserReq)
            {
                errorCnRepo.Add(new ValidationResult("Invalid Ranger Request.", new[] { "Trx_International_TaskAssignment_Transfer" }));
                throw Dalrilin.Exception.ExceptionHandling.HandleBusinessValidation(errorCnRepo);
            }

            ValidateQTY(TrxTransfer, rangerbalance);
            var uow = m_unitOfWorkFactory.Create();

            TrxTransfer.CloseBy = UserReq;
            TrxTransfer.CloseDate = DateTime.Now;
            // Status 3 is the value set on close, and UnCloseTransfer resets it to 0.
            TrxTransfer.Status = 3;

            m_InternationalTransferRepository.Update(TrxTransfer);
            uow.Commit();
        }
        /// <summary>
        /// Reverses CloseTransfer by clearing CloseBy and CloseDate and setting Status back to 0.
        /// Unlike closing, it runs no carrier or quantity check.
        /// </summary>
        public void UnCloseTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer, long UserReq)
        {
            var uow = m_unitOfWorkFactory.Create();

            TrxTransfer.CloseBy = 0;
            TrxTransfer.CloseDate = null;
            TrxTransfer.Status = 0;

            m_InternationalTransferRepository.Update(TrxTransfer);
            uow.Commit();
        }
        #endregion
        #region Grid Inquiry Transfer
        public IList<Trx_International_TaskAssignment_Transfer> GetTransfer_ListByDate(DateTime tglrequest_from, DateTime tglrequest_to)
        {
            return m_InternationalTransferRepository.GetTransferList_ListByRangeDate(tglrequest_from, tglrequest_to);
        }
        public IList<Trx_International_TaskAssignment_Transfer> GetTransfer_ListByDateNFromRanger(DateTime tglrequest_from, DateTime tglrequest_to, long RangerFrom)
        {
            return m_InternationalTransferRepository.GetTransferList_ListByRangeDateFromRanger(tglrequest_from, tglrequest_to, RangerFrom);
        }

        /// <summary>
        /// Receiver-side list query; the date range, destination carrier and status are passed
        /// unchanged to the repository.
        /// </summary>
        public IList<Trx_International_TaskAssignment_Transfer> GetTransferRecvList(DateTime tglrequest_from, DateTime tglrequest_to, long RangerTo,int Status)
        {
            return m_InternationalTransferRepository.GetReceiveTransferList(tglrequest_from, tglrequest_to, RangerTo,Status);
        }

        #endregion
        #region Private Method
        /// <summary>
        /// Throws on the first rule that fails, in this order: the source task assignment must
        /// exist, its carrier must not have checked in, and the balance must cover QTY.
        /// </summary>
        private void ValidateQTY(Trx_International_TaskAssignment_Transfer _TrxTransfer, decimal ranger_currbalance)
        {
            var errorCnRepo = new List<ValidationResult>();

            var taskEntity = m_International_TaskAssignmentRepository.FindById(_TrxTransfer.Trx_TaskAssignment_Id_From);
            if(taskEntity!=null)
            {
                if (taskEntity.HasCarrierCheckIn)
                {
                    errorCnRepo.Add(new ValidationResult("Task Assignment / Checkout Ranger sudah melakukan checkin.", new[] { "Trx_International_TaskAssignment_Transfer" }));
                    throw Dalrilin.Exception.ExceptionHandling.HandleBusinessValidation(errorCnRepo);
                }
                else if (ranger_currbalance - _TrxTransfer.QTY < 0)
                {
                    errorCnRepo.Add(new ValidationResult(string.Format("Ranger dengan valas {0} tidak mencukupi.", _TrxTransfer.Curr_Code),
                                new[] { "Trx_International_TaskAssignment_Transfer" }));
                    throw Dalrilin.Exception.ExceptionHandling.HandleBusinessValidation(errorCnRepo);
                }
            }
            else
            {
                errorCnRepo.Add(new ValidationResult("Task Assignment / Checkout Ranger tidak ditemukan.", new[] { "Trx_International_TaskAssignment_Transfer" }));
                throw Dalrilin.Exception.ExceptionHandling.HandleBusinessValidation(errorCnRepo);
            }
        }
        #endregion
    }
}
