/*
 * Contract for storing StockOpname records and reading them back, either all at once or narrowed
 * by office code and date.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface IStockOpnameService
    {
        IList<StockOpname> GetStockOpnameAllList();

        void CreateStockOpname(StockOpname stockOpname);

        IList<StockOpname> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt);

        /// <summary>
        /// Adds a currency code to the office and date keys and returns a single StockOpname
        /// instead of a list.
        /// </summary>
        StockOpname GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, string currcode);

        void UpdateStockOpname(StockOpname task_data);
    }
}
