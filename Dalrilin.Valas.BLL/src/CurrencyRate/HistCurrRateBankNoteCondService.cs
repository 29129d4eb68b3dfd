/*
 * Stores history rows for bank-note condition entries in the Valas unit of work. The single-row
 * create, update and delete methods each open a unit of work, perform one repository call and
 * commit. The list overload turns every condition entry into a new history row tagged with the
 * supplied currency pair and the current local time, then commits all of them together. Reads and
 * paging delegate to the repository, and paging goes through the inherited GetPageList.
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
namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class HistCurrRateBankNoteCondService : PagingService, IHistCurrRateBankNoteCondService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IHistCurrRateBankNoteCondRepository m_histCurrRateBankNoteCondRepository;


        /// <summary>
        /// Unity injects the unit-of-work factory registered under the name "ValasContextUoW".
        /// </summary>
        public HistCurrRateBankNoteCondService(IHistCurrRateBankNoteCondRepository histCurrRateBankNoteCondRepository, [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_histCurrRateBankNoteCondRepository = histCurrRateBankNoteCondRepository;
        }

        public PagerModel GetHistCurrRateBankNoteCondList(PagerDataRequest request)
        {
            return GetPageList(request, m_histCurrRateBankNoteCondRepository.GetHistCurrRateBankNoteCondList());
        }

        public IList<HistCurrRateBankNoteCond> GetHistCurrRateBankNoteCondAllList()
        {
            return m_histCurrRateBankNoteCondRepository.GetHistCurrRateBankNoteCondAllList();
        }

        public HistCurrRateBankNoteCond GetHistCurrRateBankNoteCondById(long id)
        {
            return m_histCurrRateBankNoteCondRepository.FindById(id);
        }

        public void CreateHistCurrRateBankNoteCond(HistCurrRateBankNoteCond histCurrRateBankNoteCond)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_histCurrRateBankNoteCondRepository.Create(histCurrRateBankNoteCond);
            uow.Commit();
        }

        public void UpdateHistCurrRateBankNoteCond(HistCurrRateBankNoteCond histCurrRateBankNoteCond)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_histCurrRateBankNoteCondRepository.Update(histCurrRateBankNoteCond);
            uow.Commit();
        }

        public void DeleteHistCurrRateBankNoteCond(HistCurrRateBankNoteCond histCurrRateBankNoteCond)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_histCurrRateBankNoteCondRepository.Delete(histCurrRateBankNoteCond);
            uow.Commit();
        }

        /// <summary>
        /// Opens one unit of work for the whole list, so all history rows are committed together.
        /// An empty list commits without creating any rows.
        /// </summary>
        public void CreateHistCurrRateBankNoteCond(IList<CurrRateBankNoteCond> currRateBankNoteCondList, string currCode, string baseCurrCode)
        {
            var uow = m_unitOfWorkFactory.Create();
            foreach (var currRateBankNoteCond in currRateBankNoteCondList)
            {
                var histCurrRateBankNoteCond = TransformFrom(currRateBankNoteCond, currCode, baseCurrCode);
                m_histCurrRateBankNoteCondRepository.Create(histCurrRateBankNoteCond);
            }
            uow.Commit();
        }

        /// <summary>
        /// Copies only Desc, DiscBuy and DiscSell from the condition entry. The currency pair comes
        /// from the parameters rather than from the entry.
        /// </summary>
        private HistCurrRateBankNoteCond TransformFrom(CurrRateBankNoteCond currRateBankNoteCond, string currCode, string baseCurrCode)
        {
            var histCurrRateBankNoteCond = new HistCurrRateBankNoteCond();
            // The timestamp is DateTime.Now, the server's local time, taken separately for each
            // row.
            histCurrRateBankNoteCond.HistCreatedDtm = DateTime.Now;
            histCurrRateBankNoteCond.Desc = currRateBankNoteCond.Desc;
            histCurrRateBankNoteCond.CurrCode = currCode;
            histCurrRateBankNoteCond.BaseCurrCode = baseCurrCode;
            histCurrRateBankNoteCond.DiscBuy = currRateBankNoteCond.DiscBuy;
            histCurrRateBankNoteCond.DiscSell = currRateBankNoteCond.DiscSell;
            return histCurrRateBankNoteCond;
        }
    }
}
