/*
 * Creates a TrxLocalHInvoice and returns one, and updates a passed TrxLocalHInvoice.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ILocalTransactionInvoiceService
    {
        TrxLocalHInvoice CreateInvoiceTrx(TrxLocalHInvoice data);

        void UpdateInvoiceTrx(TrxLocalHInvoice data);
    }
}
