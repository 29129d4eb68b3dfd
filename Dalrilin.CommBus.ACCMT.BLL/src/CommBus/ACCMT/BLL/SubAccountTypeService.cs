/*
 * Reads sub-account types through ISubAccountTypeRepository and checks whether a type code is free
 * under a master account. Paged lists come from the inherited GetPageList, which is given the
 * repository's query, while the full list is materialized with ToList. The private create check
 * calls IsSubAccTypeCodeAvailable and turns a taken code into a business validation exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Exception;
using Unity;
using Dalrilin.DAL.Interface.UnitOfWork;
using LangResource;
using System.ComponentModel.DataAnnotations;
using Dalrilin.BLL;
using Dalrilin.DomainModel;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class SubAccountTypeService : Dalrilin.BLL.PagingService, ISubAccountTypeService
    {
        private readonly ISubAccountTypeRepository m_SubACCTypeRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        public SubAccountTypeService(ISubAccountTypeRepository SubAccRepository, [Dependency("ACCMTContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_SubACCTypeRepository = SubAccRepository;     
            m_unitOfWorkFactory = unitOfWorkFactory;
        }

        #region Public Method

        public PagerModel GetSubAccTypeList(PagerDataRequest request)
        {
            // Paging is handled by the base PagingService, which receives the request and the
            // repository's GetSubAccTypeList result.
            return base.GetPageList(request, m_SubACCTypeRepository.GetSubAccTypeList());
        }

        public IList<DomainModel.SubAccount_Type> GetSubAccTypeAllList()
        {
            // ToList materializes the repository result, so callers receive an in-memory list.
            return m_SubACCTypeRepository.GetSubAccTypeAllList().ToList();
        }

        public DomainModel.SubAccount_Type GetSubAccTypeByCode(string _SubAcc_TypeCode)
        {
            var subacc = m_SubACCTypeRepository.GetSubAccTypeByCode(_SubAcc_TypeCode);
            return subacc;
        }

        public DomainModel.SubAccount_Type GetSubAccType(long id)
        {
            return m_SubACCTypeRepository.FindById(id);
        }

        public DomainModel.SubAccount_Type GetSubAccTypeByCodeAcc(string _SubAcc_TypeCode, long AccId)
        {
            var subacc = m_SubACCTypeRepository.GetSubAccTypeByCodeAccount(_SubAcc_TypeCode, AccId);
            return subacc;
        }

        /// <summary>
        /// When the code is already used under the same master account, adds one validation result
        /// for the member name Sub Account Type and throws it through
        /// ExceptionHandling.HandleBusinessValidation; otherwise returns without any effect.
        /// </summary>
        private void ValidateSubAccTypeCreate(DomainModel.SubAccount_Type _SubAccType)
        {
            List<ValidationResult> validationResults = new List<ValidationResult>();
       
            if (!IsSubAccTypeCodeAvailable(_SubAccType.SubAccType_Code, _SubAccType.Master_Account_Id))
            {
                validationResults.Add(new ValidationResult(LangResource.Resources.AccTypeCreateModel_AlreadyExist, new[] { "Sub Account Type" }));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }
        }

        public bool IsSubAccTypeCodeAvailable(string _SubAccType_Code, long AccId)
        {
            // Uniqueness applies to the pair of code and master account: if code A exists under
            // account 5, then (A, 5) returns false while (A, 6) returns true.
            var result = m_SubACCTypeRepository.FindAll(w => w.SubAccType_Code == _SubAccType_Code && w.Master_Account_Id == AccId).FirstOrDefault();

            if (result != null)
                return false;
            else
                return true;
        }
    }
    #endregion
}
