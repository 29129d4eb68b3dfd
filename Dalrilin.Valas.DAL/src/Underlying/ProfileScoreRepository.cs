/*
 * Gives generic repository access to ScoringProfile rows through the base class and adds no
 * queries of its own.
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
    public class ProfileScoreRepository : BaseRepository<ScoringProfile>, IProfileScoreRepository
    {
        private ValasContext context;

        public ProfileScoreRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            // Throws InvalidCastException when the injected context is not a ValasContext.
            this.context = (ValasContext)dbContext;
        }
    }
}
