/*
 * Gives TrxPerkiraanCash entities a repository over the Valas database context, with its query and
 * save operations coming from BaseRepository.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class CashPerkiraanRepository : BaseRepository<TrxPerkiraanCash>, ICashPerkiraanDRepository
    {
        private ValasContext context;
        public CashPerkiraanRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException unless the injected context is a ValasContext,
            // so the container must register that type.
            context = (ValasContext)dbContext;
        }
    }
}
