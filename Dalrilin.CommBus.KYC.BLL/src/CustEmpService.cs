/*
 * Manages the representatives recorded against a customer: paged and full lists, lookups by
 * customer or key, and create, update and delete. Create and update first run
 * ValidateCustEmpCreate, which loads every representative of the same customer and throws a
 * business-validation exception when another record already uses the same ID type and number, or
 * when a second record would hold the "CUST" position. Because validation runs before the unit of
 * work is created, a rejected record never reaches the repository. Each write creates a unit of
 * work, calls the repository, then commits.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using System.Collections.Generic;

using Unity;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using LangResource;

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustEmpService : PagingService, ICustEmpService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICustEmpRepository m_custEmpRepository;
        private readonly ICustService m_custService;

        public CustEmpService(
            ICustEmpRepository custEmpRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory, ICustService custService)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custEmpRepository = custEmpRepository;
            m_custService = custService;
        }

        public PagerModel GetCustEmpList(PagerDataRequest request)
        {
            // The request and the repository's full list both go to the inherited GetPageList,
            // which decides what page comes back.
            PagerModel model = base.GetPageList(request, m_custEmpRepository.GetCustEmpList());
            return model;
        }

        public IList<CustEmp> GetCustEmpAllList()
        {
            IList<CustEmp> _list = m_custEmpRepository.GetCustEmpAllList();
            return _list;
        }

        public IList<CustEmp> GetCustEmpListByCustId(long custid)
        {
            IList<CustEmp> _list = m_custEmpRepository.GetCustEmpListByCustId(custid);
            return _list;
        }

        public IList<CustEmp> GetCustEmpListByCustIdIsActive(long custid)
        {
            // All representatives of the customer are loaded first and filtered in memory; only
            // records whose IsActive equals 1 are kept, so any other value counts as inactive.
            IList<CustEmp> _list = m_custEmpRepository.GetCustEmpListByCustId(custid).Where(x => x.IsActive == 1).ToList();
            return _list;
        }

        public CustEmp GetCustEmpById(long id)
        {
            var customer = m_custEmpRepository.FindById(id);
            return customer;
        }

        public void CreateCustEmp(CustEmp custEmp)
        {
            ValidateCustEmpCreate(custEmp);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_custEmpRepository.Create(custEmp);
            unitOfWork.Commit();
        }

        public void UpdateCustEmp(CustEmp custEmp)
        {
            // Update reuses the create validation; the record's CustEmpId lets both checks skip
            // its own stored row.
            ValidateCustEmpCreate(custEmp);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_custEmpRepository.Update(custEmp);
            unitOfWork.Commit();
        }

        public void DeleteCustEmp(CustEmp custEmp)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_custEmpRepository.Delete(custEmp);
            unitOfWork.Commit();
        }

        public PagerModel SearchCustEmpByKeyword(PagerDataRequest request)
        {
            // This is the same call as GetCustEmpList; the keyword travels only inside the request
            // given to GetPageList.
            PagerModel model = base.GetPageList(request, m_custEmpRepository.GetCustEmpList());
            return model;
        }

        private void ValidateCustEmpCreate(CustEmp custEmp)
        {
            var _list = m_custEmpRepository.GetCustEmpListByCustId(custEmp.CustId);
            // A null list, or a customer with no representatives yet, has nothing to conflict
            // with, so validation passes.
            if (_list == null) return;
            if (_list.Count == 0) return;

            List<ValidationResult> ValidateException = new List<ValidationResult>();
            // Example: an existing row has CustEmpId 5, IdTypeId 1 and IdNo "123". Updating record
            // 5 with those values passes because its own row is excluded, while a new record
            // (CustEmpId null) with IdTypeId 1 and "123" is rejected.
            if (IsCustEmpAssigned(custEmp.CustEmpId, custEmp.IdTypeId,custEmp.IdNo,_list.ToList()))
            {
                string errorMessage = string.Format("Pelaksana {0} sudah terdaftar dengan no ID {1} ", custEmp.Name, custEmp.IdNo);

                ValidateException.Add(new ValidationResult(errorMessage, new string[] { custEmp.Name,"",custEmp.IdNo }));
                // The exception is thrown here, so the position check below runs only when the ID
                // check passed.
                throw ExceptionHandling.HandleBusinessValidation(ValidateException);
            }
            // Only one representative per customer may hold the "CUST" job position. This is
            // checked only when the incoming record is itself "CUST".
            if (custEmp.JobPosition == "CUST" && IsCustHaveMainCustJob(custEmp.CustEmpId, _list.ToList()))
            {
                string errorMessage = "Pelaksana sudah ada dengan jabatan Customer ";

                ValidateException.Add(new ValidationResult(errorMessage, new string[] { custEmp.Name, "", custEmp.IdNo }));
                throw ExceptionHandling.HandleBusinessValidation(ValidateException);
            }

            
        }

        /// <summary>
        /// A null id marks an unsaved record, so any match conflicts; otherwise the record's own
        /// row is ignored. IdNo is compared with string equality, so case and spaces matter.
        /// </summary>
        private bool IsCustEmpAssigned(long? custempId, long idType_Id, string idNo, List<CustEmp> daftarcustemp)
        {
            CustEmp item = null;
            if (custempId == null)
            {
                item = daftarcustemp.Where(x => x.IdTypeId == idType_Id && x.IdNo == idNo).FirstOrDefault();
            }
            else
            {
                item = daftarcustemp.Where(x => x.IdTypeId == idType_Id && x.IdNo == idNo && x.CustEmpId != custempId.Value).FirstOrDefault();
            }

            if (item == null) return false;
            return true;
        }
        /// <summary>
        /// Same rule as IsCustEmpAssigned: a new record conflicts with any "CUST" row, and an
        /// existing record conflicts with any such row but its own.
        /// </summary>
        private bool IsCustHaveMainCustJob(long? custempId, List<CustEmp> daftarcustemp)
        {
            CustEmp item = null;
            if (custempId == null)
            {
                item = daftarcustemp.Where(x => x.JobPosition == "CUST").FirstOrDefault();
            }
            else
            {
                item = daftarcustemp.Where(x => x.JobPosition == "CUST" && x.CustEmpId != custempId.Value).FirstOrDefault();
            }

            if (item == null) return false;
            return true;
        }
    }
}
