/*
 * Queries the StockOpnames set with the same three lookups as the Rc repository: every row, the
 * rows for an office on a date, or the single row for an office, date and currency.
 */
namespace Dalrilin.Valas.DAL.CurrencyRate
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilin.DAL;
    using Dalrilin.DAL.Interface.Repositories;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.Valas.DAL.Interface.CurrencyRate;
    using Dalrilin.Valas.DomainModel.CurrencyRate;
    using Unity;

    public class StockOpnameRepository : BaseRepository<StockOpname>, IStockOpnameRepository, IRepository<StockOpname>
    {
        private ValasContext context;

        public StockOpnameRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is not a ValasContext.
            context = (ValasContext)dbContext;
        }

        public IList<StockOpname> GetStockOpnameAllList()
        {
            // Loads the whole table into memory.
            var result = context.StockOpnames.ToList();
            return result;
        }

        public IList<StockOpname> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt)
        {
            var result = context.StockOpnames
                .Where(x => x.OFFICE_CODE == OfficeCode 
                && x.INIT_DATE == dt).ToList();
            return result;
        }

        public StockOpname GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, String currcode)
        {
            var result = context.StockOpnames
                .Where(x => x.OFFICE_CODE == OfficeCode 
                && x.INIT_DATE == dt
                && x.CURR_CODE == currcode).FirstOrDefault();
            return result;
        }
    }
}
