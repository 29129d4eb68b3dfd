/*
 * Contract for Trx_International_TaskAssignment_Transfer records, from creation through closing
 * and reopening, with date-range listings filtered by sending or receiving ranger.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_International_TransferService
    {
        /// <summary>
        /// Takes a decimal ranger balance with the transfer. CloseTransfer also takes one, but
        /// UnCloseTransfer does not.
        /// </summary>
        void CreateNewTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer, decimal rangerbalance);

        Trx_International_TaskAssignment_Transfer GetTransfer(long Id);

        void UpdateTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer);

        void DeleteTransfer(long Id);

        /// <summary>
        /// Also takes UserReq, a user id given as its own argument.
        /// </summary>
        void CloseTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer, decimal rangerbalance, long UserReq);

        void UnCloseTransfer(Trx_International_TaskAssignment_Transfer TrxTransfer, long UserReq);

        IList<Trx_International_TaskAssignment_Transfer> GetTransfer_ListByDate(DateTime tglrequest_from, DateTime tglrequest_to);

        IList<Trx_International_TaskAssignment_Transfer> GetTransfer_ListByDateNFromRanger(DateTime tglrequest_from, DateTime tglrequest_to, long RangerFrom);

        /// <summary>
        /// Unlike the sender listing above, filters by receiving ranger and an int status.
        /// </summary>
        IList<Trx_International_TaskAssignment_Transfer> GetTransferRecvList(DateTime tglrequest_from, DateTime tglrequest_to, long RangerTo, int Status);
    }
}
