/*
 * Queries work-flow tasks by status, by the role and office they are routed to next, by
 * transaction code, by taker or by previous task. List queries return materialised lists, most
 * ordered by Id ascending. Single-task lookups return null when nothing matches. Three of them
 * load candidates by transaction code in the database, then apply the status and taker test in
 * memory. The locals name status 1 new, 2 open, 3 closed and 4 cancel.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Task_Management;
using Dalrilin.DomainModel.Task_Management;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;

namespace Dalrilin.DAL.Repositories.Task_Management
{
    public class OTaskRepository : BaseRepository<OTask>, IOTaskRepository
    {
        AMContext context;
        public OTaskRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        public IList<OTask> GetTaskListByStatus(int _status)
        {
            return context.OTasks.Where(f => f.Task_Status.Equals(_status)).ToList();
        }        

        public IList<OTask> GetTaskListByRoleCode(string _role_code)
        {
            return context.OTasks.Where(f => f.Next_Role_Code == _role_code).OrderBy(o=>o.Id).ToList();
        }

        public IList<OTask> GetTaskListByRoleOfficeCode(string _role_code, string _office_code)
        {
            IList<OTask> res = null;
            res = context.OTasks.Where(f => f.Next_Role_Code == _role_code && f.Next_Office_Code == _office_code).OrderBy(o=>o.Id).ToList();
            return res;
        }

        public IList<OTask> GetNewTaskListByRoleOfficeCode(string _role_code, string _office_code)
        {
            int newstatus = 1;
            int cancelstatus = 4;
            // Role and office must both match, then status must be 1 or 4; chained Where calls
            // combine with AND, and no order is set.
            var tasks = context.OTasks.Where(mytasks => mytasks.Next_Role_Code == _role_code & mytasks.Next_Office_Code == _office_code)
                                .Where(mytasks => mytasks.Task_Status == newstatus || mytasks.Task_Status == cancelstatus);
            return tasks.ToList();
        }

        public IList<OTask> GetNewOpenTaskListByRoleOfficeCode(string _role_code, string _office_code)
        {
            int newstatus = 1;
            int openstatus = 2;
            // && binds tighter than ||, so a task qualifies when its status is 1 or 2 and it is
            // routed to both this role and this office.
            return context.OTasks.Where(f => f.Task_Status.Equals(newstatus) && f.Next_Role_Code == _role_code && f.Next_Office_Code == _office_code || f.Task_Status.Equals(openstatus) && f.Next_Role_Code == _role_code && f.Next_Office_Code == _office_code).ToList();
        }


        public IList<OTask> GetTaskListByTrxCode(string _trx_code)
        {
            IList<OTask> res = null;
            res = context.OTasks.Where(f => f.Trx_Code == _trx_code).OrderBy(o=>o.Id).ToList();
            return res;
        }

        public IList<OTask> GetTaskListByUserTrxCode(string _trx_code, long _userid)
        {
            IList<OTask> res = null;
            res = context.OTasks.Where(f => f.Trx_Code == _trx_code && f.Taken_Id == _userid).OrderBy(o=>o.Id).ToList();
            return res;
        }

        public OTask GetTaskListByUserTrxCode_User(string _trx_code)
        {
            OTask res = null;
            // No ordering, so with several tasks on one transaction code the one returned is not
            // fixed; null when none.
            res = context.OTasks.Where(f => f.Trx_Code == _trx_code).FirstOrDefault();
            return res;
        }

        public OTask GetTaskNewOpenByUserOfficeTrxCode(string _trx_code, long _userid, string _office_code, string _role_code)
        {
            OTask res = null;
            int newstatus = 1;
            int openstatus = 2;
            // Database pass: tasks for this transaction routed to this office and role, lowest Id
            // first, so FirstOrDefault below returns the lowest Id that passes.
            List<OTask> tasks = context.OTasks.Where(f => f.Trx_Code == _trx_code && f.Next_Office_Code == _office_code && f.Next_Role_Code == _role_code).OrderBy(o => o.Id).ToList();
            if (tasks.Count>0)
            {
                // && binds before ||: a new task (1) matches whoever took it, an open task (2)
                // only if Taken_Id is this user. Example: Id 5 open, taken by 9, and Id 7 new; for
                // user 3, Id 5 fails and Id 7 is returned.
                res = tasks.Where(x => x.Task_Status == newstatus || x.Task_Status == openstatus && x.Taken_Id == _userid).FirstOrDefault();
            }
            return res;
        }

        public OTask GetTaskNewOpenByUserOfficeTrxCodeV2(string _trx_code, long _userid, string _office_code, string _role_code)
        {
            OTask res = null;
            int newstatus = 1;
            int openstatus = 2;
            // Same as the method above but without the role filter, so a task routed to any role
            // in the office can be returned.
            List<OTask> tasks = context.OTasks.Where(f => f.Trx_Code == _trx_code && f.Next_Office_Code == _office_code).OrderBy(o => o.Id).ToList();
            if (tasks.Count>0)
            {
                res = tasks.Where(x => x.Task_Status == newstatus || x.Task_Status == openstatus && x.Taken_Id == _userid).FirstOrDefault();
            }
            return res;
        }

        public OTask GetTaskClosedOpenByTrxCode(string _trx_code, long _userid)
        {
            OTask res = null;
            int closestatus = 3;
            int openstatus = 2;
            List<OTask> tasks = context.OTasks.Where(f => f.Trx_Code == _trx_code).OrderBy(o => o.Id).ToList();
            if (tasks.Count > 0)
            {
                // A closed task (3) matches whoever took it, an open task (2) only if this user
                // took it.
                res = tasks.Where(x => x.Task_Status == closestatus || x.Task_Status == openstatus && x.Taken_Id == _userid).FirstOrDefault();
            }
            return res;
        }

        public OTask GetTaskByPrevTaskId(long Prev_TaskId)
        {
            OTask res = null;
            res = context.OTasks.Where(f => f.Prev_Task_Id == Prev_TaskId).FirstOrDefault();
            return res;
        }

        public List<OTask> GetOTaskByLoanCode(List<string> lentCodeList)
        {
            // Contains becomes a membership test in the query, so an empty list returns no tasks.
            return context.OTasks.Where(f => lentCodeList.Contains(f.Trx_Code)).ToList();
        }
    }
}
