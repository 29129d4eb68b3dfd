/*
 * Stores stock count records in the StockOpnameRc set and reads them back by office, date and
 * currency code through the repository. Creating a record always starts it as not adjusted. Both
 * create and update wrap their single repository call in a unit of work that is committed
 * immediately.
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
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class StockOpnameRcService : PagingService, IStockOpnameRcService
    {
        /// <summary>
        /// Unity resolves this factory under the name "ValasContextUoW". Create and update each
        /// take one unit of work from it.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IStockOpnameRcRepository m_stockOpnameRepository;

        public StockOpnameRcService(
            IStockOpnameRcRepository stockOpnameRepository,
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_stockOpnameRepository = stockOpnameRepository;
        }

        public IList<StockOpnameRc> GetStockOpnameAllList()
        {
            var RateList = m_stockOpnameRepository.GetStockOpnameAllList();
            return RateList;
        }

        public void CreateStockOpname(StockOpnameRc stockOpname)
        {
            // IS_ADJUSTED is forced to false whatever the caller set, so every new count starts
            // unadjusted. Update does not reset the flag.
            stockOpname.IS_ADJUSTED = false;

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_stockOpnameRepository.Create(stockOpname);
            unitOfWork.Commit();
        }

        public IList<StockOpnameRc> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt)
        {
            var RateList = m_stockOpnameRepository.GetStockOpnameAllList_ByOfficeAndDate(OfficeCode, dt);
            return RateList;
        }

        public StockOpnameRc GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, string currcode)
        {
            // Returns the single record the repository finds for this office, date and currency
            // code.
            var RateList = m_stockOpnameRepository.GetStockOpname_ByOfficeAndDateAndCurrCode(OfficeCode, dt, currcode);
            return RateList;
        }

        public void UpdateStockOpname(StockOpnameRc task_data)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            // Saves the passed record as given, including whatever IS_ADJUSTED value it carries.
            m_stockOpnameRepository.Update(task_data);
            unitOfWork.Commit();
        }
    }
}
