/*
 * Reads bank-note condition records attached to currency rates from the Valas Entity Framework
 * context. It returns them as raw entities, as a deferred anonymous projection, or joined with the
 * reference bank-note conditions into CondBankNoteList rows. Every method queries the same
 * ValasContext kept from construction. Each one except GetCurrRateBankNoteCondList runs its query
 * at once with ToList or FirstOrDefault. Lookups filter on the bank-note condition id, the
 * currency rate id, or both.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.Valas.DAL.CurrencyRate;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class CurrRateBankNoteCondRepository : Dalrilin.DAL.Repositories.BaseRepository<Dalrilin.Valas.DomainModel.CurrencyRate.CurrRateBankNoteCond>, ICurrRateBankNoteCondRepository
    {
        /// <summary>
        /// Typed view of the injected context, so the Valas DbSets can be reached by name.
        /// </summary>
        private ValasContext context;

        public CurrRateBankNoteCondRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext ) 
        {
            // The direct cast throws InvalidCastException if the container supplies an IDbContext
            // that is not a ValasContext.
            context=(ValasContext)dbContext;
        }

        /// <summary>
        /// Returns an untyped IQueryable over an anonymous projection, so nothing runs until the
        /// caller enumerates it. Reading CurrRate.CurrCode and BaseCurrCode makes the provider join
        /// the rate table in that same query.
        /// </summary>
        public IQueryable GetCurrRateBankNoteCondList()
        {
            DbSet<CurrRateBankNoteCond> cAllList = context.CurrRateBankNoteConds;
            var qCondList = from currRateBankNoteCond in cAllList
                            select new
                            {
                                currRateBankNoteCond.CurrRateBankNoteCondId,
                                currRateBankNoteCond.CurrRateId,
                                currRateBankNoteCond.CurrRate.CurrCode,
                                currRateBankNoteCond.CurrRate.BaseCurrCode,
                                currRateBankNoteCond.Desc,
                                currRateBankNoteCond.DiscBuy,
                                currRateBankNoteCond.DiscSell,
                            };

            return qCondList;
        }

        public IList<CurrRateBankNoteCond> GetCurrRateBankNoteCondAllList()
        {
            List<CurrRateBankNoteCond> cList = context.CurrRateBankNoteConds.ToList();
            return cList;
        }

        /// <summary>
        /// Filters only on CondBankNoteId and returns an empty list when no row matches.
        /// </summary>
        public IList<CurrRateBankNoteCond> GetBNCondByCodeAllList(long condBNNoteId)
        {
            List<CurrRateBankNoteCond> cList = context.CurrRateBankNoteConds.Where(currRateBankNoteCond => currRateBankNoteCond.CondBankNoteId == condBNNoteId).ToList(); ;
            return cList;
        }

        public IList<CurrRateBankNoteCond> GetBNCondByCodeRateAllList(long condBNNoteId, long currateId)
        {
            List<CurrRateBankNoteCond> cList = context.CurrRateBankNoteConds.Where(currRateBankNoteCond => currRateBankNoteCond.CondBankNoteId == condBNNoteId && currRateBankNoteCond.CurrRateId == currateId).ToList(); ;
            return cList;
        }

        public CurrRateBankNoteCond GetBNCondByBNNoteNKurs(long condBNNoteId,long currateId)
        {
            // FirstOrDefault gives null when no row has both ids. With no ordering applied, if
            // several rows match, which one comes back is not fixed.
            CurrRateBankNoteCond cList = context.CurrRateBankNoteConds.Where(currRateBankNoteCond => currRateBankNoteCond.CondBankNoteId == condBNNoteId && currRateBankNoteCond.CurrRateId == currateId).FirstOrDefault(); ;
            return cList;
        }

        public IList<CondBankNoteList> GetBNCondRateAllListActive(string basecurrcode)
        {
            DbSet<CurrRateBankNoteCond> cAllList = context.CurrRateBankNoteConds;
            DbSet<RefBankNoteCond> cAllListBank = context.RefBankNoteConds;
            // The inner join on CondBankNoteId = RefBankNoteCondId drops rate conditions that have
            // no matching reference row. Both sides must be active, and the rate's base currency
            // must equal basecurrcode. Rows follow OrderNo, null discounts become 0, and Desc
            // comes from the reference condition, not the rate condition.
            List<CondBankNoteList> cList = cAllList.Join(cAllListBank,
                                 currRateBankNoteCond => currRateBankNoteCond.CondBankNoteId,
                                 banknotecond => banknotecond.RefBankNoteCondId,
                                 (currRateBankNoteCond, banknotecond) => new { currRateBankNoteCond, banknotecond })
                                 .Where(h=>h.banknotecond.IsActive==true && h.currRateBankNoteCond.IsActive==true && h.currRateBankNoteCond.CurrRate.BaseCurrCode== basecurrcode)
                                  .OrderBy(h=>h.currRateBankNoteCond.OrderNo)
                                 .Select(h => new CondBankNoteList()
                                 {
                                     BankNoteCondId = h.banknotecond.RefBankNoteCondId,
                                     CurrRateBankNoteCondId=h.currRateBankNoteCond.CurrRateBankNoteCondId,
                                     currcode= h.currRateBankNoteCond.CurrRate.CurrCode,
                                     basecurrcode= h.currRateBankNoteCond.CurrRate.BaseCurrCode,
                                     DiscBuy= h.currRateBankNoteCond.DiscBuy ?? 0,
                                     DiscSell= h.currRateBankNoteCond.DiscSell ?? 0,
                                     Desc= h.banknotecond.Desc
                                 })
                                 .ToList();

            return cList;
        }


        public List<CurrRateBankNoteCond> GetBNCondsByBNNoteNListKurs(List<long> condBNNoteId, List<long> curratesId)
        {
            // Both lists become independent IN filters, so ids are not paired. With condition ids
            // [1, 2] and rate ids [10, 20], a row with (1, 20) matches as well as (1, 10) and (2,
            // 20). An empty list on either side yields no rows.
            List<CurrRateBankNoteCond> cList = context.CurrRateBankNoteConds.Where(x => condBNNoteId.Contains(x.CondBankNoteId) && curratesId.Contains(x.CurrRateId)).ToList();
            return cList;
        }

    }
}
