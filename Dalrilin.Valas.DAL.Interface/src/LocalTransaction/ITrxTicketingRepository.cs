/*
 * Repository contract for TrxTicketing that adds one method returning a new number as a string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrxTicketingRepository : IRepository<TrxTicketing>
    {
        string GetNewReqNumber();
    }
}
