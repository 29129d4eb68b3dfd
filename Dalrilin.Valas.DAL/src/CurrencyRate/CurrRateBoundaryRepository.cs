/*
 * Reads currency rate boundary records, holding minimum and maximum buy and sell values per
 * currency rate, from the ValasContext taken at construction. One method returns a deferred
 * anonymous projection that pulls currency codes through the CurrRate navigation. The others load
 * entity lists at once, either every row or only those for one customer level code.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Dalrilin.Valas.DAL.DBContext;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class CurrRateBoundaryRepository : Dalrilin.DAL.Repositories.BaseRepository<Dalrilin.Valas.DomainModel.CurrencyRate.CurrRateBoundary>, ICurrRateBoundaryRepository
    {
        private ValasContext context;
        public CurrRateBoundaryRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext) 
        {
            // The direct cast throws InvalidCastException when the supplied IDbContext is not a
            // ValasContext.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Nothing is queried until the caller enumerates the result, and the CurrRate fields are
        /// joined in that query.
        /// </summary>
        public IQueryable GetCurrRateBoundaryList()
        {
            DbSet<CurrRateBoundary> cAllList = context.CurrRateBoundaries;
            var qCondList = from currRateBoundary in cAllList
                            select new
                            {
                                currRateBoundary.CurrRateBoundaryId,
                                currRateBoundary.CurrRateId,
                                currRateBoundary.CurrRate.CurrCode,
                                currRateBoundary.CurrRate.BaseCurrCode,
                                currRateBoundary.MinBuy,
                                currRateBoundary.MaxBuy,
                                currRateBoundary.MinSell,
                                currRateBoundary.MaxSell,
                            };

            return qCondList;
        }

        public IList<CurrRateBoundary> GetCurrRateBoundaryAllList()
        {
            List<CurrRateBoundary> cList = context.CurrRateBoundaries.ToList();
            return cList;
        }

        public IList<CurrRateBoundary> GetListByCustLvlCode(string custlvlcode)
        {
            // Matches CustLevelCode by equality; an unknown code gives an empty list.
            List<CurrRateBoundary> cList = context.CurrRateBoundaries.Where(x => x.CustLevelCode == custlvlcode).ToList();
            return cList;
        }

    }
}
