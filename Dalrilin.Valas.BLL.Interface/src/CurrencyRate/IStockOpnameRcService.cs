/*
 * Declares the service for StockOpnameRc rows: all rows, rows for an office and date, one row for
 * an office, date and currency code, and create and update.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface IStockOpnameRcService
    {
        IList<StockOpnameRc> GetStockOpnameAllList();

        void CreateStockOpname(StockOpnameRc stockOpname);

        IList<StockOpnameRc> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt);

        /// <summary>
        /// Adds the currency code to narrow the office-and-date lookup to a single row.
        /// </summary>
        StockOpnameRc GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, string currcode);

        void UpdateStockOpname(StockOpnameRc task_data);
    }
}
