/*
 * Reads reporting issues from the shared context, either all of them or one by its RepIssId, and
 * also lists reference masters by their master type code.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.Application_Management;
using Dalrilin.DomainModel.General;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.DAL.Repositories.General
{
    public class ReportingIssueHRepository : BaseRepository<ReportingIssue>, IReportingIssueHRepository
    {
        private AMContext context;

        public ReportingIssueHRepository([Dependency("AMContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        public IList<ReportingIssue> GetAllReportingIssue()
        {
            // ToList runs the query at once and loads every reporting issue into memory.
            var entityParameter = context.ReportingIssues.ToList();
            return entityParameter;

        }


        public ReportingIssue GetReportingIssueById(long ID)
        {
            // Returns null when no issue has the given id.
            var entityParameter = context.ReportingIssues.Where(w => w.RepIssId == ID).FirstOrDefault();
            return entityParameter;
        }
        public IList<RefMaster> GetRefMasterListByRefMasterTypeCode(string refMasterTypeCode)
        {
            // Matches through the RefMasterType navigation, the same filter as the method of this
            // name on the master repository.
            var entityParameter = context.RefMasters.Where(w => w.RefMasterType.RefMasterTypeCode == refMasterTypeCode).ToList<RefMaster>();
            return entityParameter;

        }
    }
}
