/*
 * Gives access to TrxBN_OfficeStatus rows through the inherited BaseRepository members; it adds no
 * queries of its own and only keeps the injected context cast to ValasContext.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNOfcTransStatusRepository : BaseRepository<TrxBN_OfficeStatus>, IBNOfcTransStatusRepository
    {
        private ValasContext context;

        public BNOfcTransStatusRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if Unity resolves "ValasContext" to a different
            // IDbContext type.
            this.context = (ValasContext)dbContext;
        }
    }
}
