/*
 * Records the approval decision on a drop request's status record. Both approval methods require
 * Trx_Status 2, which BNDropService sets when a user first opens the request. They then set the
 * status to 3 and store the given approval status. ApprovalDropBN also requires the caller to be
 * the user who opened the request, while the standby-team variant accepts any caller. Changes are
 * saved through the status repository's Save rather than through a unit of work.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNDropStatusService : PagingService, IBNDropStatusService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNDropStatusRepository m_BNDropStatusRepository;
        private readonly IBNDropRepository m_BNDropRepository;

        public BNDropStatusService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IBNDropStatusRepository _BNDropStatusRepository, IBNDropRepository _BNDropRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNDropStatusRepository = _BNDropStatusRepository;
            m_BNDropRepository = _BNDropRepository;

        }

        public TrxBNDropStatus GetDropBNStatus(long Id)
        {
            return m_BNDropStatusRepository.FindById(Id);
        }

        public void ApprovalDropBN(TrxBNDrop data_bndrop, int approval_status, decimal approval_amount, long _UserId)
        {
            List<ValidationResult> vResults = new List<ValidationResult>();

            TrxBNDropStatus data_bndropSTatus = data_bndrop.TrxBNDropStatus;

            // The ownership check runs before the status check, so a different user gets the
            // ownership message even when the status is also wrong.
            if (data_bndropSTatus.Open_By != _UserId)
            {
                vResults.Add(new ValidationResult("Pengajuan ini, bukan milik user "));
                throw ExceptionHandling.HandleBusinessValidation(vResults);
            }

            if (data_bndropSTatus.Trx_Status != 2)
            {
                vResults.Add(new ValidationResult("Status pada Pengajuan ini belum di OPEN"));
                throw ExceptionHandling.HandleBusinessValidation(vResults);
            }

            // After this moves the status to 3, a repeated approval fails the status-2 check, so a
            // decision is recorded only once per request.
            data_bndropSTatus.Trx_Status = 3;
            data_bndropSTatus.Approval_Status = approval_status;

            m_BNDropStatusRepository.Update(data_bndropSTatus);
            m_BNDropStatusRepository.Save();

        }

        public void ApprovalDropBNForStandbyTeam(TrxBNDrop data_bndrop, int approval_status, decimal approval_amount, long _UserId)
        {
            List<ValidationResult> vResults = new List<ValidationResult>();

            TrxBNDropStatus data_bndropSTatus = data_bndrop.TrxBNDropStatus;

            // Only the status is checked here. Open_By is not compared with _UserId, so any member
            // of the standby team can record the decision.
            if (data_bndropSTatus.Trx_Status != 2)
            {
                vResults.Add(new ValidationResult("Status pada Pengajuan ini belum di OPEN"));
                throw ExceptionHandling.HandleBusinessValidation(vResults);
            }

            data_bndropSTatus.Trx_Status = 3;
            data_bndropSTatus.Approval_Status = approval_status;

            m_BNDropStatusRepository.Update(data_bndropSTatus);
            m_BNDropStatusRepository.Save();

        }

    }
}
