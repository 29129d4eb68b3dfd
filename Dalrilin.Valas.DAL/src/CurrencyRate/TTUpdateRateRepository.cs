/*
 * Checks for and deletes TTUpdateRate rows of a currency code whose LastUpdDtm equals today, by
 * the local clock.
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

    public class TTUpdateRateRepository : BaseRepository<TTUpdateRate>, ITTUpdateRateRepository, IRepository<TTUpdateRate>
    {
        private ValasContext context;

        public TTUpdateRateRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        public IList<TTUpdateRate> GetCurrCodeExistToday(String currcode)
        {
            var result = context.TTUpdateRates
                .Where(x => x.CurrCode == currcode && x.LastUpdDtm == DateTime.Today)
                .ToList();
            return result;
        }


        public void RemoveCurrCodeExistToday(TTUpdateRate ttUpdateRate)
        {
            // Uses its own short-lived ValasContext, so the delete is saved apart from the
            // injected context.
            using (var ct = new ValasContext())
            {
                // Only the argument's CurrCode is used; the row is looked up again so this context
                // tracks what it removes.
                TTUpdateRate ttUpdateRateContext = ct.TTUpdateRates.Where(y => y.CurrCode == ttUpdateRate.CurrCode && y.LastUpdDtm == DateTime.Today).FirstOrDefault();
                ct.TTUpdateRates.Remove(ttUpdateRateContext);
                ct.SaveChanges();
            }
        }
    }
}
