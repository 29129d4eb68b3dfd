/*
 * Repository contract for TrxMiscAdjustment that follows the adjustment methods of
 * ITransferBalancePostingRepository. It has number generation with source defaulting to 1, a
 * date-range and code search filtered by source, and a lookup by a list of codes.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrxMiscAdjustmentRepository : IRepository<TrxMiscAdjustment>
    {
        string GetNewReqNumber(int source = 1);

        IList<TrxMiscAdjustment> GetAdjustmentSearch_List(DateTime dtdari, DateTime dtsampai, string code_adjustment, int source);

        IList<TrxMiscAdjustment> GetAdjustmentListByCode(List<string> AdjCode);
    }
}
