/*
 * Declares the contract for TrxPaymentReceiveD detail rows: listing them by one header id or by
 * many, and creating a row.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IPaymentRecvDService
    {
        IList<TrxPaymentReceiveD> GetPaymentReceiveList_ByHId(long HId);

        /// <summary>
        /// Creating one row returns an IList of rows, not a single row.
        /// </summary>
        IList<TrxPaymentReceiveD> CreateNewPaymentRecvD(TrxPaymentReceiveD Data_PayRecvD);

        IList<TrxPaymentReceiveD> GetPaymentRecvDList_ByPayIds(List<long> _PaymentRecvHIds);
    }
}
