/*
 * Manages account type records. Reads and paging pass straight to the account type repository,
 * while create and update first check for a duplicate and then write inside a unit of work that is
 * committed at the end. A duplicate is another record with the same code and a name that matches
 * ignoring case; on update the record's own id is left out of that check. A failed check throws
 * the exception built by the shared business-validation handler, so the repository write and the
 * commit are never reached.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{

    public class AccountTypeService : PagingService, IAccountTypeService
    {
        private readonly IAccountTypeRepository m_ACCTypeRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        #region CONSTRUCTOR

        /// <summary>
        /// The unit-of-work factory is the one registered in Unity under the name
        /// "ACCMTContextUoW".
        /// </summary>
        public AccountTypeService(IAccountTypeRepository AccTypeRepository, [Unity.Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            this.m_ACCTypeRepository = AccTypeRepository;

            this.m_unitOfWorkFactory = unitOfWorkFactory;
        }

        #endregion CONSTRUCTOR

        #region FUNCTIONS

        public PagerModel GetAccTypeList(PagerDataRequest request)
        {
            // The inherited GetPageList applies the request's paging to the repository's full
            // account type query.
            return GetPageList(request, m_ACCTypeRepository.GetAccTypeList());
        }

        public IEnumerable<Account_Type> GetAccTypeAllListActive()
        {
            // Returns the repository sequence as it comes, from the same call as GetAccTypeAllList
            // but without building a list.
            return m_ACCTypeRepository.GetAccTypeAllList();
        }

        public IList<Account_Type> GetAccTypeAllList()
        {
            // ToList runs the query once and hands back a list.
            return m_ACCTypeRepository.GetAccTypeAllList().ToList();
        }

        public Account_Type GetAccTypeByCode(string _Acc_TypeCode)
        {
            Account_Type AccType = this.m_ACCTypeRepository.GetAccTypeByCode(_Acc_TypeCode);
            return AccType;
        }

        public Account_Type GetAccType(long id)
        {
            return this.m_ACCTypeRepository.FindById(id);
        }

        public void CreateAccType(Account_Type _Acc_Type)
        {
            // Validation runs before a unit of work is created, so a duplicate throws before
            // anything is opened or written.
            ValidateAccTypeCreate(_Acc_Type);
            IUnitOfWork _unitOfWork = this.m_unitOfWorkFactory.Create();
            this.m_ACCTypeRepository.Create(_Acc_Type);
            _unitOfWork.Commit();
        }

        private void ValidateAccTypeCreate(Account_Type _AccType)
        {
            List<ValidationResult> _result = new List<ValidationResult>();

            // Example: with an existing record of code "A1" and name "Cash", a new "A1"/"CASH" is
            // rejected, but "A2"/"Cash" passes.
            if (IsAccTypeCodeAvailable(_AccType.AccType_Code, _AccType.Name) == false)
            {
                // The result carries the single member name "Account Type" for the validation
                // handler.
                _result.Add(new ValidationResult(LangResource.Resources.AccTypeCreateModel_AlreadyExist, new string[] { "Account Type" }));
                throw ExceptionHandling.HandleBusinessValidation(_result);
            }
        }

        private void ValidateAccTypeUpdate(Account_Type _Acc_Type)
        {
            List<ValidationResult> _result = new List<ValidationResult>();
            // Passing the record's own Id keeps an unchanged record from being reported as a
            // duplicate of itself.
            bool valexist = IsAccTypeExistOnUpdate(_Acc_Type.Id, _Acc_Type.AccType_Code, _Acc_Type.Name);
            if (valexist == true)
            {
                _result.Add(new ValidationResult(LangResource.Resources.AccTypeCreateModel_AlreadyExist, new string[] { "Account Type" }));
                throw ExceptionHandling.HandleBusinessValidation(_result);
            }
        }

        public bool IsAccTypeCodeAvailable(string _TypeCode, string _Name)
        {
            // The code must match exactly, while both names are lower-cased so case differences
            // still count as a match.
            if (this.m_ACCTypeRepository.FindAll(w => w.AccType_Code == _TypeCode & w.Name.ToLower() == _Name.ToLower()).FirstOrDefault() != null)
            {
                return false;
            }
            return true;
        }

        public bool IsAccTypeExistOnUpdate(long Id, string _TypeCode, string _Name)
        {
            // Same match as IsAccTypeCodeAvailable, but any row whose Id equals the given one is
            // skipped, and the result is inverted: true means a conflict.
            if (this.m_ACCTypeRepository.FindAll(w => w.Id != Id & w.AccType_Code == _TypeCode & w.Name.ToLower() == _Name.ToLower()).FirstOrDefault() != null)
            {
                return true;
            }
            return false;
        }

        public void UpdateAccountType(Account_Type _AccType)
        {
            // The unit of work is created before validation; if validation throws, Commit is never
            // called.
            IUnitOfWork _unitOfWork = this.m_unitOfWorkFactory.Create();
            ValidateAccTypeUpdate(_AccType);
            this.m_ACCTypeRepository.Update(_AccType);
            _unitOfWork.Commit();
        }
        #endregion FUNCTIONS
    }

}
