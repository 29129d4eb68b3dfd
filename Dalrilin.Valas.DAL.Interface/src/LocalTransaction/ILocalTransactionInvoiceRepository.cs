/*
 * Extends IRepository<TrxLocalHInvoice> with a single method that returns a new number as a
 * string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ILocalTransactionInvoiceRepository : IRepository<TrxLocalHInvoice>
    {
        string GetNewReqNumber_InvPrint();
    }
}
