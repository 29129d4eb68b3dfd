/*
 * Manages executions of remittance details: it creates them with a fresh execution number,
 * updates, voids, deletes, confirms and unconfirms them, and passes lookups and searches to the
 * execution repository. Each write opens a unit of work from the factory, makes its repository
 * calls and then commits. The guarded methods first read the stored execution and throw a business
 * validation exception instead of writing when its stored state forbids the change. Confirming can
 * close the parent remittance's status and unconfirming can reopen it, so those two methods also
 * write through the remittance repository inside the same unit of work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Exception;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Unity;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_RemitanceExecutionService : PagingService, ITrx_RemitanceExecutionService
    {
        /// <summary>
        /// Resolved by Unity under the name "ValasContextUoW". Repository changes are saved only
        /// when a unit of work from this factory is committed.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_RemitanceExecution_Repository m_TrxRemitanceExecRepository;
        /// <summary>
        /// Used only by ConfirmOrder and UnConfirmOrder, to save the parent remittance after they
        /// change its status.
        /// </summary>
        private readonly ITrx_Remitance_Repository m_TrxRemitanceRepository;

        public Trx_RemitanceExecutionService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_RemitanceExecution_Repository _TrxRemitanceExecRepository,
            ITrx_Remitance_Repository _TrxRemitanceRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_TrxRemitanceExecRepository = _TrxRemitanceExecRepository;
            m_TrxRemitanceRepository = _TrxRemitanceRepository;
        }

       
        /// <summary>
        /// The caller must supply an execution whose TrxRemitanceD and its TrxRemitance, with
        /// TrxRemitance_Status, are already reachable, because the parent is read through those
        /// navigation properties after the insert.
        /// </summary>
        public void CreateNewExecution(Trx_Remitance_Execution TrxRemitanceExec, long UserId, long OfficeId, long RoleId)
        {
            var uow = m_unitOfWorkFactory.Create();
            // The number is taken from the repository before Create, so the stored row always
            // carries it. Any number the caller set is overwritten.
            TrxRemitanceExec.Exec_Trans_No = m_TrxRemitanceExecRepository.GetNewReqNumber_RemitanceExec();
            TrxRemitanceExec.IsVoid = 0;
            m_TrxRemitanceExecRepository.Create(TrxRemitanceExec);


            Trx_Remitance TrxRemitence = TrxRemitanceExec.TrxRemitanceD.TrxRemitance;
            // Only the first execution of a remittance records who opened it. Later executions
            // find IsExecute already 1 and leave the opener fields unchanged.
            if (TrxRemitence.TrxRemitance_Status.IsExecute == 0)
            {
                TrxRemitence.TrxRemitance_Status.IsExecute = 1;
                TrxRemitence.TrxRemitance_Status.OpenBy_UserId = UserId;
                TrxRemitence.TrxRemitance_Status.OpenBy_OfficeId = OfficeId;
                TrxRemitence.TrxRemitance_Status.OpenBy_RoleId = RoleId;
            }
                
            
            // No Update call is made for the parent remittance, so its status edits depend on this
            // Commit alone.
            uow.Commit();
        }

        /// <summary>
        /// Looks up the stored execution by Exec_Trans_No and judges the stored record, not the
        /// incoming one. That number must match an existing execution.
        /// </summary>
        public void UpdateExecution(Trx_Remitance_Execution TrxRemitanceExec)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();
            Trx_Remitance_Execution cekProdInsRekenExec = m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(TrxRemitanceExec.Exec_Trans_No);
            if (cekProdInsRekenExec.IsVoid == 0 && cekProdInsRekenExec.Has_Confirm == false)
            {
                var uow = m_unitOfWorkFactory.Create();
                m_TrxRemitanceExecRepository.Update(TrxRemitanceExec);
                uow.Commit();
            }
            else
            {
                // Both messages are collected when the execution is void and confirmed at once, so
                // the caller sees every reason together.
                if (cekProdInsRekenExec.IsVoid == 1)
                    listResult.Add(new ValidationResult("Execution has void, cannot update."));                

                if (cekProdInsRekenExec.Has_Confirm == true)
                    listResult.Add(new ValidationResult("Execution has confirm, cannot update."));

                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }            
        }

        /// <summary>
        /// Unlike UpdateExecution, this method saves the execution without checking its void or
        /// confirm state.
        /// </summary>
        public void UpdateExecutionExe(Trx_Remitance_Execution TrxRemitanceExec)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();
            Trx_Remitance_Execution cekProdInsRekenExec = m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(TrxRemitanceExec.Exec_Trans_No);
            
                var uow = m_unitOfWorkFactory.Create();
                m_TrxRemitanceExecRepository.Update(TrxRemitanceExec);
                uow.Commit();
            
        }

        /// <summary>
        /// Only a void execution is refused here, so a confirmed execution can still be updated
        /// through this path.
        /// </summary>
        public void Update_Execution_AfterConfirm(Trx_Remitance_Execution TrxRemitanceExec)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();
            Trx_Remitance_Execution cekProdInsRekenExec = m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(TrxRemitanceExec.Exec_Trans_No);
            if (cekProdInsRekenExec.IsVoid == 0)
            {
                var uow = m_unitOfWorkFactory.Create();
                m_TrxRemitanceExecRepository.Update(TrxRemitanceExec);                
                uow.Commit();
            }
            else
            {
                if (cekProdInsRekenExec.IsVoid == 1)
                    listResult.Add(new ValidationResult("Execution has void, cannot update."));


                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }
        }
        /// <summary>
        /// The delete is not checked against the void or confirm state.
        /// </summary>
        public void DeleteExecution(long Id)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_TrxRemitanceExecRepository.Delete(Id);
            uow.Commit();
        }
        /// <summary>
        /// Confirms one execution. It then checks whether the whole remittance is settled and, if
        /// so, closes the remittance's status, all in one unit of work.
        /// </summary>
        public void ConfirmOrder(long ExecId, long UserId, long officeId, long RoleId)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();
            var uow = m_unitOfWorkFactory.Create();
            Trx_Remitance_Execution execRec = m_TrxRemitanceExecRepository.FindById(ExecId);
            // The execution must still be unconfirmed and not void. Otherwise the method throws
            // before Commit, so nothing from this call is saved.
            if (execRec.Has_Confirm == false && execRec.IsVoid == 0)
            {
                execRec.Has_Confirm = true;
                m_TrxRemitanceExecRepository.Update(execRec);
            }
            else
            {
                if (execRec.Has_Confirm == true)
                    listResult.Add(new ValidationResult("Execution has confirm, cannot confirm again."));

                if (execRec.IsVoid == 1)
                    listResult.Add(new ValidationResult("Execution has void, failed to confirm."));

                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }
            //cek jikalau order ini sudah terkonfirmasi semua
            Trx_Remitance trxRemitance = execRec.TrxRemitanceD.TrxRemitance;
            bool isNotConfirmAktakalaAdaKurang = false;
            // Compares ordered quantity with executed quantity. For example, details with QTY 100
            // and 50 give 150; executions with Exec_QTY 100 and 50 give 150, so closing is
            // possible. Executions totalling 120 mean the remittance can never close in this call.
            var TotalAmountRemitanceDetails = trxRemitance.TrxRemitanceDetails.Sum(x => x.QTY);
            var TotalAmountRemitanceExec = m_TrxRemitanceExecRepository
                .GetRemitanceExec_ListByRemitance(trxRemitance.Id).Sum(x => x.Exec_QTY);
            bool isEqual = true;
            // Despite its name, isEqual is set to false when the two totals match. The loop below
            // can mark the remittance for closing only in that case.
            if (TotalAmountRemitanceDetails == TotalAmountRemitanceExec) isEqual = false;
            


            // The flag can be set and reset by every detail, so the last detail examined decides
            // the outcome unless the loop breaks early.
            foreach (Trx_Remitance_D remitanceDetil in trxRemitance.TrxRemitanceDetails)
            {
                IList<Trx_Remitance_Execution> execDet = m_TrxRemitanceExecRepository.GetRemitanceExec_List(remitanceDetil.Id);
                if (execDet != null)
                {
                    // The execution being confirmed is excluded, because its own Has_Confirm was
                    // just set to true in memory.
                    execDet = execDet.Where(x => x.Id != ExecId).ToList();
                    if (execDet.Count > 0)
                    {

                        // Any other execution returned for this detail that still has Has_Confirm
                        // false stops the loop, and the remittance stays open.
                        if (execDet.Where(x => x.Has_Confirm == false && x.Id != ExecId).Any())
                        {
                            isNotConfirmAktakalaAdaKurang = false;
                            break;

                        }
                        else
                        {
                            if (isEqual == false)
                                isNotConfirmAktakalaAdaKurang=true;
                        }
                        
                    }
                    else
                    {
                        if (isEqual == false)
                            isNotConfirmAktakalaAdaKurang = true;
                    }
                    
                }
                else
                {
                    // A null list from the repository clears the flag, but the loop goes on, so a
                    // later detail can set it again.
                    isNotConfirmAktakalaAdaKurang = false;
                }
                
            }

            //Update Status Close Confirm
            if (isNotConfirmAktakalaAdaKurang)
            {
                // Closing sets HasConfirm to 1 and Status to 3, records who closed it and stamps
                // CloseDate with the local time.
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
        /// Undoes a confirmation and reopens the parent remittance if it had been closed.
        /// </summary>
        public void UnConfirmOrder(long ExecId)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();
            var uow = m_unitOfWorkFactory.Create();
            Trx_Remitance_Execution execRec = m_TrxRemitanceExecRepository.FindById(ExecId);
            // If the execution is not confirmed, nothing changes and no exception is thrown; the
            // empty unit of work is still committed.
            if (execRec.Has_Confirm == true)
            {
                execRec.Has_Confirm = false;
                m_TrxRemitanceExecRepository.Update(execRec);

                //ubah status remitance nya
                Trx_Remitance trxRemitance = execRec.TrxRemitanceD.TrxRemitance;
                // Reopening sets Status back to 2 and resets the closer ids to 0. HasConfirm stays
                // 1, and CloseDate is stamped again with the current time instead of being
                // cleared.
                if (trxRemitance.TrxRemitance_Status.HasConfirm == 1)
                {
                    trxRemitance.TrxRemitance_Status.HasConfirm = 1;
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


        public Trx_Remitance_Execution GetTransExecution(long Id)
        {
            return m_TrxRemitanceExecRepository.FindById(Id);
        }

        public IList<Trx_Remitance_Execution> GetRemitanceExec_List(long _DetailId)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_List(_DetailId);
        }

        public IList<Trx_Remitance_Execution> GetRemitanceExecValasOtwToday(long CourierId, DateTime df, DateTime dt)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExecValasOtwToday(CourierId, df, dt);
        }
        public IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitance(long _RemitanceId)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ListByRemitance(_RemitanceId);
        }

        public IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitances(List<long> _RemitanceIds)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ListByRemitances(_RemitanceIds);
        }    

        public Trx_Remitance_Execution GetRemitanceExec_ByNumber(string _ExecNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByExecNo(_ExecNo);
        }      
            
        /// <summary>
        /// The repository filters by date, then customers are filtered in memory through each
        /// execution's detail and remittance. Every result therefore needs
        /// TrxRemitanceD.TrxRemitance reachable.
        /// </summary>
        public IList<Trx_Remitance_Execution> GetRemitanceExecBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai)
        {
            // Moving the end date one day later means an end day D is sent as D+1, so executions
            // dated on day D can be returned.
            IList<Trx_Remitance_Execution> TransRemitanceExec = m_TrxRemitanceExecRepository.GetRemitanceExecSearch(TanggalDari, TanggalSampai.AddDays(1));
            if (TransRemitanceExec != null)
            {
                if (TransRemitanceExec.Count > 0)
                {
                    // An empty customer list leaves the repository's results unfiltered.
                    if (ListCustId.Count > 0)
                    {
                        TransRemitanceExec = TransRemitanceExec.Where(x => ListCustId.Contains(x.TrxRemitanceD.TrxRemitance.CustId)).ToList();
                    }
                }
            }
            return TransRemitanceExec;
        }

        public IList<Trx_Remitance_Execution> GetRemitanceExecBySearchBy_StatusConfirm(List<long> ListCustId, 
            DateTime TanggalDari, DateTime TanggalSampai, bool isConfirm)
        {
            // Unlike the detail search, this repository call takes the confirmation flag as a
            // bool.
            IList<Trx_Remitance_Execution> TransRemitanceExec = m_TrxRemitanceExecRepository.GetRemitanceExecSearchByConfirm(TanggalDari, TanggalSampai.AddDays(1), isConfirm);
            if (TransRemitanceExec != null)
            {
                if (TransRemitanceExec.Count > 0)
                {
                    if (ListCustId.Count > 0)
                    {
                        TransRemitanceExec = TransRemitanceExec.Where(x => ListCustId.Contains(x.TrxRemitanceD.TrxRemitance.CustId)).ToList();
                    }
                }
            }
            return TransRemitanceExec;
        }
        public Trx_Remitance_Execution GetRemitanceExec_ByPayment(string _PayNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByPaymentNo(_PayNo);
        }
        /// <summary>
        /// Voids an execution only while it is neither void nor confirmed, recording the user who
        /// voided it.
        /// </summary>
        public void VoidExecution(long RemitanceExecId, long UserId)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();

            Trx_Remitance_Execution cekExecution = m_TrxRemitanceExecRepository.FindById(RemitanceExecId);
            // The unit of work is created only after the check passes, so a refused void opens
            // nothing.
            if (cekExecution.IsVoid == 0 && cekExecution.Has_Confirm == false)
            {
                var uow = m_unitOfWorkFactory.Create();
                cekExecution.VoidBy = UserId;
                cekExecution.IsVoid = 1;                    
                m_TrxRemitanceExecRepository.Update(cekExecution);                    
                uow.Commit();
            }
            else
            {
                if (cekExecution.IsVoid == 1)
                    listResult.Add(new ValidationResult("Execution has void, cannot update."));

                if (cekExecution.Has_Confirm == true)
                    listResult.Add(new ValidationResult("Execution has confirm, cannot update."));

                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }

        }

        /// <summary>
        /// The fee value comes straight from the repository; nothing is computed here.
        /// </summary>
        public decimal GetExecutedFeeRupiahById(long Id)
        {
            return m_TrxRemitanceExecRepository.GetExecutedFeeRupiahById(Id);
        }

        public decimal GetExecutedFeeValasById(long Id)
        {
            return m_TrxRemitanceExecRepository.GetExecutedFeeValasById(Id);
        }

        public IList<Trx_Remitance_Execution> GetRemitanceExec_ByCode(List<string> ExecNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByCode(ExecNo);
        }
        /// <summary>
        /// The long parameter is passed to the repository's lookup by reference id, not by
        /// execution number.
        /// </summary>
        public Trx_Remitance_Execution GetRemitanceExec_ByRefID(long _ExecNo)
        {
            return m_TrxRemitanceExecRepository.GetRemitanceExec_ByRefId(_ExecNo);
        }
    }
}
