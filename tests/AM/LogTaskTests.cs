/*
 * Checks the session and activity logs, reporting issues, history tasks and the task repository's
 * lookups over one AMContext. Each test builds its rows, saves them, then queries them back; the
 * task lookups filter on transaction code, status, role, office and the user who took a task. Task
 * builds audited OTask rows, and Codes sorts the transaction codes so the order the repository
 * returns them in doesn't matter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Repositories.General;
using Dalrilin.DAL.Repositories.Task_Management;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.DomainModel.General;
using Dalrilin.DomainModel.Task_Management;
using Xunit;

namespace Dalrilin.Tests.AM
{
    [Collection(AmData.Collection)]
    public class LogTaskTests
    {
        [Fact]
        public void Session_and_activity_logs_reporting_issues_and_tasks()
        {
            using (var context = AmData.Context())
            {
                var sessions = new UserSessionLogRepository(context);
                var activities = new UserActivityLogRepository(context);
                var session = new UserSessionLog { Username = "log_user", OfficeCode = "CIDENG", OfficeName = "CIDENG HO", RoleCode = "SYSADMIN", RoleName = "System Administrator", LoginDtm = DateTime.Now };
                sessions.Create(session);
                // The activity points at the session object, so one commit stores both and links
                // them.
                activities.Create(new UserActivityLog { UserSessionLog = session, RequestDtm = DateTime.Now, FormCode = "0001", FormName = "Company Profile", ControllerName = "Company", Url = "~/Company", action = "Index" });
                var issues = new ReportingIssueHRepository(context);
                var issue = AmData.Audited(new ReportingIssue());
                issues.Create(issue);
                var tasks = new OTaskRepository(context);
                tasks.Create(Task("LOG-1", 1, "TELLER", "CIDENG"));
                tasks.Create(Task("LOG-1", 2, "TELLER", "CIDENG", 9));
                tasks.Create(Task("LOG-2", 4, "TELLER", "CIDENG"));
                tasks.Create(Task("LOG-3", 3, "TELLER", "OTHER"));
                var hist = new HistTaskReposistory(context);
                var histTask = AmData.Audited(new Hist_Task());
                hist.Create(histTask);
                new EFUnitOfWorkFactory(context).Create().Commit();

                // LogoutDtm was never set, so it reads back null.
                Assert.Null(sessions.GetUserSessionLogAllList().Single(s => s.Username == "log_user").LogoutDtm);
                Assert.Contains(AmData.Rows(sessions.GetUserSessionLogList()), r => (string)r["Username"] == "log_user");
                // The activity projection brings in the session's Username, OfficeName and
                // RoleName alongside its own columns.
                var activity = AmData.Rows(activities.GetUserActivityLogList()).Single(r => (long)r["UserSessionLogId"] == session.UserSessionLogId);
                Assert.Equal(new object[] { "log_user", "CIDENG HO", "System Administrator", "Index" },
                    new[] { activity["Username"], activity["OfficeName"], activity["RoleName"], activity["action"] });
                Assert.Contains(activities.GetUserActivityLogAllList(), a => a.UserSessionLogId == session.UserSessionLogId);

                Assert.Same(issue, issues.GetReportingIssueById(issue.RepIssId));
                Assert.Null(issues.GetReportingIssueById(-1));
                Assert.Contains(issue, issues.GetAllReportingIssue());
                // An unknown type code gives an empty list, not null.
                Assert.Empty(issues.GetRefMasterListByRefMasterTypeCode("LOG_NONE"));

                // The two LOG-1 tasks return in the order they were created, status 1 then 2.
                Assert.Equal(new[] { 1, 2 }, tasks.GetTaskListByTrxCode("LOG-1").Select(t => t.Task_Status));
                Assert.Equal(9L, tasks.GetTaskListByUserTrxCode("LOG-1", 9).Single().Taken_Id);
                // This lookup returns a single task, not a list.
                Assert.Equal("LOG-1", tasks.GetTaskListByUserTrxCode_User("LOG-1").Trx_Code);
                Assert.Contains(tasks.GetTaskListByStatus(4), t => t.Trx_Code == "LOG-2");
                // The filters on StartsWith keep out tasks other tests have stored; with role and
                // office, LOG-1 twice and LOG-2 count 3, while LOG-3 at office OTHER is left out.
                Assert.Equal(3, tasks.GetTaskListByRoleOfficeCode("TELLER", "CIDENG").Count(t => t.Trx_Code.StartsWith("LOG-")));
                // With role alone LOG-3 counts too, giving 4.
                Assert.Equal(4, tasks.GetTaskListByRoleCode("TELLER").Count(t => t.Trx_Code.StartsWith("LOG-")));
                // LOG-2 has status 4 and is listed, while only one LOG-1 entry comes back.
                Assert.Equal(new[] { "LOG-1", "LOG-2" }, Codes(tasks.GetNewTaskListByRoleOfficeCode("TELLER", "CIDENG")));
                // Here both LOG-1 tasks, status 1 and status 2, come back, and LOG-2 with status 4
                // does not.
                Assert.Equal(new[] { "LOG-1", "LOG-1" }, Codes(tasks.GetNewOpenTaskListByRoleOfficeCode("TELLER", "CIDENG")));
                // LOG-1 has two tasks, so Distinct leaves one code per transaction.
                Assert.Equal(new[] { "LOG-1", "LOG-3" }, Codes(tasks.GetOTaskByLoanCode(new List<string> { "LOG-1", "LOG-3" })).Distinct());
                Assert.NotNull(hist.FindById(histTask.Id));
            }
        }

        /// <summary>
        /// Picking a task to work on: a new task (1) goes to anyone, an open one (2) only to the
        /// user who took it, and the lowest id wins; the closed-or-open pick takes a closed task (3)
        /// from anyone.
        /// </summary>
        [Fact]
        public void Task_pick_takes_new_tasks_and_only_own_open_ones()
        {
            using (var context = AmData.Context())
            {
                var tasks = new OTaskRepository(context);
                var takenByOther = Task("PICK-1", 2, "CASHIER", "PICK_OFF", 5);
                var takenByMe = Task("PICK-1", 2, "CASHIER", "PICK_OFF", 7);
                var fresh = Task("PICK-1", 1, "SUPERVISOR", "PICK_OFF");
                var closed = Task("PICK-2", 3, "CASHIER", "PICK_OFF", 5);
                foreach (var task in new[] { takenByOther, takenByMe, fresh, closed })
                {
                    tasks.Create(task);
                }
                // The closed task needs its Id before the next task can point to it as its
                // previous task.
                tasks.Save();
                var next = Task("PICK-3", 1, "CASHIER", "PICK_OFF");
                next.Prev_Task_Id = closed.Id;
                tasks.Create(next);
                tasks.Save();

                Assert.Same(takenByMe, tasks.GetTaskNewOpenByUserOfficeTrxCode("PICK-1", 7, "PICK_OFF", "CASHIER"));
                // User 8 has taken none of the open CASHIER tasks, and the new task waits for
                // SUPERVISOR, so nothing is picked.
                Assert.Null(tasks.GetTaskNewOpenByUserOfficeTrxCode("PICK-1", 8, "PICK_OFF", "CASHIER"));
                Assert.Same(fresh, tasks.GetTaskNewOpenByUserOfficeTrxCode("PICK-1", 8, "PICK_OFF", "SUPERVISOR"));
                // V2 leaves the role out of the filter.
                Assert.Same(fresh, tasks.GetTaskNewOpenByUserOfficeTrxCodeV2("PICK-1", 8, "PICK_OFF", "CASHIER"));
                // Without the role filter both takenByMe and fresh qualify for user 7; takenByMe
                // was created first, so it has the lower id and wins.
                Assert.Same(takenByMe, tasks.GetTaskNewOpenByUserOfficeTrxCodeV2("PICK-1", 7, "PICK_OFF", "CASHIER"));
                // The office filter applies: none of the PICK-1 tasks is at CIDENG.
                Assert.Null(tasks.GetTaskNewOpenByUserOfficeTrxCode("PICK-1", 7, "CIDENG", "CASHIER"));

                Assert.Same(closed, tasks.GetTaskClosedOpenByTrxCode("PICK-2", 99));
                // An open task still goes only to the user who took it.
                Assert.Same(takenByMe, tasks.GetTaskClosedOpenByTrxCode("PICK-1", 7));
                // For user 99 the open PICK-1 tasks belong to others, and the new one (status 1)
                // isn't taken by this lookup.
                Assert.Null(tasks.GetTaskClosedOpenByTrxCode("PICK-1", 99));
                // The next task is found through the Prev_Task_Id it was given.
                Assert.Same(next, tasks.GetTaskByPrevTaskId(closed.Id));
                Assert.Null(tasks.GetTaskByPrevTaskId(-1));
            }
        }

        /// <summary>
        /// Builds an audited task; takenId stays null for a task nobody has taken.
        /// </summary>
        private static OTask Task(string trxCode, int status, string role, string office, long? takenId = null)
        {
            return AmData.Audited(new OTask { Trx_Code = trxCode, Task_Status = status, Next_Role_Code = role, Next_Office_Code = office, Taken_Id = takenId });
        }

        /// <summary>
        /// Sorting makes the comparison independent of the order the repository returns.
        /// </summary>
        private static IEnumerable<string> Codes(IEnumerable<OTask> tasks)
        {
            return tasks.Select(t => t.Trx_Code).OrderBy(c => c);
        }
    }
}
