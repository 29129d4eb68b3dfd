using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Repositories.Organization
{
    /// <summary>
    /// Repository for offices; the cast in the constructor needs an AMContext.
    /// </summary>
    public class RefOfficeRepository : BaseRepository<RefOffice>, IRefOfficeRepository
    {
        AMContext context;
        public RefOfficeRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        /// <summary>
        /// Loads every office, active or not.
        /// </summary>
        public IList<RefOffice> GetRefOfficeAllList()
        {
            return context.RefOffices.ToList();
        }

        /// <summary>
        /// Returns null when no office has the code.
        /// </summary>
        public RefOffice GetRefOfficeByCode(string officeCode)
        {
            return context.RefOffices.Where(x => x.OfficeCode == officeCode).FirstOrDefault();
        }

        public IList<RefOffice> GetRefOfficeByListId(List<long> refOfficeIds)
        {
            return context.RefOffices.Where(x => refOfficeIds.Contains(x.RefOfficeId)).ToList();
        }
    }
}
