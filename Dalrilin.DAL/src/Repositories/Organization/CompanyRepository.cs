/*
 * Reads company rows through the typed entity context, on top of the generic base repository built
 * from the same context.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.DomainModel.Task_Management;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Repositories.Organization
{
    public class CompanyRepository : BaseRepository<Company>, ICompanyRepository
    {
        AMContext context;
        public CompanyRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast gives access to AMContext's typed sets; an IDbContext that is not an
            // AMContext throws InvalidCastException here.
            context = (AMContext)dbContext;
        }

        public IList<Company> GetCompanyList()
        {
            // Loads every company, unfiltered and unordered.
            List<Company> q = context.Companies.ToList();
            return q;
        }
    }
}
