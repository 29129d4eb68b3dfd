/*
 * Extends IRepository<TrxCashDrawer> with a number generator, an untyped request query, a filtered
 * search and a lookup by a list of codes.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ICashDrawerRepository : IRepository<TrxCashDrawer>
    {
        string GetNewReqCashDrawerNo();
        /// <summary>
        /// Returns the non-generic IQueryable, so callers receive no element type and must cast or
        /// enumerate it as object.
        /// </summary>
        IQueryable GetRequestList();
        /// <summary>
        /// Takes an office code string here, not an office id, plus a bool that selects approval
        /// requests.
        /// </summary>
        IList<TrxCashDrawer> GetCashDrawer_AllListSearch(DateTime dtfrom, DateTime dtto, long userid,
            string officecode, int status, int trxtype, bool IsReqApproval);
        IList<TrxCashDrawer> GetCashDrawer_ListByCode(List<string> CashDrawerCode);
    }
}
