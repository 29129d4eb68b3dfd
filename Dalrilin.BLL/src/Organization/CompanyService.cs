using Unity;
using Dalrilin.BLL.Interface.Organization;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.Organization
{
    /// <summary>
    ///     The service of the company profile for Dalrilin
    /// </summary>
    public class CompanyService : PagingService, ICompanyService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICompanyRepository m_companyRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public CompanyService(ICompanyRepository companyRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_companyRepository = companyRepository;
        }
    }
}
