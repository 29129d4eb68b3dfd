/*
 * Declares data access for StockOpnameRc records: a full list, a list for one office code and
 * date, and a single record looked up by office code, date and one more string.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface IStockOpnameRcRepository : IRepository<StockOpnameRc>
    {
        IList<StockOpnameRc> GetStockOpnameAllList();
        IList<StockOpnameRc> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt);
        StockOpnameRc GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, string officecode);
    }
}
