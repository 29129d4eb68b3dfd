/*
 * Extends the TrxPettyCashD repository with adding and removing rows in the TrxPettyCashesDNon set
 * of the same ValasContext.
 */
using System.Data.Entity;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;



namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// PettyCashD Repository Class
    /// </summary>
    public class PettyCashDRepository : BaseRepository<TrxPettyCashD>, IPettyCashDRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="PettyCashDRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public PettyCashDRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        public void CreatePcBalance(TrxPettyCashDNon Data)
        {
            // Add only marks the entity as added. Nothing reaches the database until the shared
            // context is saved.
            context.TrxPettyCashesDNon.Add(Data);
        }

        public void DeletePcBalance(TrxPettyCashDNon Data)
        {
            // Remove marks the entity for deletion at the next save. Entity Framework throws if
            // this context does not track the entity.
            context.TrxPettyCashesDNon.Remove(Data);
        }
    }
}
