/*
 * Contract over Trx_BC_Execution records and their Trx_Overseas_BC records, which are looked up by
 * id or by BC transaction number and written back through update methods.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_BC_ExecutionService
    {
        void CreateNewExecution(Trx_BC_Execution TrxRemitanceExec);

        void UpdateExecutionExe(Trx_BC_Execution TrxRemitanceExec);

        void UpdateBC(Trx_Overseas_BC _BC);

        Trx_BC_Execution GetTransExecutionById(long Id);

        Trx_BC_Execution GetTransExecutionByNo(string BC_TRANS_NO);

        Trx_BC_Execution GetTransExecutionByExecNo(string EXEC_NO);

        /// <summary>
        /// Takes the same key as GetTransExecutionByNo but returns a List, so one BC transaction
        /// number can map to several executions.
        /// </summary>
        List<Trx_BC_Execution> GetListTransExecutionByNo(string BC_TRANS_NO);

        Trx_Overseas_BC GetTransBcByNo(string BC_TRANS_NO);

        Trx_Overseas_BC GetTransBcById(long BC_TRANS_ID);

        Trx_BC_Execution GetTransExecutionByOVBCNo(long Id);
    }
}
