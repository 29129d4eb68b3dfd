/*
 * Reads history rows of customer level rate conditions through the Valas context captured at
 * construction. One method returns a deferred projection of the key columns, and the other loads
 * every row into memory.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.Valas.DAL;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.DBContext;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class HistCurrRateCustLevelRepository : BaseRepository<HistCurrRateCustLevel>, IHistCurrRateCustLevelRepository
    {
        #region Properties
        private ValasContext context;
        #endregion

        #region CTOR
        /// <summary>
        /// Unity supplies the context registered as ValasContext; the cast throws
        /// InvalidCastException for any other IDbContext type.
        /// </summary>
        public HistCurrRateCustLevelRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        #endregion

        #region Methods

        public IQueryable GetHistCurrRateCustLevelList()
        {
            // Same columns as the bank note history projection plus the customer level code;
            // nothing is queried until the result is enumerated.
            var items = context.HistCurrRateCustLevels.Select(histcurrRateCustLevel => new
            {
                HistCurrRateCustLevelId = histcurrRateCustLevel.HistCurrRateCustLevelId,
                HistCreatedDtm = histcurrRateCustLevel.HistCreatedDtm,
                CurrCode = histcurrRateCustLevel.CurrCode,
                BaseCurrCode = histcurrRateCustLevel.BaseCurrCode,
                CustLevelCode = histcurrRateCustLevel.CustLevelCode,
                DiscBuy = histcurrRateCustLevel.DiscBuy,
                DiscSell = histcurrRateCustLevel.DiscSell
            });

            return items;
        }

        public IList<HistCurrRateCustLevel> GetHistCurrRateCustLevelAllList()
        {
            var items = context.HistCurrRateCustLevels.ToList();
            return items;
        }

        #endregion
    }
}
