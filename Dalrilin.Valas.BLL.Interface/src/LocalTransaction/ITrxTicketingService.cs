/*
 * Declares create, update, delete by id and fetch by id for TrxTicketing rows; only the fetch
 * returns a value.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrxTicketingService
    {
        void CreateTicketing(TrxTicketing Data);

        void UpdateTicketing(TrxTicketing Data);

        void DeleteTicketing(long ID);

        TrxTicketing FindById(long ID);
    }
}
