/*
 * Stores history rows for customer-level discount entries in the Valas unit of work. The
 * single-row create, update and delete methods each open a unit of work, perform one repository
 * call and commit. The list overload converts every customer-level entry into a new history row
 * tagged with the supplied currency pair and the current local time, then commits them all
 * together. Reads and paging delegate to the repository, and paging goes through the inherited
 * GetPageList.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Unity;
using Dalrilin.Exception;
using Dalrilin.CommBus.BLL.Interface;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class HistCurrRateCustLevelService : PagingService, IHistCurrRateCustLevelService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IHistCurrRateCustLevelRepository m_histCurrRateCustLevelRepository;

        /// <summary>
        /// Unity injects the unit-of-work factory registered under the name "ValasContextUoW".
        /// </summary>
        public HistCurrRateCustLevelService(IHistCurrRateCustLevelRepository histCurrRateCustLevelRepository, [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_histCurrRateCustLevelRepository = histCurrRateCustLevelRepository;
        }

        public PagerModel GetHistCurrRateCustLevelList(PagerDataRequest request)
        {
            return GetPageList(request, m_histCurrRateCustLevelRepository.GetHistCurrRateCustLevelList());
        }

        public IList<HistCurrRateCustLevel> GetHistCurrRateCustLevelAllList()
        {
            return m_histCurrRateCustLevelRepository.GetHistCurrRateCustLevelAllList();
        }

        public HistCurrRateCustLevel GetHistCurrRateCustLevelById(long id)
        {
            return m_histCurrRateCustLevelRepository.FindById(id);
        }

        public void CreateHistCurrRateCustLevel(HistCurrRateCustLevel histCurrRateCustLevel)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_histCurrRateCustLevelRepository.Create(histCurrRateCustLevel);
            uow.Commit();
        }

        public void UpdateHistCurrRateCustLevel(HistCurrRateCustLevel histCurrRateCustLevel)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_histCurrRateCustLevelRepository.Update(histCurrRateCustLevel);
            uow.Commit();
        }

        public void DeleteHistCurrRateCustLevel(HistCurrRateCustLevel histCurrRateCustLevel)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_histCurrRateCustLevelRepository.Delete(histCurrRateCustLevel);
            uow.Commit();
        }

        /// <summary>
        /// All history rows share one unit of work and a single commit. An empty list commits
        /// without creating any rows.
        /// </summary>
        public void CreateHistCurrRateCustLevel(IList<CurrRateCustLevel> currRateCustLevelList, string currCode, string baseCurrCode)
        {
            var uow = m_unitOfWorkFactory.Create();
            foreach (var currRateCustLevel in currRateCustLevelList)
            {
                var histCurrRateCustLevel = TransformFrom(currRateCustLevel, currCode, baseCurrCode);
                m_histCurrRateCustLevelRepository.Create(histCurrRateCustLevel);
            }
            uow.Commit();
        }

        /// <summary>
        /// Copies only the discounts and the level identifier. The currency pair comes from the
        /// parameters rather than from the entry.
        /// </summary>
        private HistCurrRateCustLevel TransformFrom(CurrRateCustLevel currRateCustLevel, string currCode, string baseCurrCode)
        {
            var histCurrRateCustLevel = new HistCurrRateCustLevel();
            histCurrRateCustLevel.HistCreatedDtm = DateTime.Now;
            // The level is stored as the text form of RefCustLevelId, so an id of 3 is stored as
            // "3".
            histCurrRateCustLevel.CustLevelCode = currRateCustLevel.RefCustLevelId.ToString();
            histCurrRateCustLevel.DiscBuy = currRateCustLevel.DiscBuy;
            histCurrRateCustLevel.DiscSell = currRateCustLevel.DiscSell;
            histCurrRateCustLevel.CurrCode = currCode;
            histCurrRateCustLevel.BaseCurrCode = baseCurrCode;
            return histCurrRateCustLevel;
        }
    }
}
