/*
 * Repository contract for TrxPettyCashD that adds create and delete methods taking a
 * TrxPettyCashDNon argument instead of the entity type.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IPettyCashDRepository : IRepository<TrxPettyCashD>
    {
        void CreatePcBalance(TrxPettyCashDNon Data);
        void DeletePcBalance(TrxPettyCashDNon Data);
    }
}
