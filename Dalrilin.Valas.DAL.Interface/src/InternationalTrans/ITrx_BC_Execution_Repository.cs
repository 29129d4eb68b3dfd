/*
 * Declares data access for Trx_BC_Execution records: a new request number string, single and list
 * lookups by BC_TRANS_NO, and a single lookup by BC_EXEX_NO.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_BC_Execution_Repository : IRepository<Trx_BC_Execution>
    {
        string GetNewReqNumber_Overseas_bc_exe();
        Trx_BC_Execution GetBcByTransNo(string BC_TRANS_NO);
        List<Trx_BC_Execution> GetListBcByTransNo(string BC_TRANS_NO);        
        Trx_BC_Execution GetBcByExecNo(string BC_EXEX_NO);
    }
}
