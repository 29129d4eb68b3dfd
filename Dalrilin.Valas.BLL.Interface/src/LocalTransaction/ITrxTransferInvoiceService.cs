/*
 * Declares creation of TrxTransferInvoice rows, which returns the row, and their update.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrxTransferInvoiceService
    {
        TrxTransferInvoice CreateInvoiceTrx(TrxTransferInvoice data);

        void UpdateInvoiceTrx(TrxTransferInvoice data);
    }
}
