/*
 * Declares data access for Trx_Overseas_BC records, adding generation of a new request number and
 * a lookup by transaction number.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_Overseas_BC_Repository : IRepository<Trx_Overseas_BC>
    {
        string GetNewReqNumber_Overseas_bc();
        Trx_Overseas_BC GetOverseasBcByNo(string TrxNo);        
    }
}
