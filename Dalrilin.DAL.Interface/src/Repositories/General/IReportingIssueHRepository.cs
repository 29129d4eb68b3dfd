/*
 * Reads ReportingIssue rows, either all of them or one by id. It also offers reference codes by
 * type code, the same lookup that IRefMasterRepository declares.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IReportingIssueHRepository : IRepository<ReportingIssue>
    {
        IList<ReportingIssue> GetAllReportingIssue();

        ReportingIssue GetReportingIssueById(long ID);

        IList<RefMaster> GetRefMasterListByRefMasterTypeCode(string refMasterTypeCode);
    }
}
