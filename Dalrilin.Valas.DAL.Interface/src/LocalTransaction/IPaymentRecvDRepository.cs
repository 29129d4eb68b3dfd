/*
 * Extends IRepository<TrxPaymentReceiveD> with detail lists fetched by one header id or by a list
 * of header ids.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IPaymentRecvDRepository : IRepository<TrxPaymentReceiveD>
    {
        IList<TrxPaymentReceiveD> GetPaymentRecvD_List(long PaymentRecvHId);
        IList<TrxPaymentReceiveD> GetPaymentRecvDList_ByPayIds(List<long> PaymentRecvHIds);
    }
}
