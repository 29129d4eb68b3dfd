/*
 * Manages counterpart types. Reads delegate to the repository. Creation first checks that the type
 * name is not already used and throws a business validation exception if it is. Create and update
 * both persist by calling the repository between opening and committing a unit of work, and update
 * runs no validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class CounterPartTypeService : PagingService, ICounterPartTypeService
    {
        private readonly ICounterPartTypeRepository m_CPTypeRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        #region Constructors

        public CounterPartTypeService(ICounterPartTypeRepository CPTRepository,
            [Dependency("ACCMTContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_CPTypeRepository = CPTRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
        }

        #endregion

        #region Public Methods

        public PagerModel GetCounterPartTypeList(PagerDataRequest request)
        {
            // The inherited GetPageList applies the request's paging to the repository's type
            // query.
            return GetPageList(request, m_CPTypeRepository.GetCounterPartTypeList());
        }

        public IList<Counter_Part_Type> GetCounterPartTypeAllList()
        {
            return m_CPTypeRepository.GetCounterPartTypeAllList().ToList();
        }

        public Counter_Part_Type GetCounterPartType(long id)
        {
            // Looks the type up by primary key through the repository's FindById, whereas the code
            // lookup below uses a dedicated repository query.
            return m_CPTypeRepository.FindById(id);
        }

        public Counter_Part_Type GetCounterPartTypeByCode(string Kode_CPType)
        {
            return m_CPTypeRepository.GetCounterPartTypeByCode(Kode_CPType);
        }

        public void CreateCounterPartType(Counter_Part_Type _CounterPartType)
        {
            // Validation runs before the unit of work is opened, so a duplicate name throws before
            // anything reaches the repository.
            ValidateCounterPartTypeCreate(_CounterPartType);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_CPTypeRepository.Create(_CounterPartType);
            unitOfWork.Commit();
        }

        public void UpdateCounterPartType(Counter_Part_Type _CounterPartType)
        {

            // Unlike creation, no name check runs here, so the update is persisted whatever its
            // CP_Type_Name.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_CPTypeRepository.Update(_CounterPartType);
            unitOfWork.Commit();
        }


        private void ValidateCounterPartTypeCreate(Counter_Part_Type _CounterPartType)
        {
            var validationResults = new List<ValidationResult>();

            if (!IsCounterPartTypeAvailable(_CounterPartType))
            {
                // The message reuses the counterpart create resource text, with "Counter Part
                // Type" as the member name.
                validationResults.Add(new ValidationResult(
                    LangResource.Resources.CounterPartCreateModel_AlreadyExist, new[] { "Counter Part Type" }));
            }

            if (validationResults.Count > 0)
            {
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }
        }
        #endregion

        #region Private Methods

        public bool IsCounterPartTypeAvailable(Counter_Part_Type _CounterPartType)
        {
            // A type is available only if no existing type has exactly this name. The first match
            // is enough to return false.
            if (m_CPTypeRepository.FindAll(w => w.CP_Type_Name == _CounterPartType.CP_Type_Name).FirstOrDefault() != null)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
