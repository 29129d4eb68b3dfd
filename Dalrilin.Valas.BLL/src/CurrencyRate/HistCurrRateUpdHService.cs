/*
 * Reads and writes history headers for currency rates, where each header holds a list of
 * HistCurrRate rows copied from CurrRate values. Read methods pass straight through to the
 * injected repository, and the paged list goes through the inherited GetPageList. Each write
 * creates a unit of work from the factory, calls the repository, then commits that unit of work.
 * Both CreateHistCurrRate overloads build a new header, fill it through TransformFrom, and save
 * the header and its rows with a single repository Create.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class HistCurrRateUpdHService : PagingService, IHistCurrRateUpdHService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IHistCurrRateUpdHRepository m_histCurrRateUpdHRepository;

        /// <summary>
        /// Unity supplies the unit-of-work factory registered under the name ValasContextUoW, so
        /// every write in this class uses that context's unit of work.
        /// </summary>
        public HistCurrRateUpdHService(IHistCurrRateUpdHRepository histCurrRateUpdHRepository,
            [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_histCurrRateUpdHRepository = histCurrRateUpdHRepository;
        }

        /// <summary>
        /// The repository's list query is handed to the inherited GetPageList, which applies the
        /// paging request to it.
        /// </summary>
        public PagerModel GetHistCurrRateUpdHList(PagerDataRequest request)
        {
            var result = GetPageList(request, m_histCurrRateUpdHRepository.GetHistCurrRateUpdHList());
            return result;
        }

        public IList<HistCurrRateUpdH> GetHistCurrRateUpdHAllList()
        {
            var result = m_histCurrRateUpdHRepository.GetHistCurrRateUpdHAllList();
            return result;
        }

        public HistCurrRateUpdH GetLastHistCurrRateUpdHAllListByDate(DateTime dt)
        {
            var result = m_histCurrRateUpdHRepository.GetLastHistCurrRateUpdHAllListByDate(dt);
            return result;
        }

        public HistCurrRateUpdH GetLastHistCurrRateUpd()
        {
            var result = m_histCurrRateUpdHRepository.GetLastHistCurrRate();
            return result;
        }

        public HistCurrRateUpdH GetHistCurrRateUpdHById(long id)
        {
            var result = m_histCurrRateUpdHRepository.FindById(id);
            return result;
        }

        public void CreateHistCurrRateUpdH(HistCurrRateUpdH histCurrRateUpdH)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_histCurrRateUpdHRepository.Create(histCurrRateUpdH);
            unitOfWork.Commit();
        }

        public void UpdateHistCurrRateUpdH(HistCurrRateUpdH histCurrRateUpdH)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_histCurrRateUpdHRepository.Update(histCurrRateUpdH);
            unitOfWork.Commit();
        }

        public void DeleteHistCurrRateUpdH(HistCurrRateUpdH histCurrRateUpdH)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_histCurrRateUpdHRepository.Delete(histCurrRateUpdH);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Saves a whole batch of rates under one header stamped with the current local time. An
        /// empty list still saves a header with no rows, and a null list throws
        /// NullReferenceException in the loop before anything is saved.
        /// </summary>
        public void CreateHistCurrRate(IList<CurrRate> currRateList)
        {
            var hours = new HistCurrRateUpdH();
            hours.HistCreatedDtm = DateTime.Now;
            hours.HistCurrRates = new List<HistCurrRate>();
            foreach (var items in currRateList)
            {
                var trans = TransformFrom(items);
                hours.HistCurrRates.Add(trans);
            }

            // The unit of work is created only after the header is fully built, so an exception
            // thrown while copying rates happens before the factory is called.
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_histCurrRateUpdHRepository.Create(hours);
            unitOfWork.Commit();
        }

        public void CreateHistCurrRate(CurrRate currRate)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            var hours = new HistCurrRateUpdH();
            // Unlike the batch overload, the header takes the rate's own LastUpdDtm instead of
            // DateTime.Now, so a single saved rate is dated by its last update.
            hours.HistCreatedDtm = currRate.LastUpdDtm;
            var trans = TransformFrom(currRate);
            hours.HistCurrRates = new List<HistCurrRate>();
            hours.HistCurrRates.Add(trans);
            m_histCurrRateUpdHRepository.Create(hours);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Copies eight rate fields into a new HistCurrRate by assignment, so later reassigning
        /// properties on the source CurrRate does not change the history row.
        /// </summary>
        HistCurrRate TransformFrom(CurrRate currRate)
        {
            var hist = new HistCurrRate();
            hist.LastUpdDtm = currRate.LastUpdDtm;
            hist.CurrCode = currRate.CurrCode;
            hist.BaseCurrCode = currRate.BaseCurrCode;
            hist.BankNoteBuy = currRate.BankNoteBuy;
            hist.BankNoteSell = currRate.BankNoteSell;
            hist.TtBuy = currRate.TtBuy;
            hist.TtSell = currRate.TtSell;
            hist.IsActive = currRate.IsActive;
            return hist;
        }

    }
}
