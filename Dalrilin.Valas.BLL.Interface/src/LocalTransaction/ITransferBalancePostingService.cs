/*
 * Declares the contract for TransferBalancePosting records. Its members reuse adjustment names
 * (GetTrxMiscAdjustment, CreateNewAdjustment, SearchAdjustment_List), but every one of them works
 * on TransferBalancePosting.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITransferBalancePostingService
    {
        TransferBalancePosting GetTrxMiscAdjustment(long Id);

        TransferBalancePosting GetTrxMiscAdjustmentByCode(string code);

        /// <summary>
        /// GetList returns a single TransferBalancePosting, not a list.
        /// </summary>
        TransferBalancePosting GetList();

        TransferBalancePosting CreateNewAdjustment(TransferBalancePosting data_adjust);

        TransferBalancePosting Update(TransferBalancePosting data_adjust);

        /// <summary>
        /// Delete reports a bool, where Update and creation return the record.
        /// </summary>
        bool DeleteAdjustment(TransferBalancePosting entity);

        IList<TransferBalancePosting> SearchAdjustment_List(DateTime tglrequest_from, DateTime tglrequest_to, string kodeadjust, int source);

        IList<TransferBalancePosting> GetAdjustmentListByCode(List<string> AdjCode);

        /// <summary>
        /// Returns a List for one courier id over a df to dt range.
        /// </summary>
        List<TransferBalancePosting> GetTbpToday(long CourierId, DateTime df, DateTime dt);
    }
}
