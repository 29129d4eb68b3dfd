/*
 * Finds OTask rows by status, role code, role and office code, transaction code, user id, previous
 * task id, or a list of loan codes. Lists come back as IList, except GetOTaskByLoanCode, which
 * returns a List. The other lookups return a single OTask.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.Task_Management;

namespace Dalrilin.DAL.Interface.Repositories.Task_Management
{
    public interface IOTaskRepository : IRepository<OTask>
    {
        IList<OTask> GetTaskListByStatus(int _status);

        IList<OTask> GetTaskListByRoleCode(string _role_code);

        IList<OTask> GetTaskListByRoleOfficeCode(string _role_code, string _office_code);

        IList<OTask> GetNewTaskListByRoleOfficeCode(string _role_code, string _office_code);

        IList<OTask> GetNewOpenTaskListByRoleOfficeCode(string _role_code, string _office_code);

        IList<OTask> GetTaskListByTrxCode(string _trx_code);

        IList<OTask> GetTaskListByUserTrxCode(string _trx_code, long _userid);

        /// <summary>
        /// Despite List in its name, this returns one OTask and takes only the transaction code.
        /// </summary>
        OTask GetTaskListByUserTrxCode_User(string _trx_code);

        OTask GetTaskNewOpenByUserOfficeTrxCode(string _trx_code, long _userid, string _office_code, string _role_code);

        /// <summary>
        /// V2 variant taking the same four parameters as GetTaskNewOpenByUserOfficeTrxCode.
        /// </summary>
        OTask GetTaskNewOpenByUserOfficeTrxCodeV2(string _trx_code, long _userid, string _office_code, string _role_code);

        OTask GetTaskClosedOpenByTrxCode(string _trx_code, long _userid);

        OTask GetTaskByPrevTaskId(long Prev_TaskId);

        List<OTask> GetOTaskByLoanCode(List<string> lentCodeList);
    }
}
