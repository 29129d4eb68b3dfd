/*
 * Declares create, read by id, update and delete for TrxPettyCashD rows, with a separate create
 * and delete pair (the PcBalance members) for TrxPettyCashDNon rows.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IPettyCashDService
    {
        TrxPettyCashD Create(TrxPettyCashD Data);

        void Delete(TrxPettyCashD Data);

        TrxPettyCashDNon CreatePcBalance(TrxPettyCashDNon Data);

        void DeletePcBalance(TrxPettyCashDNon Data);

        TrxPettyCashD GetById(long Id);

        /// <summary>
        /// Update returns the row, while both delete members return nothing.
        /// </summary>
        TrxPettyCashD Update(TrxPettyCashD Data);
    }
}
