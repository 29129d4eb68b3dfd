/*
 * Gives access to TrxBN_SentReceiveStatus rows through the inherited BaseRepository members; it
 * adds no queries and only keeps the injected context cast to ValasContext.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNSentReceiveStatusRepository : BaseRepository<TrxBN_SentReceiveStatus>, IBNSentReceiveStatusRepository
    {
        private ValasContext context;

        public BNSentReceiveStatusRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if Unity resolves "ValasContext" to something
            // other than a ValasContext.
            this.context = (ValasContext)dbContext;
        }
    }
}
