/*
 * Exposes customer view log records from the KYC context either as an unexecuted query or as a
 * fully loaded list; all other access comes from the generic base repository.
 */
using Unity;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL
{
    public class CustViewLogRepository : BaseRepository<CustViewLog>, ICustViewLogRepository
    {
        #region members
        KYCContext context;
        #endregion members
        #region constructors
        public CustViewLogRepository([Dependency("KYCContext")] IDbContext dbContext)
    : base(dbContext)
        {
            this.context = (KYCContext)dbContext;
        }
        #endregion constructors
        /// <summary>
        /// Get Customer View Log List
        /// </summary>
        /// <returns></returns>
        public IQueryable GetCustViewLogList()
        {
            // Nothing runs here: the caller gets a deferred query that reaches the database only
            // when enumerated, typed as non-generic IQueryable.
            var custviewlog = from custviewlogs in context.CustViewLogs
                              select custviewlogs;
            return custviewlog;
        }
        /// <summary>
        /// Get All Customer View Log List
        /// </summary>
        /// <returns></returns>
        public IList<CustViewLog> GetCustViewLogAllList()
        {
            var list = new List<CustViewLog>();
            // A null set falls back to an empty list, so callers never receive null; otherwise
            // ToList loads every row into memory.
            list = context.CustViewLogs != null
                      ? context.CustViewLogs.ToList()
                      : new List<CustViewLog>();
            return list;
        }
    }
}
