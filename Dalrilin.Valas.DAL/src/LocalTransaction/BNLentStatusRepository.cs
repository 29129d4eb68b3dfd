/*
 * Repository for TrxBN_LentStatus rows that adds no queries of its own beyond BaseRepository. It
 * keeps the injected context cast to ValasContext, and the cast throws if that context is another
 * type.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNLentStatusRepository : BaseRepository<TrxBN_LentStatus>, IBNLentStatusRepository
    {
        private ValasContext context;
        public BNLentStatusRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)(dbContext);
        }
    }
}
