/*
 * Stores stock count records of type StockOpname and reads them back by office, date and currency
 * code through the repository. Every new record is created with its adjusted flag cleared. Create
 * and update each open a unit of work, make one repository call and commit.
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
    public class StockOpnameService : PagingService, IStockOpnameService
    {
        /// <summary>
        /// Unity resolves this factory under the name "ValasContextUoW". Each write creates its own
        /// unit of work from it.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IStockOpnameRepository m_stockOpnameRepository;

        public StockOpnameService(
            IStockOpnameRepository stockOpnameRepository,
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_stockOpnameRepository = stockOpnameRepository;
        }

        public IList<StockOpname> GetStockOpnameAllList()
        {
            var RateList = m_stockOpnameRepository.GetStockOpnameAllList();
            return RateList;
        }

        public void CreateStockOpname(StockOpname stockOpname)
        {
            // IS_ADJUSTED is always overwritten with false before saving, so a caller cannot
            // create a record that is already adjusted.
            stockOpname.IS_ADJUSTED = false;

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_stockOpnameRepository.Create(stockOpname);
            unitOfWork.Commit();
        }

        public IList<StockOpname> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt)
        {
            // The office and date filtering happens entirely in the repository. This method
            // returns its list unchanged.
            var RateList = m_stockOpnameRepository.GetStockOpnameAllList_ByOfficeAndDate(OfficeCode, dt);
            return RateList;
        }

        public StockOpname GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, string currcode)
        {
            var RateList = m_stockOpnameRepository.GetStockOpname_ByOfficeAndDateAndCurrCode(OfficeCode, dt, currcode);
            return RateList;
        }

        public void UpdateStockOpname(StockOpname task_data)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            // Update writes the record as passed and does not touch IS_ADJUSTED, so the flag can
            // only become true through an update.
            m_stockOpnameRepository.Update(task_data);
            unitOfWork.Commit();
        }
    }
}
