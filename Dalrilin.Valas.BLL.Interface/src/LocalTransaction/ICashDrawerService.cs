/*
 * Contract for TrxCashDrawer requests, with create, fetch and update, a paged keyword search that
 * maps a PagerDataRequest to a PagerModel, and filtered or code-based listings.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ICashDrawerService
    {
        void CreateNewRequest(TrxCashDrawer datatocreate);

        TrxCashDrawer GetRequest(long Id);

        void UpdateRequest(TrxCashDrawer newdata);

        PagerModel SearchReqByKeyword(PagerDataRequest request);

        /// <summary>
        /// Filters by an office code string and an _IsReqApproval flag as well as user, status and
        /// trxtype.
        /// </summary>
        IList<TrxCashDrawer> GetCashDrawer_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, string kodeoffice, int status, int trxtype, bool _IsReqApproval);

        IList<TrxCashDrawer> GetCashDrawer_ListByCode(List<string> CashDrawerCode);
    }
}
