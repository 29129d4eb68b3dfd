/*
 * Repository contract for Trx_MLocal_H with one method that returns a bool for a given long reqno.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrx_M_Local_Repository : IRepository<Trx_MLocal_H>
    {
        bool duplicateRequest(long reqno);
    }
}
