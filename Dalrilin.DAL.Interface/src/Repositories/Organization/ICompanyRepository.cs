/*
 * Adds GetCompanyList, a list of Company rows, to the generic repository operations.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Interface.Repositories.Organization
{
    public interface ICompanyRepository : IRepository<Company>
    {
        IList<Company> GetCompanyList();
    }
}
