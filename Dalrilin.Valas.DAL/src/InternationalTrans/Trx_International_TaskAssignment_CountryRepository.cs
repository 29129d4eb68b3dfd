/*
 * Repository for task assignment countries that adds no queries of its own beyond the base class,
 * taking the context Unity registers under the name ValasContext.
 */
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Unity;
using System.Data.Entity;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_International_TaskAssignment_CountryRepository : BaseRepository<Trx_International_TaskAssignment_Countries>, ITrx_International_TaskAssignment_CountriesRepository
    {
        private ValasContext context;

        public Trx_International_TaskAssignment_CountryRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is not a ValasContext.
            context = (ValasContext)dbContext;
        }
    }
}
