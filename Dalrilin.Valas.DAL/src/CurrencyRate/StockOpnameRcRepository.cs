/*
 * Reads StockOpnameRc rows through the injected ValasContext, either all of them or those for an
 * office code and initial date, optionally narrowed to one currency code.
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

    public class StockOpnameRcRepository : BaseRepository<StockOpnameRc>, IStockOpnameRcRepository, IRepository<StockOpnameRc>
    {
        private ValasContext context;

        public StockOpnameRcRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The explicit cast throws InvalidCastException unless the context passed in is a
            // ValasContext.
            context = (ValasContext)dbContext;
        }

        public IList<StockOpnameRc> GetStockOpnameAllList()
        {
            var result = context.StockOpnameRc.ToList();
            return result;
        }

        public IList<StockOpnameRc> GetStockOpnameAllList_ByOfficeAndDate(string OfficeCode, DateTime dt)
        {
            var result = context.StockOpnameRc
                .Where(x => x.OFFICE_CODE == OfficeCode
                && x.INIT_DATE == dt).ToList();
            return result;
        }

        public StockOpnameRc GetStockOpname_ByOfficeAndDateAndCurrCode(string OfficeCode, DateTime dt, String currcode)
        {
            var result = context.StockOpnameRc
                .Where(x => x.OFFICE_CODE == OfficeCode 
                && x.INIT_DATE == dt
                && x.CURR_CODE == currcode).FirstOrDefault();
            return result;
        }
    }
}
