/*
 * Repository contract for TrxPettyCashDRetRequest that adds an unfiltered list and a list filtered
 * by a dtFrom to dtTo date pair.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IPettyCashRetRequestRepository : IRepository<TrxPettyCashDRetRequest>
    {
        IList<TrxPettyCashDRetRequest> getPettyCashRetRequestList();
        IList<TrxPettyCashDRetRequest> getPettyCashRetRequestListByDate(DateTime dtFrom, DateTime dtTo);
    }
}
