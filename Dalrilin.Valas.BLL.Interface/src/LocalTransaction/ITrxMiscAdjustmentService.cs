/*
 * Declares the TrxMiscAdjustment contract: fetch by id, create and update (each returning the
 * row), a delete that returns a bool, a search by date range, adjustment code and int source, and
 * a list by codes.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrxMiscAdjustmentService
    {
        TrxMiscAdjustment GetTrxMiscAdjustment(long Id);

        TrxMiscAdjustment CreateNewAdjustment(TrxMiscAdjustment data_adjust);

        TrxMiscAdjustment UpdateAdjustment(TrxMiscAdjustment data_adjust);

        bool DeleteAdjustment(TrxMiscAdjustment entity);

        IList<TrxMiscAdjustment> SearchAdjustment_List(DateTime tglrequest_from, DateTime tglrequest_to, string kodeadjust, int source);

        IList<TrxMiscAdjustment> GetAdjustmentListByCode(List<string> AdjCode);
    }
}
