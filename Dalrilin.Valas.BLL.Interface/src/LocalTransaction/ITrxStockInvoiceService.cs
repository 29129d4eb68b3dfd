/*
 * Declares creation of TrxStockInvoice rows, which returns the row, and their update.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrxStockInvoiceService
    {
        TrxStockInvoice CreateInvoiceTrx(TrxStockInvoice data);

        void UpdateInvoiceTrx(TrxStockInvoice data);
    }
}
