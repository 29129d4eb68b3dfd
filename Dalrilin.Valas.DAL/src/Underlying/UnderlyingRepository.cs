/*
 * Provides the base repository operations for Underlyings headers and adds no queries of its own.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.DAL.Underlying
{
    public class UnderlyingRepository : BaseRepository<Underlyings>, IUnderlyingRepository
    {
        private ValasContext context;

        public UnderlyingRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            // Throws InvalidCastException if the named ValasContext registration resolves to
            // another context type.
            this.context = (ValasContext)dbContext;
        }
    }
}
