/*
 * Handles CurrRateBoundary records, which hold buy and sell minimum and maximum values for each
 * CurrRateId and CustLevelCode. Reads pass straight to the repository, while create and update
 * validate first and then open a unit of work, write and commit. Create rejects a second boundary
 * for the same rate and customer level, naming the level and currency pair in the message. Both
 * create and update apply the rule in ValidateMinMax, and delete stores without any check.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.BLL.CurrencyRate
{

    public class CurrRateBoundaryService : PagingService, ICurrRateBoundaryService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICurrRateBoundaryRepository m_currRateBoundaryRepository;

        public CurrRateBoundaryService(ICurrRateBoundaryRepository currRateBoundaryRepository, [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_currRateBoundaryRepository = currRateBoundaryRepository;
        }

        #region " ------------------------ CurrRateBoundary Service ---------------------------- "

        /// <summary>
        /// this is a method to get All CurrRateBoundary by searching criteria
        /// </summary>        
        /// <returns></returns>
        public PagerModel GetCurrRateBoundaryList(PagerDataRequest request)
        {
            // Paging of the repository's list is handled by the PagingService base, following
            // request.
            PagerModel CurrRateBoundary = base.GetPageList(request, m_currRateBoundaryRepository.GetCurrRateBoundaryList());
            return CurrRateBoundary;
        }
        public IList<CurrRateBoundary> GetCurrRateBoundaryAllList()
        {
            IList<CurrRateBoundary> list = m_currRateBoundaryRepository.GetCurrRateBoundaryAllList();
            return list;
        }
        public IList<CurrRateBoundary> GetListByCustLvlCode(string _custlvlcode)
        {
            IList<CurrRateBoundary> list = m_currRateBoundaryRepository.GetListByCustLvlCode(_custlvlcode);
            return list;
        }
        public CurrRateBoundary GetCurrRateBoundaryById(long id)
        {
            CurrRateBoundary currRateBoundary = m_currRateBoundaryRepository.FindById(id);
            return currRateBoundary;
        }
        public void CreateCurrRateBoundary(CurrRateBoundary currRateBoundary)
        {

            // The duplicate key is CurrRateId plus CustLevelCode. The message is built from the
            // found row, reading its CurrRate for CurrCode and BaseCurrCode, so it reads as the
            // level, then a CurrCode/BaseCurrCode pair, then "sudah ada.".
            CurrRateBoundary crb = m_currRateBoundaryRepository.FindAll(x => x.CurrRateId == currRateBoundary.CurrRateId && x.CustLevelCode == currRateBoundary.CustLevelCode).FirstOrDefault();

            if (crb != null)
            {
                List<ValidationResult> listResult = new List<ValidationResult>();
                string Msg = crb.CustLevelCode + " " + crb.CurrRate.CurrCode + "/" + crb.CurrRate.BaseCurrCode + " sudah ada.";
                listResult.Add(new ValidationResult(Msg));
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }

            // Runs only once the duplicate check has passed.
            ValidateMinMax(currRateBoundary);

            // The unit of work is opened only after both checks pass.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateBoundaryRepository.Create(currRateBoundary);
            unitOfWork.Commit();
        }
        public void UpdateCurrRateBoundary(CurrRateBoundary currRateBoundary)
        {
            // Update repeats only the min/max rule; it does not look for another boundary with the
            // same rate and level.
            ValidateMinMax(currRateBoundary);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateBoundaryRepository.Update(currRateBoundary);
            unitOfWork.Commit();
        }
        public void DeleteCurrRateBoundary(CurrRateBoundary currRateBoundary)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateBoundaryRepository.Delete(currRateBoundary);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Each side is checked only when both of its limits are nonzero, so 0 means that limit is
        /// unset. For example, MinBuy 15000 with MaxBuy 14000 throws, and MinBuy 15000 with MaxBuy
        /// 15000 also throws because equal values fail, but MinBuy 0 with MaxBuy 14000 passes.
        /// </summary>
        private void ValidateMinMax(CurrRateBoundary currRateBoundary)
        {
            List<ValidationResult> listResult = new List<ValidationResult>();
            if ((currRateBoundary.MaxBuy != 0 && currRateBoundary.MinBuy != 0) && currRateBoundary.MinBuy >= currRateBoundary.MaxBuy)
            {
                string msg = "Maximum harus bisa lebih besar daripada Minimum";
                listResult.Add(new ValidationResult(msg));
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }

            // The sell side uses the same rule and the same message, so the error text does not
            // say which side failed.
            if ((currRateBoundary.MinSell != 0 && currRateBoundary.MaxSell != 0) && currRateBoundary.MinSell >= currRateBoundary.MaxSell)
            {
                string msg = "Maximum harus bisa lebih besar daripada Minimum";
                listResult.Add(new ValidationResult(msg));
                throw ExceptionHandling.HandleBusinessValidation(listResult);
            }
        }
        #endregion

    }

}
