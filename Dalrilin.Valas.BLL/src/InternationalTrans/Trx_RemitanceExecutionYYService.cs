/*
 * Handles YY remittance executions and keeps the status of their parent remittance in step with
 * them. The parent is reached through the execution's TrxRemitanceD.TrxRemitance, and its
 * TrxRemitance_Status is what gets opened, closed and reopened. Creating an execution numbers it,
 * marks it unvoided and flags the parent as executed the first time. Confirming an execution can
 * close the parent once every quantity is executed and all other executions are confirmed, and
 * unconfirming reopens it. Voiding and post-confirm updates are refused for executions already
 * voided or confirmed. Each write runs inside a unit of work from the "ValasContextUoW" factory
 * and ends in Commit, and rule violations throw through ExceptionHandling.HandleBusinessValidation
 * before Commit is reached.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_RemitanceExecutionYYService : PagingService, ITrx_RemitanceExecutionYYService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_RemitanceExecution_YY_Repository m_TrxRemitanceExecRepository;
        private readonly ITrx_Remitance_Repository m_TrxRemitanceRepository;

        public Trx_RemitanceExecutionYYService(
            [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_RemitanceExecution_YY_Repository _TrxRemitanceExecRepository,
            ITrx_Remitance_Repository _TrxRemitanceRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_TrxRemitanceExecRepository = _TrxRemitanceExecRepository;
            m_TrxRemitanceRepository = _TrxRemitanceRepository;
        }

        /// <summary>
        /// UserId, OfficeId and RoleId are recorded on the parent remittance only when this is its
        /// first execution.
        /// </summary>
        public void CreateNewExecution(Trx_Remitance_Execution_YY TrxRemitanceExec, long UserId, long OfficeId, long RoleId)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            TrxRemitanceExec.Exec_Trans_No = m_TrxRemitanceExecRepository.GetNewReqNumber_RemitanceExec();
            TrxRemitanceExec.IsVoid = 0;
            m_TrxRemitanceExecRepository.Create(TrxRemitanceExec);

            // The status fields below are changed on the object reached through the execution,
            // with no separate remittance repository update before Commit.
            Trx_Remitance trxRemitance = TrxRemitanceExec.TrxRemitanceD.TrxRemitance;

            // The open-by fields are set only on the 0 to 1 change, so later executions of the
            // same remittance keep the first opener.
            if (trxRemitance.TrxRemitance_Status.IsExecute == 0)
            {
                trxRemitance.TrxRemitance_Status.IsExecute = 1;
                trxRemitance.TrxRemitance_Status.OpenBy_UserId = UserId;
                trxRemitance.TrxRemitance_Status.OpenBy_OfficeId = OfficeId;
                trxRemitance.TrxRemitance_Status.OpenBy_RoleId = RoleId;
            }

            uow.Commit();

        }

        /// <summary>
        /// Saves the execution without checking its void or confirm state;
        /// Update_Execution_AfterConfirm is the variant that refuses voided executions.
        /// </summary>
        public void UpdateExecution(Trx_Remitance_Execution_YY TrxRemitanceExec)
        {
            var remitanceError = new List<ValidationResult>();
            Trx_Remitance_Execution_YY existingExec = m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(TrxRemitanceExec.Exec_Trans_No);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            m_TrxRemitanceExecRepository.Update(TrxRemitanceExec);
            uow.Commit();


        }

        public void Update_Execution_AfterConfirm(Trx_Remitance_Execution_YY TrxRemitanceExec)
        {
            var remitanceError = new List<ValidationResult>();
            // The stored copy is fetched by execution number, so the void check uses the saved
            // state rather than the caller's object.
            Trx_Remitance_Execution_YY existingExec = m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(TrxRemitanceExec.Exec_Trans_No);
            //jika belum di void
            if (existingExec.IsVoid == 0)
            {
                IUnitOfWork uow = m_unitOfWorkFactory.Create();
                m_TrxRemitanceExecRepository.Update(TrxRemitanceExec);
                uow.Commit();
            }
            else
            {
                if (existingExec.IsVoid == 1) remitanceError.Add(new ValidationResult("Execution has void, cannot update."));
                throw ExceptionHandling.HandleBusinessValidation(remitanceError);
            }
        }

        public void DeleteExecution(long Id)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_TrxRemitanceExecRepository.Delete(Id);
            uow.Commit();
        }

        /// <summary>
        /// Marks one execution confirmed and then decides whether the parent remittance can be
        /// closed. If the execution is already confirmed or voided, both applicable messages are
        /// collected and thrown before Commit.
        /// </summary>
        public void ConfirmOrder(long ExecId, long UserId, long officeId, long RoleId)
        {
            var remitanceError = new List<ValidationResult>();
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            Trx_Remitance_Execution_YY Execution_Yen = m_TrxRemitanceExecRepository.FindById(ExecId);

            if (!Execution_Yen.Has_Confirm && Execution_Yen.IsVoid == 0)
            {
                Execution_Yen.Has_Confirm = true;
                m_TrxRemitanceExecRepository.Update(Execution_Yen);
            }
            else
            {
                if (Execution_Yen.Has_Confirm) remitanceError.Add(new ValidationResult("Execution has confirm, cannot confirm again."));
                if (Execution_Yen.IsVoid == 1) remitanceError.Add(new ValidationResult("Execution has void, failed to confirm."));
                throw ExceptionHandling.HandleBusinessValidation(remitanceError);
            }

            //Cheking  sudah terbooking atau belum
            Trx_Remitance trxRemitance = Execution_Yen.TrxRemitanceD.TrxRemitance;
            // CanClose needs the detail quantities to equal the executed quantities and no other
            // execution of any detail still unconfirmed. For example, details of 60 and 40 give
            // 100; if the executions sum to 100 and every other execution is confirmed, the
            // remittance closes with Status 3.
            bool CanClose = false;
            decimal detailQTY = trxRemitance.TrxRemitanceDetails.Sum(x => x.QTY);
            // The sum covers every execution the repository lists for the remittance, including
            // the one just confirmed.
            decimal executionQTY = m_TrxRemitanceExecRepository.GetRemitanceExec_ListByRemitance(trxRemitance.Id).Sum(x => x.Exec_QTY);
            bool IsDiffirentQTY = true;
            if (detailQTY == executionQTY) IsDiffirentQTY = false;

            // If there are no details, the loop never runs and CanClose stays false.
            foreach (var yyd in trxRemitance.TrxRemitanceDetails)
            {
                IList<Trx_Remitance_Execution_YY> Executions = m_TrxRemitanceExecRepository.GetRemitanceExec_List(yyd.Id);
                if (Executions != null)
                {
                    // The execution being confirmed is left out, because its confirmation above
                    // may not be reflected in the freshly loaded list.
                    Executions = Executions.Where(x => x.Id != ExecId).ToList();
                    if (Executions.Count > 0)
                    {
                        bool AnyNotConfirm = Executions.Where(x => x.Has_Confirm == false && x.Id != ExecId).ToList().Any();
                        // A single unconfirmed execution on any detail stops the loop and keeps
                        // the remittance open.
                        if (AnyNotConfirm)
                        {
                            CanClose = false;
                            break;
                        }
                        else
                        {
                            if (IsDiffirentQTY == false)
                            {

                                CanClose = true;
                            }
                        }
                    }
                    else
                    {
                        if (IsDiffirentQTY == false)
                        {
                            CanClose = true;
                        }
                    }
                }
                else
                {
                    // A null list sets CanClose to false, but the loop goes on, so a later detail
                    // can set it back to true.
                    CanClose = false;
                }
            }

            if (CanClose)
            {
                // Closing records Status 3, HasConfirm 1, who closed it and the current local
                // time.
                trxRemitance.TrxRemitance_Status.HasConfirm = 1;
                trxRemitance.TrxRemitance_Status.Status = 3;
                trxRemitance.TrxRemitance_Status.CloseBy_OfficeId = officeId;
                trxRemitance.TrxRemitance_Status.CloseBy_RoleId = RoleId;
                trxRemitance.TrxRemitance_Status.CloseBy_UserId = UserId;
                trxRemitance.TrxRemitance_Status.CloseDate = DateTime.Now;
				m_TrxRemitanceRepository.Update(trxRemitance);
            }

            uow.Commit();
        }

        /// <summary>
        /// Nothing changes if the execution is not confirmed; the call still commits and throws no
        /// error.
        /// </summary>
        public void UnConfirmOrder(long ExecId)
        {
            var remitanceError = new List<ValidationResult>();
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            Trx_Remitance_Execution_YY Execution_Yen = m_TrxRemitanceExecRepository.FindById(ExecId);
            if (Execution_Yen.Has_Confirm)
            {
                Execution_Yen.Has_Confirm = false;
                m_TrxRemitanceExecRepository.Update(Execution_Yen);

                Trx_Remitance trxRemitance = Execution_Yen.TrxRemitanceD.TrxRemitance;
                // The parent is reopened to Status 2 with its closer ids reset to 0 only if it had
                // been closed by confirmation. CloseDate is set to the current time rather than
                // cleared.
                if (trxRemitance.TrxRemitance_Status.HasConfirm == 1)
                {
                    trxRemitance.TrxRemitance_Status.HasConfirm = 0;
                    trxRemitance.TrxRemitance_Status.Status = 2;
                    trxRemitance.TrxRemitance_Status.CloseBy_OfficeId = 0;
                    trxRemitance.TrxRemitance_Status.CloseBy_RoleId = 0;
                    trxRemitance.TrxRemitance_Status.CloseBy_UserId = 0;
                    trxRemitance.TrxRemitance_Status.CloseDate = DateTime.Now;
                    m_TrxRemitanceRepository.Update(trxRemitance);
                }
            }
            uow.Commit();
        }

        public Trx_Remitance_Execution_YY GetTransExecution(long Id)
        {
            return m_TrxRemitanceExecRepository.FindById(Id);
        }

        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_List(long _DetailId)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_List(_DetailId);
        }
        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ListByRemitance(long _RemitanceId)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ListByRemitance(_RemitanceId);
        }
        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ListByRemitances(List<long> _RemitanceIds)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ListByRemitances(_RemitanceIds);
        }

        public Trx_Remitance_Execution_YY GetRemitanceExec_ByNumber(string _ExecNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(_ExecNo);
        }

        /// <summary>
        /// The repository query gets TanggalSampai plus one day as its upper bound. Results are
        /// then filtered in memory to the given customer ids, and an empty id list applies no
        /// customer filter.
        /// </summary>
        public IList<Trx_Remitance_Execution_YY> GetRemitanceExecBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai)
        {
            // For example, TanggalDari 1st and TanggalSampai 3rd pass 1st and 4th, so times later
            // in the day on the 3rd can still match.
            IList<Trx_Remitance_Execution_YY> Result = m_TrxRemitanceExecRepository.GetRemitanceExecSearch(TanggalDari, TanggalSampai.AddDays(1));

            if (Result != null)
            {
                if (Result.Count > 0)
                {
                    if (ListCustId.Count > 0)
                    {
                        Result = Result.Where(x => ListCustId.Contains(x.TrxRemitanceD.TrxRemitance.CustId)).ToList();
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Follows the same date widening and customer filtering as GetRemitanceExecBySearch, with
        /// the confirm state passed to the repository query.
        /// </summary>
        public IList<Trx_Remitance_Execution_YY> GetRemitanceExecBySearchBy_StatusConfirm(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, bool isConfirm)
        {
            IList<Trx_Remitance_Execution_YY> Result = m_TrxRemitanceExecRepository.GetRemitanceExecSearchByConfirm(TanggalDari, TanggalSampai.AddDays(1), isConfirm );

            if (Result != null)
            {
                if (Result.Count > 0)
                {
                    if (ListCustId.Count > 0)
                    {
                        Result = Result.Where(x => ListCustId.Contains(x.TrxRemitanceD.TrxRemitance.CustId)).ToList();
                    }
                }
            }
            return Result;
        }


        public Trx_Remitance_Execution_YY GetRemitanceExec_ByPayment(string _PayNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByPaymentNo(_PayNo);
        }

        /// <summary>
        /// Only an execution that is neither voided nor confirmed can be voided. Otherwise every
        /// applicable message is collected and thrown, and no unit of work is opened.
        /// </summary>
        public void VoidExecution(long RemitanceExecId, long UserId)
        {
            var remitanceError = new List<ValidationResult>();
            Trx_Remitance_Execution_YY trxExecution = m_TrxRemitanceExecRepository.FindById(RemitanceExecId);
            if (trxExecution.IsVoid == 0 && !trxExecution.Has_Confirm)
            {
                IUnitOfWork uow = m_unitOfWorkFactory.Create();
                // VoidBy records the voiding user alongside the IsVoid flag of 1.
                trxExecution.VoidBy = UserId;
                trxExecution.IsVoid = 1;
                m_TrxRemitanceExecRepository.Update(trxExecution);
                uow.Commit();

            }
            else
            {
                if (trxExecution.IsVoid == 1) remitanceError.Add(new ValidationResult("Execution has void, cannot update."));
                if (trxExecution.Has_Confirm) remitanceError.Add(new ValidationResult("Execution has confirm, cannot update."));
                throw ExceptionHandling.HandleBusinessValidation(remitanceError);
            }
        }

        public decimal GetExecutedFeeRupiahById(long Id)
        {
            return m_TrxRemitanceExecRepository.GetExecutedFeeRupiahById(Id);
        }

        public decimal GetExecutedFeeValasById(long Id)
        {

            return m_TrxRemitanceExecRepository.GetExecutedFeeValasById(Id);
        }

        public IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ByCode(List<string> ExecNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByCode(ExecNo);
        }
    }
}
