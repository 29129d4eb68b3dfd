/*
 * Repository contract for TrxStockInvoice that adds GetNewReqNumber_InvPrint, which returns a new
 * number as a string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrxStockInvoiceRepository : IRepository<TrxStockInvoice>
    {
        string GetNewReqNumber_InvPrint();
    }
}
