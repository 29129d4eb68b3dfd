/*
 * Looks up KuotaValas rows in the Kuota_Valas set, either by the TrxLocalHId they are tied to or
 * by currency code, and returns the first match, or null when nothing matches.
 */
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    using System.Linq;
    using Dalrilin.CommBus.ACCMT.DomainModel;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.DAL;
    using Unity;
    using Dalrilin.Valas.DAL.Interface.LocalTransaction;
    using Dalrilin.Valas.DomainModel.LocalTransaction;
    using Dalrilin.DAL.Interface.Repositories;

    public class KuotaValasRepository : BaseRepository<KuotaValas>, IKuotaValasRepository
    {
        #region InitialConstructor
        private ValasContext context;
        public KuotaValasRepository(
            [Dependency("ValasContext")]
            IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        #endregion

        public KuotaValas FindByRefId(long RefId)
        {
            var result = context.Kuota_Valas.Where(a => a.TrxLocalHId == RefId).FirstOrDefault();
            return result;

        }

        public KuotaValas FindBalance(string CurrCode)
        {
            // When several rows share a currency, no ordering is applied, so this query does not
            // fix which of them comes back.
            var result = context.Kuota_Valas.Where(a => a.CurrCode == CurrCode).FirstOrDefault();
            return result;

        }

        #region End
    }
    #endregion
}
