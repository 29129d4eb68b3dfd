/*
 * Repository for bank reference rows. Unity injects the context registered under the name
 * CommBusContext, and the constructor casts it to reach RefBanks. GetRefBankList returns an
 * unexecuted query over an anonymous projection, while GetRefBankAllList loads every row, active
 * or not.
 */
using System.Linq;
using Unity;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.CommBus.DAL
{
    public class RefBankRepository : BaseRepository<RefBank>, IRefBankRepository
    {
        private CommBusContext context;

        public RefBankRepository([Dependency("CommBusContext")] IDbContext dbContext)
            :base(dbContext)
        {
            // Throws InvalidCastException if the injected IDbContext is not a CommBusContext.
            this.context = (CommBusContext)dbContext;
        }
    
        public System.Linq.IQueryable GetRefBankList()
        {
            var items = context.RefBanks
                .Select( refBank => new { refBank.RefBankId, refBank.BankCode, refBank.BankName, refBank.IsActive });                       
            return items;

        }

        public System.Collections.Generic.IList<RefBank> GetRefBankAllList()
        {            
            var items = context.RefBanks.ToList();
            return items;
        }
    }
}
