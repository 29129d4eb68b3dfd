/*
 * Moves an office transaction's status record to its approved state, either after checking
 * ownership and open status or without those checks, and looks status records up by id. Both
 * approval paths set Status 3, Approval_Status and Approve_By on the request's TrxBN_OFCStatus.
 * Both persist through the status repository's Save rather than a unit of work. The checked path
 * expects the request to have been claimed beforehand, at Status 2 with Open_By set, as
 * GetMyOFCTransBNRequest in BNOfcTransService does.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Dalrilin.Exception;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Inf = Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNOfcTransStatusService : PagingService, Inf.IBNOfcTransStatusService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNOfcTransStatusRepository m_BNOfcTransStatusRepository;
        private readonly IBNOfcTransRepository m_BNOfcTransRepository;

        public BNOfcTransStatusService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
                       IBNOfcTransStatusRepository _BNOfcTransStatusRepository,
                       IBNOfcTransRepository _BNOfcTransRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_BNOfcTransStatusRepository = _BNOfcTransStatusRepository;
            this.m_BNOfcTransRepository = _BNOfcTransRepository;
        }

        public TrxBN_OfficeStatus GetBNOfcTransStatus(long Id)
        {
            return m_BNOfcTransStatusRepository.FindById(Id);
        }

        /// <summary>
        /// Ownership is checked before status, and each failure throws at once with one validation
        /// message. Example: with Open_By 4 and caller 9, the method throws without the status
        /// being examined.
        /// </summary>
        public void ApprovalBNOFCTrans(TrxBN_Office data_bnofctrans, int approval_status, long _UserId)
        {

            List<ValidationResult> _validationResults = new List<ValidationResult>();

            var bnofctrans_status = data_bnofctrans.TrxBN_OFCStatus;

            if (!(bnofctrans_status.Open_By == _UserId))
            {
                _validationResults.Add(new ValidationResult("Pengajuan ini, bukan milik user "));
                throw ExceptionHandling.HandleBusinessValidation(_validationResults);
            }


            if (!(bnofctrans_status.Status == 2))
            {
                _validationResults.Add(new ValidationResult("Status pada Pengajuan ini belum di OPEN"));
                throw ExceptionHandling.HandleBusinessValidation(_validationResults);
            }

            bnofctrans_status.Status = 3;
            bnofctrans_status.Approval_Status = approval_status;
            bnofctrans_status.Approve_By = _UserId;

            m_BNOfcTransStatusRepository.Update(bnofctrans_status);
            m_BNOfcTransStatusRepository.Save();
        }

        /// <summary>
        /// Skips both checks, so a request at Status 1, or one already at Status 3, is also set to
        /// Status 3. Open_By is overwritten with the approver, so the record reads as opened and
        /// approved by the same user.
        /// </summary>
        public void ApprovalBNOFCTrans_withoutValidation(TrxBN_Office data_bnofctrans, int approval_status, long _UserId)
        {

            List<ValidationResult> _validationResults = new List<ValidationResult>();

            var bnofctrans_status = data_bnofctrans.TrxBN_OFCStatus;

            bnofctrans_status.Status = 3;
            bnofctrans_status.Approval_Status = approval_status;
            bnofctrans_status.Approve_By = _UserId;
            bnofctrans_status.Open_By = _UserId;

            m_BNOfcTransStatusRepository.Update(bnofctrans_status);
            m_BNOfcTransStatusRepository.Save();
        }
    }
}
