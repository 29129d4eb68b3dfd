/*
 * Manages customer bank accounts. Paged, full, per-customer and per-customer-by-status reads pass
 * through to the repository, and create, update and delete each run in their own unit of work.
 * Create and update enforce that a customer holds at most one account with a given bank code and
 * account number. Update differs from create by allowing the single match to be the record being
 * edited. Delete runs without any check.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System.Collections.Generic;
using Dalrilin.Exception;
using System.ComponentModel.DataAnnotations;

using System.Linq;

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustBankAccService : PagingService, ICustBankAccService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICustBankAccRepository m_custBankAccRepository;

        /// <summary>
        /// The Unity Dependency attribute selects the factory registered as KYCContextUoW.
        /// </summary>
        public CustBankAccService(
            ICustBankAccRepository custBankAccRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custBankAccRepository = custBankAccRepository;
        }

        public PagerModel GetCustBankAccList(PagerDataRequest request)
        {
            var pagingModel = GetPageList(request, m_custBankAccRepository.GetCustBankAccList());
            return pagingModel;
        }

        public IList<CustBankAcc> GetCustBankAccAllList()
        {
            var AllCustBankAccList = m_custBankAccRepository.GetCustBankAccAllList();
            return AllCustBankAccList;
        }

        public IList<CustBankAcc> GetCustListByCustId(long custId)
        {
            var CustListById = m_custBankAccRepository.GetCustBankAccListByCustId(custId);
            return CustListById;
        }

        /// <summary>
        /// The status flag is passed to the repository as it is, and this class places no limit on
        /// its values.
        /// </summary>
        public IList<CustBankAcc> GetCustListByCustIdByStatus(long custId, int _isactive)
        {
            var CustListByIdActive = m_custBankAccRepository.GetCustBankAccListByCustIdByStatus(custId, _isactive);
            return CustListByIdActive;
        }

        public CustBankAcc GetCustBankAccById(long id)
        {
            var custbankacc = m_custBankAccRepository.FindById(id);
            return custbankacc;
        }

        public void CreateCustBankAcc(CustBankAcc custBankAcc)
        {
            // Validation throws before a unit of work is created, so a duplicate leaves nothing to
            // commit.
            ValidateCustBankAccCreate(custBankAcc);

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custBankAccRepository.Create(custBankAcc);
            unitOfWork.Commit();
        }

        public void UpdateCustBankAcc(CustBankAcc custBankAcc)
        {
            // Unlike create, this check tolerates a match on the account's own CustBankAccId, so
            // saving an unchanged account does not fail.
            ValidateCustBankAccUpdate(custBankAcc);

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custBankAccRepository.Update(custBankAcc);
            unitOfWork.Commit();
        }

        public void DeleteCustBankAcc(CustBankAcc custBankAcc)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custBankAccRepository.Delete(custBankAcc);
            unitOfWork.Commit();
        }

        private void ValidateCustBankAccCreate(CustBankAcc custBankAcc)
        {
            List<ValidationResult> errorList = new List<ValidationResult>();

            // Throws with one ValidationResult naming the account number and bank code when that
            // customer, bank code and account number already exist.
            if (IsBankAccExist(custBankAcc.CustId, custBankAcc.BankCode, custBankAcc.AccNo))
            {
                // Error: Rekening bank nasabah '[0]' sudah pernah didaftar pada bank '[1]'.
                string message = string.Format("Rekening bank nasabah {0} sudah pernah didaftar pada bank {1}.", custBankAcc.AccNo, custBankAcc.BankCode);
                errorList.Add(new ValidationResult(message, new[] { custBankAcc.AccNo, custBankAcc.BankCode }));
                throw ExceptionHandling.HandleBusinessValidation(errorList);
            }
        }

        private void ValidateCustBankAccUpdate(CustBankAcc custBankAcc)
        {
            List<ValidationResult> errorList = new List<ValidationResult>();

            if (!CanUpdate(custBankAcc.CustId, custBankAcc.BankCode, custBankAcc.AccNo, custBankAcc.CustBankAccId))
            {
                // Error: Rekening bank nasabah '[0]' sudah pernah didaftar pada bank '[1]'.
                string message = string.Format("Rekening bank nasabah {0} sudah pernah didaftar pada bank {1}.", custBankAcc.AccNo, custBankAcc.BankCode);
                errorList.Add(new ValidationResult(message, new[] { custBankAcc.AccNo, custBankAcc.BankCode }));
                throw ExceptionHandling.HandleBusinessValidation(errorList);
            }
        }

        /// <summary>
        /// Any existing row with the same customer, bank code and account number counts as a
        /// duplicate. The same number at another bank, or under another customer, is allowed.
        /// </summary>
        private bool IsBankAccExist(long custId, string BankCode, string AccNo)
        {
            var accExist = m_custBankAccRepository.FindAll(w => w.CustId == custId && w.BankCode == BankCode && w.AccNo == AccNo).FirstOrDefault();

            if (accExist == null)
                return false;

            return true;
        }

        private bool CanUpdate(long custId, string BankCode, string AccNo, long CustBankAccId)
        {
            // ToList materialises every match so that the count can be checked below.
            var accExist = m_custBankAccRepository.FindAll(w => w.CustId == custId && w.BankCode == BankCode && w.AccNo == AccNo).ToList();

            if (accExist == null)
            {
                return false;
            }
            else
            {
                // Jika accExit mempunyai lebih dari 1 maka akan dicegah (agar tetap unique)
                if (accExist.Count > 1)
                {
                    // Two or more matches already break uniqueness, so the edit is refused even if
                    // one of them is this record.
                    return false;
                }
                else
                {
                    // Buat pengecualian yang diedit merupakan dirinya sendiri
                    if (accExist.Count == 1 && accExist[0].CustBankAccId != CustBankAccId)
                        return false;

                    // Reached only with zero matches, or with one match that is this record.
                    // Example: editing account 7 to a number held by account 9 gives one match
                    // with id 9, not 7, so the result is false and the update throws. Editing
                    // account 7 without changing its number matches only 7 and returns true.
                    return true;
                }
            }
        }
    }
}
