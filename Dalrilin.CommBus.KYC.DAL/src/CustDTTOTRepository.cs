/*
 * Looks up a single CustDTTOT record by identity number through the KYC context, adding this one
 * query to the generic repository it extends.
 */
using Unity;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL
{
    public class CustDTTOTRepository : BaseRepository<CustDTTOT>, ICustDTTOTRepository
    {
        #region members
        KYCContext context;
        #endregion members
        #region constructors
        public CustDTTOTRepository([Dependency("KYCContext")] IDbContext dbContext)
    : base(dbContext)
        {
            this.context = (KYCContext)dbContext;
        }
        #endregion constructors
        public CustDTTOT GetCustDttotByIDNo(string id)
        {
            // Returns null when no row matches; if several rows share the ID number, whichever the
            // database returns first is taken, since no ordering is applied.
            return context.CustDTTOT.Where(x => x.IdNo == id).FirstOrDefault();
        }
    }
}
