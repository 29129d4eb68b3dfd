/*
 * Service for customer-level reference data: paged and full listings, lookup by id or by code, and
 * create, update and delete. Each write opens a unit of work from the KYC-context factory, calls
 * the level repository and commits that unit. Only creation is validated: a code already present
 * in any stored level makes it throw the business-validation exception before a unit of work is
 * opened.
 */
#region Using
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System.Collections.Generic;
using System.Linq;
using Unity;
using LangResource;
using Dalrilin.Exception;
using System.ComponentModel.DataAnnotations;
#endregion

namespace Dalrilin.CommBus.KYC.BLL
{
    public class RefCustLevelService : PagingService, IRefCustLevelService
    {
        #region "Constructors"
        readonly private IUnitOfWorkFactory m_unitOfWorkFactory;
        readonly private IRefCustLevelRepository m_refCustLevelRepository;

        /// <summary>
        /// Unity resolves the unit-of-work factory by the name "KYCContextUoW".
        /// </summary>
        public RefCustLevelService(IRefCustLevelRepository refCustLevelRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refCustLevelRepository = refCustLevelRepository;

        }
        #endregion

        /// <summary>
        /// GetPageList applies the request's paging to the full level query from the repository.
        /// </summary>
        public PagerModel GetRefCustLevelList(PagerDataRequest request)
        {
            var pagedList = GetPageList<RefCustLevel>(request, m_refCustLevelRepository.GetRefCustLevelList());
            return pagedList;
        }

        public IList<RefCustLevel> GetRefCustLevelAllList()
        {
            var allList = m_refCustLevelRepository.GetRefCustLevelAllList();
            return allList;
        }

        public RefCustLevel GetRefCustLevelById(long id)
        {
            var refCustLevel = m_refCustLevelRepository.FindById(id);
            return refCustLevel;
        }

        /// <summary>
        /// The lookup by code is left to the repository, which decides what is returned when no
        /// level has that code.
        /// </summary>
        public RefCustLevel GetRefCustLevelByCode(string lvlcode)
        {
            var refCustLevel = m_refCustLevelRepository.GetRefCustLevelByCode(lvlcode);
            return refCustLevel;
        }

        /// <summary>
        /// Create calls ValidateRefCustLevelCreate first, so a duplicate code is rejected before
        /// the level is committed.
        /// </summary>
        public void CreateRefCustLevel(RefCustLevel refCustLevel)
        {
            ValidateRefCustLevelCreate(refCustLevel);
            var unit = m_unitOfWorkFactory.Create();
            m_refCustLevelRepository.Create(refCustLevel);
            unit.Commit();
        }

        /// <summary>
        /// Update and delete commit straight after the repository call, with no check on the code.
        /// </summary>
        public void UpdateRefCustLevel(RefCustLevel refCustLevel)
        {
            var unit = m_unitOfWorkFactory.Create();
            m_refCustLevelRepository.Update(refCustLevel);
            unit.Commit();
        }

        public void DeleteRefCustLevel(RefCustLevel refCustLevel)
        {
            var unit = m_unitOfWorkFactory.Create();
            m_refCustLevelRepository.Delete(refCustLevel);
            unit.Commit();
        }

        public PagerModel SearchRefCustLevelByKeyword(PagerDataRequest request)
        {
            var pagedList = GetPageList<RefCustLevel>(request, m_refCustLevelRepository.GetRefCustLevelList());

            return pagedList;
        }

        /// <summary>
        /// Returns normally when the code is new; otherwise it builds one ValidationResult tied to
        /// the code, with the resource message formatted with that code, and throws what
        /// HandleBusinessValidation returns.
        /// </summary>
        private void ValidateRefCustLevelCreate(RefCustLevel refCustLevel)
        {
            List<ValidationResult> validations = new List<ValidationResult>();
            if (IsRefCustLevelCodeExist(refCustLevel.CustLevelCode))
            {
                string message = string.Format(Resources.RefCustLevelCreateModel_DuplicateCode, refCustLevel.CustLevelCode);
                validations.Add(new ValidationResult(message, new string[] { refCustLevel.CustLevelCode }));

                throw ExceptionHandling.HandleBusinessValidation(validations);
            }
        }


        /// <summary>
        /// Uses an equality match on CustLevelCode across all stored levels, so creating a level
        /// "GOLD" while any level already has "GOLD" reports it as existing.
        /// </summary>
        private bool IsRefCustLevelCodeExist(string refCustLevelCode)
        {
            var refCustLevel = m_refCustLevelRepository.FindAll(w => w.CustLevelCode == refCustLevelCode)
                .FirstOrDefault();

            if (refCustLevel == null)
                return false;

            return true;
        }
    }
}
