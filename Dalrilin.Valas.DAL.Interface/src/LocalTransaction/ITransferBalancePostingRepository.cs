/*
 * Repository contract for TransferBalancePosting that adds number generation, date-range and code
 * searches, and a per-courier lookup. Both the number generator and the date search take an int
 * source.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITransferBalancePostingRepository : IRepository<TransferBalancePosting>
    {
        /// <summary>
        /// Callers that omit source get the default value 1.
        /// </summary>
        string GetNewReqNumber(int source = 1);

        IList<TransferBalancePosting> GetAdjustmentSearch_List(DateTime dtdari, DateTime dtsampai, string code_adjustment, int source);

        IList<TransferBalancePosting> GetAdjustmentListByCode(List<string> AdjCode);

        TransferBalancePosting GetAdjustmentByCode(string AdjCode);

        IList<TransferBalancePosting> GetList();
        /// <summary>
        /// Returns a List rather than an IList, filtered by courier id and a df/dt date pair.
        /// </summary>
        List<TransferBalancePosting> GetTbpToday(long courierId, DateTime df, DateTime dt);
    }
}
