/*
 * Reads cash drawer requests from the TrxCashDrawers set of the Valas context and generates new
 * request numbers for them. A number is built from a prefix, the current time and a random suffix,
 * and is checked against stored Req_No values until an unused one turns up. Searches filter by an
 * inclusive request-date range, transaction type and office, and a flag chooses whether the
 * approval fields or the request fields are tested. Results are loaded into lists, except the
 * plain request list, which comes back as a query that has not run yet.
 */
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilin.CommBus.ACCMT.DomainModel;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.DAL;
    using Unity;
    using Dalrilin.Valas.DAL.Interface.LocalTransaction;
    using Dalrilin.Valas.DomainModel.LocalTransaction;
    using Dalrilin.DAL.Interface.Repositories;

    public class CashDrawerRepository : BaseRepository<TrxCashDrawer>, ICashDrawerRepository
    {
        #region InitialConstructor
        private ValasContext context;
        public CashDrawerRepository(
            [Dependency("ValasContext")]
            IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the registered context is not a
            // ValasContext, so a wrong registration fails as soon as the repository is built.
            this.context = (ValasContext)dbContext;
        }
        #endregion

        /// <summary>
        /// The number is CD, then a 14-digit local timestamp, then the suffix without padding, so
        /// it is 17 to 19 characters long.
        /// </summary>
        public String GetNewReqCashDrawerNo()
        {
            Random rand = new Random();
            int rndMin = 1;
            int rndMax = 999;
            // Random.Next excludes its upper bound, so the suffix ranges from 1 to 998.
            int rndNumber = rand.Next(rndMin, rndMax);

            string pattern1 = "CD";
            string pattern2 = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
            string pattern = pattern1 + pattern2;

            String reqno_max = string.Format("{0}{1}", pattern, rndNumber);

            String refno_aux = (context.TrxCashDrawers.Where(x => x.Req_No.Equals(reqno_max)).Select(p => p.Req_No).FirstOrDefault());

            // Each retry draws a new suffix and reads the clock again, then queries the store
            // again; the loop ends only when the query finds no stored request with that number.
            while (!string.IsNullOrEmpty(refno_aux))
            {
                rndNumber = rand.Next(rndMin, rndMax);
                pattern2 = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                pattern = pattern1 + pattern2;
                reqno_max = string.Format("{0}{1}", pattern, rndNumber);
                refno_aux = (context.TrxCashDrawers.Where(x => x.Req_No.Equals(reqno_max)).Select(p => p.Req_No).FirstOrDefault());

            }

            return reqno_max;
        }

        /// <summary>
        /// Returns the whole set as a non-generic IQueryable; nothing is read until the caller
        /// enumerates it, so the caller can add more filtering first.
        /// </summary>
        public IQueryable GetRequestList()
        {
            var LaciRequests = context.TrxCashDrawers
                        .Select(LaciRequests => LaciRequests);

            return (LaciRequests);

        }

        /// <summary>
        /// With status 0, the result holds every row in range that is still at status 1, plus the
        /// caller's own rows at any other status. Status 1 returns all rows at status 1 regardless
        /// of user, and any other status returns only the caller's rows at that status.
        /// IsReqApproval picks the columns tested: ApprovalStatus with Cashier_OpenBy, or ReqStatus
        /// with ReqByUserId. For example, status 2 with the flag true keeps rows whose
        /// ApprovalStatus is 2 and whose Cashier_OpenBy equals userid.
        /// </summary>
        public IList<TrxCashDrawer> GetCashDrawer_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, string officecode, int status, int trxtype, bool IsReqApproval)
        {
            int newstatus = 1; //new request status
            List<TrxCashDrawer> result = null;

            if (status == 0)
            {
                if (IsReqApproval == true)
                {
                    // Both date bounds are inclusive, so a dtto at midnight leaves out later rows
                    // from that day.
                    var rs = context.TrxCashDrawers.Where(a => (a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ApprovalStatus == newstatus)
                                                    || (a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ApprovalStatus != newstatus && a.Cashier_OpenBy == userid));
                    result = rs.ToList();
                }
                else
                {
                    var rs = context.TrxCashDrawers.Where(a => (a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ReqStatus == newstatus)
                                                    || (a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ReqStatus != newstatus && a.ReqByUserId == userid));
                    result = rs.ToList();
                }

            }
            else
            {
                if (IsReqApproval == true)
                {
                    if (status != 1)
                    {
                        var rs = context.TrxCashDrawers.Where(a => a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ApprovalStatus == status && a.Cashier_OpenBy == userid);
                        result = rs.ToList();
                    }
                    else
                    {
                        var rs = context.TrxCashDrawers.Where(a => a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ApprovalStatus == status);
                        result = rs.ToList();
                    }
                }
                else
                {
                    if (status != 1)
                    {
                        var rs = context.TrxCashDrawers.Where(a => a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ReqStatus == status && a.ReqByUserId == userid);
                        result = rs.ToList();
                    }
                    else
                    {
                        var rs = context.TrxCashDrawers.Where(a => a.ReqDt >= dtfrom && a.ReqDt <= dtto && a.TrxType == trxtype && a.OfficeCode == officecode && a.ReqStatus == status);
                        result = rs.ToList();
                    }
                }
            }

            return (result);
        }

        public IList<TrxCashDrawer> GetCashDrawer_ListByCode(List<string> CashDrawerCode)
        {

            // Keeps rows whose Req_No appears in the given list; an empty list gives an empty
            // result.
            var rs = context.TrxCashDrawers.Where(a => CashDrawerCode.Contains((a.Req_No)));

            return (rs.ToList());

        }

        #region End
    }
    #endregion
}
