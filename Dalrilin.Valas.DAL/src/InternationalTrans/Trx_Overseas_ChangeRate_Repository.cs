/*
 * Repository for Trx_Overseas_ChangeRate rows. It adds nothing to the base repository except
 * keeping the injected context as a ValasContext.
 */
using Unity;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_Overseas_ChangeRate_Repository : BaseRepository<Trx_Overseas_ChangeRate>, ITrx_ChangeRate_Repository
    {
        private ValasContext context;
        public Trx_Overseas_ChangeRate_Repository([Dependency("ValasContext")] Dalrilin.DAL.IDbContext dbContext) : base(dbContext)
        {
            // This cast throws if the injected context is another type.
            this.context = (DBContext.ValasContext)dbContext;
        }
    }
}
