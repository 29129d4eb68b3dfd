/*
 * Repository contract for TrxTransferInvoice that adds GetNewReqNumber_InvPrint, which returns a
 * new number as a string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrxTransferInvoiceRepository : IRepository<TrxTransferInvoice>
    {
        string GetNewReqNumber_InvPrint();
    }
}
