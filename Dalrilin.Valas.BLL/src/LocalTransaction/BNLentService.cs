/*
 * Creates, reads, updates and deletes TrxBN_Lent records through IBNLentRepository. Each write
 * creates a unit of work from the factory registered as "ValasContextUoW", makes the repository
 * call, then commits; reads call the repository directly. CreateNewRequest attaches a new status
 * object and a request number before saving. GetMyLentBNRequest either claims a status-1 record
 * for the calling user or hides a record the caller may not see. The list methods pass their
 * filters unchanged to the repository, which applies them.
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
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNLentService : PagingService, IBNLentService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNLentStatusRepository m_BNLentStatusRepository;
        private readonly IBNLentRepository m_BNLentRepository;

        /// <summary>
        /// Unity resolves the unit of work factory by the name "ValasContextUoW" and the two
        /// repositories by type alone.
        /// </summary>
        public BNLentService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IBNLentStatusRepository _BNLentStatusRepository, IBNLentRepository _BNLentRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNLentStatusRepository = _BNLentStatusRepository;
            m_BNLentRepository = _BNLentRepository;
        }

        #region IBNLentService Members
        public TrxBN_Lent GetBNSLent(long Id)
        {
            return m_BNLentRepository.FindById(Id);
        }

        public TrxBN_Lent GetBNSLentBYRE(long Id)
        {
            return m_BNLentRepository.Get_Lents_ByREID(Id);
        }

        /// <summary>
        /// The status starts at 1 and carries the HO loan flag and the sent/receive option. Only
        /// option 2 also sets SentRecv_Status to 1; any other option leaves it at its default
        /// value. The same instance that was passed in is returned, now holding its code and
        /// status.
        /// </summary>
        public TrxBN_Lent CreateNewRequest(TrxBN_Lent trxBNLent, int SentRecvSelected, int is_HOloan)
        {
            TrxBN_LentStatus _trxBNLentStatus = new TrxBN_LentStatus();
            // The status points back to the lent record, and the record is given the status below,
            // so both sides are linked before the save.
            _trxBNLentStatus.Ref_TrxBNLent = trxBNLent;
            _trxBNLentStatus.Status = 1;
            _trxBNLentStatus.Is_LentHO = is_HOloan;

            _trxBNLentStatus.SentRecv_Opt = SentRecvSelected;
            if (SentRecvSelected == 2)//direct approval
            {
                _trxBNLentStatus.SentRecv_Status = 1;//first status == request new
            }
            

            trxBNLent.TrxBNLentStatus = _trxBNLentStatus;

            // The request number is taken from the repository before the unit of work exists, so
            // it is drawn even if the save later fails.
            trxBNLent.BN_Lent_Code = m_BNLentRepository.GetNewReqNumber();

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BNLentRepository.Create(trxBNLent);
            uow.Commit();

            return trxBNLent;
        }

        public void DeleteRequest(TrxBN_Lent trxBNLent)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BNLentRepository.Delete(trxBNLent);
            uow.Commit();
        }

        public void UpdateRequest(TrxBN_Lent trxBNLent)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BNLentRepository.Update(trxBNLent);
            uow.Commit();
        }

        /// <summary>
        /// The record for Id must exist and have a status object, since both are dereferenced
        /// without a check. Status 1 means not yet opened: it is set to 2 with Open_By = userid,
        /// then saved and returned.
        /// </summary>
        public TrxBN_Lent GetMyLentBNRequest(long Id, long userid, long officeid, bool isCustomer)
        {
            var data = m_BNLentRepository.FindById(Id);
            if (data.TrxBNLentStatus.Status == 1)
            {

                IUnitOfWork uow = m_unitOfWorkFactory.Create();
                data.TrxBNLentStatus.Open_By = userid;
                data.TrxBNLentStatus.Status = 2;

                m_BNLentRepository.Update(data);
                uow.Commit();
            }
            else
            {
                //getting other's people data
                bool tobenull = false;
                // Example: Open_By 5, userid 5, isCustomer false, Office_To_Id 3, officeid 4 gives
                // null, because the office test fails even though the user matches.
                if (data.TrxBNLentStatus.Open_By != userid)
                    tobenull = true;
                // Customers are checked only against Open_By; the office match applies to everyone
                // else.
                if (!isCustomer)
                {
                    if (data.Office_To_Id != officeid)
                        tobenull = true;
                }


                if (tobenull)
                {
                    data = null;
                }
            }
            return data;
        }

        /// <summary>
        /// Passes user, office and loan type straight to the repository query.
        /// </summary>
        public IList<TrxBN_Lent> GetMyReqBNLoanApproval_List(long userid, long officeid, int loan_type)
        {
            return m_BNLentRepository.GetMyReqBNLoanApproval_List(userid, officeid, loan_type);
        }

        /// <summary>
        /// Every filter, including the date range and office list, is applied by the repository.
        /// </summary>
        public IList<TrxBN_Lent> GetReqBNLoan_List(DateTime dtfrom, DateTime dtto, long officeId, List<long> ListOffice, int trxStatus, int approvalStatus)
        {
            return m_BNLentRepository.GetReqBNLoan_List(dtfrom, dtto, officeId, ListOffice, trxStatus, approvalStatus);
        }

        #endregion
    }
}
