/*
 * Moves a lent request's status record to its approved state, and looks status records up by id.
 * Both methods go through the status repository. ApprovalBNLoan expects a status record that is
 * already at Status 2, with Open_By set to the approving user.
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
    public class BNLentStatusService : PagingService, Inf.IBNLentStatusService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNLentStatusRepository m_BNLentStatusRepository;
        private readonly IBNLentRepository m_BNLentRepository;

        public BNLentStatusService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
                       IBNLentStatusRepository _BNLentStatusRepository,
                       IBNLentRepository _BNLentRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_BNLentStatusRepository = _BNLentStatusRepository;
            this.m_BNLentRepository = _BNLentRepository;
        }

        public TrxBN_LentStatus GetBNSLentStatus(long Id)
        {
            return m_BNLentStatusRepository.FindById(Id);
        }

        /// <summary>
        /// Ownership is checked before status, and each failure throws at once with a single
        /// validation message. Example: with Open_By 7, caller 7 and Status 2, the record ends with
        /// Status 3, Approval_Status as passed, and Approve_By 7.
        /// </summary>
        public void ApprovalBNLoan(TrxBN_Lent data_bnloan, int approval_status, long _UserId)
        {

            List<ValidationResult> _validationResults = new List<ValidationResult>();

            var bnloan_status = data_bnloan.TrxBNLentStatus;

            if (!(bnloan_status.Open_By == _UserId))
            {
                _validationResults.Add(new ValidationResult("Pengajuan ini, bukan milik user "));
                throw ExceptionHandling.HandleBusinessValidation(_validationResults);
            }


            if (!(bnloan_status.Status == 2))
            {
                _validationResults.Add(new ValidationResult("Status pada Pengajuan ini belum di OPEN"));
                throw ExceptionHandling.HandleBusinessValidation(_validationResults);
            }

            // Status moves from 2 to 3 whatever approval_status value is passed; that value is
            // stored unchanged.
            bnloan_status.Status = 3;
            bnloan_status.Approval_Status = approval_status;
            bnloan_status.Approve_By = _UserId;

            // Persists through the repository's own Save rather than through a unit of work from
            // the factory.
            m_BNLentStatusRepository.Update(bnloan_status);
            m_BNLentStatusRepository.Save();
        }
    }
}
