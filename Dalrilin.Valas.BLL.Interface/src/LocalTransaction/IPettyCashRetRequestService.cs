/*
 * Declares create, fetch and update for TrxPettyCashDRetRequest rows, each returning the row, plus
 * listing all rows or only those in a From to To date range.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IPettyCashRetRequestService
    {
        TrxPettyCashDRetRequest CreateNewRequest(TrxPettyCashDRetRequest Data);

        TrxPettyCashDRetRequest GetById(long Id);

        TrxPettyCashDRetRequest UpdateRequest(TrxPettyCashDRetRequest Data);

        IList<TrxPettyCashDRetRequest> GetAllRequest();

        IList<TrxPettyCashDRetRequest> GetRequestByDate(DateTime From, DateTime To);
    }
}
