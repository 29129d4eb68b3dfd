/*
 * Manages the stored rate records that are keyed by customer level, base currency and currency,
 * and runs business checks before records are written. Read methods hand their queries straight to
 * the injected repository, and the paged list goes through the inherited GetPageList. Create and
 * update first call their private validators, then open a unit of work from the factory, call the
 * repository and commit. The two validators reject a record whose key triple is already in use or
 * whose base currency equals its currency. They throw on the first failed check.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class CurrRateCustLevelService : PagingService, ICurrRateCustLevelService
    {
        /// <summary>
        /// Unity resolves this factory under the name "ValasContextUoW". Each write creates a new
        /// unit of work from it and commits that unit after the repository call.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICurrRateCustLevelRepository m_currRateCustLevelRepository;

        /// <summary>
        /// The constructor only stores the two injected dependencies and does not check them for
        /// null.
        /// </summary>
        public CurrRateCustLevelService(
            ICurrRateCustLevelRepository currRateCustLevelRepository,
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_currRateCustLevelRepository = currRateCustLevelRepository;
        }

        public PagerModel GetCurrRateCustLevelList(PagerDataRequest request)
        {
            // The repository query is handed unfiltered to the inherited GetPageList, which builds
            // the PagerModel for the requested page.
            var RateList = GetPageList(request, m_currRateCustLevelRepository.GetCurrRateCustLevelList());
            return RateList;
        }

        public IList<CurrRateCustLevel> GetCurrRateCustLevelAllList()
        {
            var RateList = m_currRateCustLevelRepository.GetCurrRateCustLevelAllList();
            return RateList;
        }

        public CurrRateCustLevel GetCurrRateCustLevelById(long id)
        {
            // Returns whatever FindById yields for the id, with no extra check in this class.
            var giro = m_currRateCustLevelRepository.FindById(id);
            return giro;
        }

        public void CreateCurrRateCustLevel(CurrRateCustLevel currRateCustLevel)
        {
            // Validation runs before the unit of work is created, so a rejected record throws
            // before it reaches the repository or Commit.
            ValidateCurrRateCustLevelCreate(currRateCustLevel);
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateCustLevelRepository.Create(currRateCustLevel);
            unitOfWork.Commit();
        }

        public void UpdateCurrRateCustLevel(CurrRateCustLevel currRateCustLevel)
        {
            // Update validation excludes the record's own id when it looks for duplicates, so it
            // differs from the create checks.
            ValidateCurrRateCustLevelUpdate(currRateCustLevel);
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateCustLevelRepository.Update(currRateCustLevel);
            unitOfWork.Commit();
        }

        public void DeleteCurrRateCustLevel(CurrRateCustLevel currRateCustLevel)
        {
            // Delete runs no validation, so any record passed in goes straight to the repository.
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateCustLevelRepository.Delete(currRateCustLevel);
            unitOfWork.Commit();
        }

        public CurrRateCustLevel FindByCode(long RefCustLevelId, long BaseCurrCodeId, long CurrCodeId)
        {
            // Returns the first record matching all three ids, or null. It does not exclude any
            // record id, which is why create validation can use it but update validation cannot:
            // on update it would find the record being saved.
            var currRateCustLevel = m_currRateCustLevelRepository.FindAll(w => w.RefCustLevelId == RefCustLevelId && w.RefBaseCurrCodeId == BaseCurrCodeId && w.RefCurrCodeId == CurrCodeId).FirstOrDefault();
            return currRateCustLevel;
        }

        public IList<CurrRateCustLevel> GetCurrRateCustLevelAllListByBaseCurrNCSLvlId(long currid, long cslvlid)
        {
            var RateList = m_currRateCustLevelRepository.GetCurrRateCustLevelAllListByBaseCurrNCSLvlId(currid, cslvlid);
            return RateList;
        }

        public List<CurrRateCustLevel> GetLvlCustRateByListCurr(List<long> currid, long basecurrid, long cslvlid)
        {
            var RateList = m_currRateCustLevelRepository.GetLvlCustRateByListCurr(currid, basecurrid, cslvlid);
            return RateList;
        }

        /// <summary>
        /// Reports whether a different record already holds the same customer level, base currency
        /// and currency. For example, record 7 saved with the same triple it already has passes,
        /// because record 7 itself is filtered out by the id comparison.
        /// </summary>
        private bool IsLevelKursExist(long LevelKursId, long RefCustLevelId, long BaseCurrCodeId, long CurrCodeId)
        {
            var currRateCustLevel = m_currRateCustLevelRepository.FindAll(w => w.RefCustLevelId == RefCustLevelId && w.RefBaseCurrCodeId == BaseCurrCodeId && w.RefCurrCodeId == CurrCodeId
                                                                                        && w.CurrRateCustLevelId != LevelKursId).FirstOrDefault();
            if (currRateCustLevel == null)
                return false;
            else
                return true;
        }

        private void ValidateCurrRateCustLevelCreate(CurrRateCustLevel currRateCustLevel)
        {
            var validationResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();

            // The duplicate check runs before the equal-currency check. Each check throws as soon
            // as it fails, so at most one ValidationResult is ever reported.
            if (FindByCode(currRateCustLevel.RefCustLevelId, currRateCustLevel.RefBaseCurrCodeId, currRateCustLevel.RefCurrCodeId) != null)
            {
                const string err = "Currency dan Customer Level sudah pernah diinput";
                // The member-name slot of the result holds the base currency id as text, not a
                // property name.
                validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(err, new[] { currRateCustLevel.RefBaseCurrCodeId.ToString() }));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }

            // A record whose base currency id and currency id are the same, for example 5 and 5,
            // is rejected.
            if (currRateCustLevel.RefBaseCurrCodeId == currRateCustLevel.RefCurrCodeId)
            {
                const string err = "Base Currency dan Currency tidak boleh sama";
                validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(err, new[] { currRateCustLevel.RefBaseCurrCodeId.ToString() }));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }

        }

        private void ValidateCurrRateCustLevelUpdate(CurrRateCustLevel currRateCustLevel)
        {
            var validationResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();

            // Passing the record's own CurrRateCustLevelId lets an update keep its existing
            // triple, while a triple held by another record is still rejected.
            if (IsLevelKursExist(currRateCustLevel.CurrRateCustLevelId, currRateCustLevel.RefCustLevelId, currRateCustLevel.RefBaseCurrCodeId, currRateCustLevel.RefCurrCodeId))
            {
                const string err = "Currency dan Customer Level sudah pernah diinput";
                validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(err, new[] { currRateCustLevel.RefBaseCurrCodeId.ToString() }));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }

            if (currRateCustLevel.RefBaseCurrCodeId == currRateCustLevel.RefCurrCodeId)
            {
                const string err = "Base Currency dan Currency tidak boleh sama";
                validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(err, new[] { currRateCustLevel.RefBaseCurrCodeId.ToString() }));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }

        }
    }
}
