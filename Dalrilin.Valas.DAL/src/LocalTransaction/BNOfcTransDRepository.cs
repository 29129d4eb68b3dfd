/*
 * Repository for TrxBN_OfficeD rows that relies entirely on BaseRepository. The constructor casts
 * the injected "ValasContext" dependency to ValasContext, which fails for any other IDbContext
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
    public class BNOfcTransDRepository : BaseRepository<TrxBN_OfficeD>, IBNOfcTransDRepository
    {
        private ValasContext context;
        public BNOfcTransDRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)(dbContext);
        }

    }
}
