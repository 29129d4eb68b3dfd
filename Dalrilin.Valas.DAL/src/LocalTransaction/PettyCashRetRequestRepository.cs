using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;


namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// PC Retur Request Repository Class
    /// </summary>
    public class PettyCashRetRequestRepository : BaseRepository<TrxPettyCashDRetRequest>, IPettyCashRetRequestRepository
    {
        private ValasContext context;
        /// <summary>
        /// Initializes a new instance of the <see cref="PettyCashRetRequestRepository"/> class.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        public PettyCashRetRequestRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            // The cast throws InvalidCastException unless the registered "ValasContext" is a
            // ValasContext.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Get PettyCash Retur Request List
        /// </summary>
        /// <returns></returns>
        public IList<TrxPettyCashDRetRequest> getPettyCashRetRequestList()
        {
            // Loads every request row into memory with no filter.
            List<TrxPettyCashDRetRequest> lpcret = context.TrxPettyCashesDRetRequest.Select(a => a).ToList();

            return lpcret;
        }

        /// <summary>
        /// Get PettyCash Retur Request List By Date
        /// </summary>
        /// <returns></returns>
        public IList<TrxPettyCashDRetRequest> getPettyCashRetRequestListByDate(DateTime dtFrom, DateTime dtTo)
        {
            // Both bounds are inclusive. A dtTo at midnight excludes later rows that same day.
            List<TrxPettyCashDRetRequest> lpcret = context.TrxPettyCashesDRetRequest.Where(a => a.TRX_DATE >= dtFrom && a.TRX_DATE <= dtTo).ToList();

            return lpcret;
        }
    }
}
