/*
 * Gives Trx_Local_TaskAssignment_City entities the BaseRepository operations with no queries of
 * its own; the constructor only keeps the injected context as a ValasContext.
 */
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Unity;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class Trx_Local_TaskAssignment_CityRepository : BaseRepository<Trx_Local_TaskAssignment_City>, ITrx_Local_TaskAssignment_CityRepository
    {
        private ValasContext context;

        public Trx_Local_TaskAssignment_CityRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if Unity's "ValasContext" registration supplies
            // another IDbContext type.
            context = ((ValasContext)dbContext);
        }
    }
    
}
