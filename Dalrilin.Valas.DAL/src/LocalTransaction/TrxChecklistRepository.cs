/*
 * Finds one transaction checklist for a local transaction header, either by header id alone or by
 * header id plus a source value. Both lookups query the typed ValasContext, which is the same
 * instance handed to the base repository.
 */
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class TrxChecklistRepository : BaseRepository<TransactionChecklist>, ITrxChecklistsRepository
    {
        private ValasContext context;
        public TrxChecklistRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get data by TrxHid
        /// </summary>
        /// <param name="id">TrxHid</param>
        /// <returns></returns>
        public TransactionChecklist GetTransactionChecklistByTrxHid(long id)
        {
            // Returns null when no checklist refers to the header. If several do, whatever their
            // SOURCE, no order is applied, so the database decides which one comes back.
            return context.TransactionChecklists.Where(x => x.RefTrxLocalHId == id).FirstOrDefault();
        }

        /// <summary>
        /// Get data by TrxHid and Source
        /// </summary>
        /// <param name="id">TrxHid</param>
        /// <param name="source">source</param>
        /// <returns></returns>
        public TransactionChecklist GetTransactionChecklistByTrxHidSource(long id, string source)
        {
            // Narrows the same lookup to one SOURCE. The comparison runs in SQL, so letter case
            // follows the database collation.
            return context.TransactionChecklists.Where(x => x.RefTrxLocalHId == id && x.SOURCE == source).FirstOrDefault();
        }
    }
}
