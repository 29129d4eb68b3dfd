using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the reported issues for Dalrilin
    /// </summary>
    public class ReportingIssueHService : PagingService, IReportingIssueHService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IReportingIssueHRepository m_reportingIssueHRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public ReportingIssueHService(IReportingIssueHRepository reportingIssueHRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_reportingIssueHRepository = reportingIssueHRepository;
        }
    }
}
