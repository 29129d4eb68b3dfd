/*
 * Reads customer level reference data from the KYC context in three shapes: a projected query, a
 * single level found by its code, and the full entity list. All three read the same RefCustLevel
 * set that the migration seed fills with SLV, GLD and PLT.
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
    /// <summary>
    /// Repository specific to Customer Level data.
    /// </summary>
    public class RefCustLevelRepository : BaseRepository<RefCustLevel>, IRefCustLevelRepository
    {
        #region members
        KYCContext context;
        #endregion members

        #region constructors
        public RefCustLevelRepository([Dependency("KYCContext")] IDbContext dbContext)
    : base(dbContext)
        {
            this.context = (KYCContext)dbContext;
        }
        #endregion constructors

        /// <summary>
        /// Get customer level list
        /// </summary>
        /// <returns>Customer level list</returns>
        public IQueryable GetRefCustLevelList()
        {
            // The projection keeps only the id, code and name, so the query yields an anonymous
            // type that callers cannot treat as RefCustLevel entities.
            var refCustLevel = from refCustLevels in context.RefCustLevel
                               select new
                               {
                                   RefCustLevelId = refCustLevels.RefCustLevelId,
                                   CustLevelCode = refCustLevels.CustLevelCode,
                                   CustLevelName = refCustLevels.CustLevelName
                               };

            return refCustLevel;
        }

        /// <summary>
        /// Get customer level by code
        /// </summary>
        /// <param name="custLevelCode">Customer Level Code</param>
        /// <returns>Customer level</returns>
        public RefCustLevel GetRefCustLevelByCode(string custLevelCode)
        {
            // Returns null for an unknown code; with the seeded data, for example, "GLD" yields
            // the GOLD row.
            var refCustLevel = context.RefCustLevel.Where(w => w.CustLevelCode == custLevelCode).FirstOrDefault();
            return refCustLevel;
        }
        public IList<RefCustLevel> GetRefCustLevelAllList()
        {
            var custs = context.RefCustLevel.ToList();
            return custs;
        }
    }
}
