/*
 * Provides a CustLog repository over the context registered under the name KYCContext; every read
 * and write comes from the generic base repository.
 */
using Unity;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.CommBus.KYC.DAL
{
    public class CustLogRepository : BaseRepository<CustLog>, ICustLogRepository
    {
        #region members
        KYCContext context;
        #endregion members
        #region constructors
        public CustLogRepository([Dependency("KYCContext")] IDbContext dbContext)
    : base(dbContext)
        {
            this.context = (KYCContext)dbContext;
        }
        #endregion constructors
    }
}
