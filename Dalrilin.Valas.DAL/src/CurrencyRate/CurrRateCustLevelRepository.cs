namespace Dalrilin.Valas.DAL.CurrencyRate
{
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilin.DAL;
    using Dalrilin.DAL.Interface.Repositories;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.Valas.DAL.Interface.CurrencyRate;
    using Dalrilin.Valas.DomainModel.CurrencyRate;
    using Unity;

	/// <summary>
	/// Repository for customer-level buy and sell discounts per currency pair, reading through the
	/// same context the base repository was given.
	/// </summary>
	public class CurrRateCustLevelRepository : BaseRepository<CurrRateCustLevel>, ICurrRateCustLevelRepository, IRepository<CurrRateCustLevel>
    {
        private ValasContext context;

        public CurrRateCustLevelRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast requires the injected context to be a ValasContext; any other IDbContext
            // fails here with an invalid cast.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get Currency Rate Customer Level List.
        /// </summary>
        /// <returns>List Cust Level</returns>
        public IQueryable GetCurrRateCustLevelList()
        {
            // Projects to an anonymous type, so callers get a non-generic IQueryable that runs
            // against the database only when enumerated.
            var filtered = context.CurrRateCustLevels.Select(currRateCustLevel =>
                new
                {
                    currRateCustLevel.CurrRateCustLevelId,
                    currRateCustLevel.RefCurrCodeId,
                    currRateCustLevel.RefBaseCurrCodeId,
                    currRateCustLevel.DiscBuy,
                    currRateCustLevel.DiscSell
                });

            return filtered;
        }

        /// <summary>
        /// Get Currency Rate Customer Level List.
        /// </summary>
        /// <returns>List Cust LEvel</returns>
        public IList<CurrRateCustLevel> GetCurrRateCustLevelAllList()
        {
            var result = context.CurrRateCustLevels.ToList();
            return result;
        }

        /// <summary>
        /// Get Currency Rate Customer Level List By Kode Curr.
        /// </summary>
        /// <param name="currid">Id Kode Curr</param>
        /// <param name="cslvlid">Id Cust Level</param>
        /// <returns>List Cust LEvel</returns>
        public IList<CurrRateCustLevel> GetCurrRateCustLevelAllListByBaseCurrNCSLvlId(long currid,  long cslvlid)
        {
            // Returns every row for the base currency and customer level; an empty list, not null,
            // when none match.
            IList<CurrRateCustLevel> result = context.CurrRateCustLevels.Where(Currratelvl => Currratelvl.RefBaseCurrCodeId.Equals(currid) & Currratelvl.RefCustLevelId.Equals(cslvlid)).ToList();
            return result;
        }

        /// <summary>
        /// Get Currency Rate Customer Level By List Of Currency
        /// </summary>
        /// <param name="currid">Id Kode Curr</param>
        /// <param name="cslvlid">Id Cust Level</param>
        /// <returns>List Cust LEvel</returns>
        public List<CurrRateCustLevel> GetLvlCustRateByListCurr(List<long> currid, long BaseCurrId, long cslvlid)
        {
            // The id list becomes an IN clause; an empty list yields no rows, and a null list
            // fails when the query runs.
            var result = context.CurrRateCustLevels.Where(Currratelvl => Currratelvl.RefBaseCurrCodeId.Equals(BaseCurrId) & Currratelvl.RefCustLevelId.Equals(cslvlid) & currid.Contains(Currratelvl.RefCurrCodeId)).ToList();
            return result;
        }
    }
}
