/*
 * Creates, updates, voids, deletes and looks up Trx_Remitance transactions along with their
 * Trx_Remitance_D detail rows. Creation gets a new Remitance_No from the repository, stamps the
 * request time, sets an initial status (Status 1, not executed, not void), gives a GUID to each
 * detail lacking a Remitance_Trans_No, and then saves and commits. If the save throws with the
 * message "unique constraint violation", it retries once with a fresh number plus a random suffix.
 * After saving, an Id still at 0 raises a business validation error. Voiding sets status 5 and is
 * refused for transactions that are already void or are at status 3.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_RemitanceService : PagingService, ITrx_RemitanceService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_Remitance_Repository m_TrxRemitanceRepository;


        public Trx_RemitanceService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ITrx_Remitance_Repository _TrxRemitanceRepository
)
        {            
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_TrxRemitanceRepository = _TrxRemitanceRepository;

        }

        public void CreateNewTransRemitance(Trx_Remitance TrxRemitance)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            //------------- new REMITANCE sudah diisi couniter2 dan No Bukti nya, ambil No Bukti untuk create ----
            TrxRemitance.Remitance_No = m_TrxRemitanceRepository.GetNewReqNumber_Remitance();
            // Req_Date is the server's local time at creation and overwrites any value from the
            // caller.
            TrxRemitance.Req_Date = DateTime.Now;
            // A new status object replaces whatever the caller attached. VoidRemitanceOrder later
            // reads these IsVoid and Status values.
            TrxRemitance.TrxRemitance_Status = new Trx_Remitance_Status()
            {
                IsExecute = 0,
                IsVoid = 0,
                Status = 1
            };

            foreach (Trx_Remitance_D dtl in TrxRemitance.TrxRemitanceDetails)
            {
                // Only null or empty numbers are replaced; details that already carry a number
                // keep it.
                if (dtl.Remitance_Trans_No == null || dtl.Remitance_Trans_No == "")
                {
                    //------ generate RO_Number -----
                    dtl.Remitance_Trans_No = Guid.NewGuid().ToString();
                }
            }

            try
            {
                m_TrxRemitanceRepository.Create(TrxRemitance);               
                unitOfWork.Commit();
            }
            catch(System.Exception er)
            {
                // Only an exception whose lowercased message equals the whole text "unique
                // constraint violation" triggers the retry below.
                if (er.Message.ToLower()== "unique constraint violation")
                {
                    try
                    {
                        // The retry uses a new unit of work held in the same variable, so the
                        // Commit at the end of the method applies to this one.
                        unitOfWork = m_unitOfWorkFactory.Create();

                        Random random = new Random();
                        // Next(100) gives a value from 0 to 99, which is appended as text to a
                        // freshly fetched number. If the repository returns X, a value of 7 gives
                        // X7 and 42 gives X42, so the suffix length varies.
                        int randomNo = random.Next(100);
                        TrxRemitance.Remitance_No = m_TrxRemitanceRepository.GetNewReqNumber_Remitance() + randomNo.ToString();
                        m_TrxRemitanceRepository.Create(TrxRemitance);
                        unitOfWork.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            //------- Commit Besar keseluruhan ----            
            List<ValidationResult> listResult = new List<ValidationResult>();
            listResult.Add(new ValidationResult("Error Create detail Data."));

            // Id 0 means the stored entity was given no key, and the create is then reported as a
            // business validation error.
            if (TrxRemitance.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            unitOfWork.Commit();
               
        }

        /// <summary>
        /// This does the same as CreateNewTransRemitance but returns the stored entity.
        /// </summary>
        public Trx_Remitance CreateNewTransRemitanceWithData(Trx_Remitance TrxRemitance)
        {
            // Runs the same steps as CreateNewTransRemitance: numbering, date, initial status,
            // detail GUIDs, one retry and the Id check.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            //------------- new REMITANCE sudah diisi couniter2 dan No Bukti nya, ambil No Bukti untuk create ----
            TrxRemitance.Remitance_No = m_TrxRemitanceRepository.GetNewReqNumber_Remitance();
            TrxRemitance.Req_Date = DateTime.Now;
            TrxRemitance.TrxRemitance_Status = new Trx_Remitance_Status()
            {
                IsExecute = 0,
                IsVoid = 0,
                Status = 1
            };

            foreach (Trx_Remitance_D dtl in TrxRemitance.TrxRemitanceDetails)
            {
                if (dtl.Remitance_Trans_No == null || dtl.Remitance_Trans_No == "")
                {
                    //------ generate RO_Number -----
                    dtl.Remitance_Trans_No = Guid.NewGuid().ToString();
                }
            }

            try
            {
                m_TrxRemitanceRepository.Create(TrxRemitance);
                unitOfWork.Commit();
            }
            catch (System.Exception er)
            {
                // The same single retry on a unique-constraint message as in
                // CreateNewTransRemitance.
                if (er.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        unitOfWork = m_unitOfWorkFactory.Create();

                        Random random = new Random();
                        int randomNo = random.Next(100);
                        TrxRemitance.Remitance_No = m_TrxRemitanceRepository.GetNewReqNumber_Remitance() + randomNo.ToString();
                        m_TrxRemitanceRepository.Create(TrxRemitance);
                        unitOfWork.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            //------- Commit Besar keseluruhan ----            
            List<ValidationResult> listResult = new List<ValidationResult>();
            listResult.Add(new ValidationResult("Error Create detail Data."));

            if (TrxRemitance.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            unitOfWork.Commit();

            // Returns the caller's own instance, which now holds the assigned Remitance_No,
            // Req_Date, status and Id.
            return TrxRemitance;

        }

        public void UpdateRemitance(Trx_Remitance TrxRemitance)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // Stores the entity as given, with no status check and no renumbering.
            m_TrxRemitanceRepository.Update(TrxRemitance);
            unitOfWork.Commit();
        }

        public void DeleteRemitance(long Id)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();                     
            // Deletes by id with no status check, whereas VoidRemitanceOrder keeps the row and
            // marks it void.
            m_TrxRemitanceRepository.Delete(Id);
            unitOfWork.Commit();
        }

        public Trx_Remitance GetTransRemitance(long Id)
        {
            return m_TrxRemitanceRepository.FindById(Id);
        }
        public Trx_Remitance GetTransRemitanceByNo(string Remitance_No)
        {
            return m_TrxRemitanceRepository.GetRemitance_ByNo(Remitance_No);
        }
        public IList<Trx_Remitance> GetRemitances_ByCust(long _CustId)
        {
            return m_TrxRemitanceRepository.GetRemitance_ByCust(_CustId);
        }
        public IList<Trx_Remitance> GetRemitances_ByInvNo(string InvNo)
        {
            return m_TrxRemitanceRepository.GetRemitance_ByInvNo(InvNo);
        }
        public Trx_Remitance GetRemitances_ByInvNoRow(string InvNo)
        {
            return m_TrxRemitanceRepository.GetRemitance_ByInvNoRow(InvNo);
        }

        public IList<Trx_Remitance> GetRemitances_SearchBy_StatusConfirm(DateTime TanggalDari, DateTime TanggalSampai, Boolean isConfirm)
        {
            // The end date is passed one day later, so a TanggalSampai of the 10th is sent as the
            // 11th, and isConfirm is sent as 1 or 0.
            IList<Trx_Remitance> temp = m_TrxRemitanceRepository.GetRemitance_SearchByConfirm(TanggalDari, TanggalSampai.AddDays(1), isConfirm == true ? 1 : 0);
            return temp;
        }

        public void VoidRemitanceOrder(long RemitanceId, long UserVoid)
        {
            // Loads the stored row and changes only its status fields.
            Trx_Remitance TrxRO = m_TrxRemitanceRepository.FindById(RemitanceId);

            List<ValidationResult> listResult = new List<ValidationResult>();
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            // There are three refusals before any change: IsVoid already 1, Status already 5, or
            // Status 3, whose message says the transaction is closed.
            if (TrxRO.TrxRemitance_Status.IsVoid == 1)
            {
                listResult.Add(new ValidationResult("Transaksi Remitance sudah void"));
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }
            if (TrxRO.TrxRemitance_Status.Status == 5)
            {
                listResult.Add(new ValidationResult("Transaksi Remitance sudah void"));
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }
            if (TrxRO.TrxRemitance_Status.Status == 3)
            {
                listResult.Add(new ValidationResult("Transaksi Remitance sudah close"));
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }

            TrxRO.TrxRemitance_Status.Status = 5; //Void / Batal
            TrxRO.TrxRemitance_Status.IsVoid = 1;
            TrxRO.TrxRemitance_Status.VoidBy = UserVoid;

            m_TrxRemitanceRepository.Update(TrxRO);
            unitOfWork.Commit();

        }

        public string GetInvRemitanceNo()
        {
            // The invoice print number comes from a different repository method than the
            // Remitance_No assigned at creation.
            return m_TrxRemitanceRepository.GetNewReqNumber_InvPrint();
        }
    }
}
