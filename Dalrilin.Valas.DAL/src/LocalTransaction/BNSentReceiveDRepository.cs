/*
 * Gives access to TrxBN_SentReceiveD rows through the inherited BaseRepository members; it adds no
 * queries and only keeps the injected context cast to ValasContext.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNSentReceiveDRepository : BaseRepository<TrxBN_SentReceiveD>, IBNSentReceiveDRepository
    {
        private ValasContext context;

        public BNSentReceiveDRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is not a ValasContext.
            this.context = (ValasContext)dbContext;
        }
    }
}
