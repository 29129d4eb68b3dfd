/*
 * Reads history rows of bank note rate conditions through the Valas context captured at
 * construction. One method returns a deferred projection of the key columns, and the other loads
 * every row into memory.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class HistCurrRateBankNoteCondRepository : BaseRepository<HistCurrRateBankNoteCond>, IHistCurrRateBankNoteCondRepository
    {
        #region Properties
        private ValasContext context;
        #endregion

        #region CTOR
        /// <summary>
        /// Unity supplies the context registered as ValasContext; the cast throws
        /// InvalidCastException for any other IDbContext type.
        /// </summary>
        public HistCurrRateBankNoteCondRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        #endregion

        #region Methods

        public IQueryable GetHistCurrRateBankNoteCondList()
        {
            // Keeps id, history timestamp, both currency codes and the buy and sell discounts; the
            // query runs only when the caller enumerates it.
            var items = context.HistCurrRateBankNoteConds.Select(histcurrRateBankNoteCond => new
            {
                HistCurrRateBankNoteCondId = histcurrRateBankNoteCond.HistCurrRateBankNoteCondId,
                HistCreatedDtm = histcurrRateBankNoteCond.HistCreatedDtm,
                CurrCode = histcurrRateBankNoteCond.CurrCode,
                BaseCurrCode = histcurrRateBankNoteCond.BaseCurrCode,
                DiscBuy = histcurrRateBankNoteCond.DiscBuy,
                DiscSell = histcurrRateBankNoteCond.DiscSell
            });

            return items;
        }

        public IList<HistCurrRateBankNoteCond> GetHistCurrRateBankNoteCondAllList()
        {
            var items = context.HistCurrRateBankNoteConds.ToList();
            return items;
        }

        #endregion
    }
}
