/*
 * Reads and creates lent records (TrxBN_Lent) in the ValasContext. New request codes are built
 * from the current timestamp plus a random suffix, and the table is queried until the code is not
 * already in use. List queries join each lent row to its status row on the shared Id, then filter
 * on status, lent type, offices and creation date. The same injected context serves both the base
 * repository and these queries.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNLentRepository : BaseRepository<TrxBN_Lent>, IBNLentRepository
    {
        private ValasContext context;
        public BNLentRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            // The cast throws InvalidCastException if the IDbContext registered as "ValasContext"
            // is some other type.
            this.context = (ValasContext)(dbContext);
        }

        public string GetNewReqNumber()
        {
            int minimum = 1;
            int maximum = 999;
            Random generaterandom = new Random();
            // Random.Next excludes its upper bound, so the suffix is 1 to 998 with no padding.
            // That makes codes 17 to 19 characters long: "BL", then 14 timestamp digits, then 1 to
            // 3 digits.
            int randomnumber = generaterandom.Next(minimum, maximum);

            var current_datetime = string.Format("BL{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            var reqno_max = string.Format("{0}{1}", current_datetime, randomnumber);
            var checkreqno = this.context.TrxBN_Lents.Where(x => x.BN_Lent_Code.Equals(reqno_max)).Select(p => p.BN_Lent_Code).FirstOrDefault();
            // Each pass builds a new timestamp and suffix and runs another database lookup. The
            // loop ends once no stored BN_Lent_Code equals the candidate.
            while (!string.IsNullOrEmpty(checkreqno))
            {
                randomnumber = generaterandom.Next(minimum, maximum);
                current_datetime = string.Format("BL{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", current_datetime, randomnumber);
                checkreqno = this.context.TrxBN_Lents.Where(x => x.BN_Lent_Code.Equals(reqno_max)).Select(p => p.BN_Lent_Code).FirstOrDefault();
            }
            return reqno_max;
        }

        /// <summary>
        /// For lent_type 1, this returns rows the user opened that have status 2, plus status 1
        /// rows addressed to officeid. For any other type, the status 1 rows are not filtered by
        /// office. In both cases only rows of the given lent_type are returned.
        /// </summary>
        public IList<TrxBN_Lent> GetMyReqBNLoanApproval_List(long userid, long officeid, int lent_type)
        {
            var newstatus = 1;
            var openstatus = 2;

            if (lent_type == 1)
            {
                var result = (from req_bn in context.TrxBN_Lents
                              join req_bn_status in context.TrxBN_LentStatuss
                            on req_bn.Id equals req_bn_status.Id
                              where (req_bn_status.Open_By == userid && req_bn_status.Status == openstatus && req_bn.Lent_Type == lent_type) ||
                              (req_bn.Office_To_Id == officeid && req_bn_status.Status == newstatus && req_bn.Lent_Type == lent_type)
                              select req_bn).ToList();

                return result;
            }
            else
            {
                var result = (from req_bn in context.TrxBN_Lents
                              join req_bn_status in context.TrxBN_LentStatuss
                            on req_bn.Id equals req_bn_status.Id
                              where (req_bn_status.Open_By == userid && req_bn_status.Status == openstatus && req_bn.Lent_Type == lent_type) ||
                              (req_bn_status.Status == newstatus && req_bn.Lent_Type == lent_type)
                              select req_bn).ToList();

                return result;
            }
        }

        public TrxBN_Lent Get_Lents_ByREID(long RE_ID)
        {
            // Returns null when no row has this RE_ID, or the first match if several do.
            return context.TrxBN_Lents.Where(x=>x.RE_ID == RE_ID).FirstOrDefault();
        }

        public IList<TrxBN_Lent> GetReqBNLoan_List(DateTime dtdari, DateTime dtsampai, long officeId, List<long> ListOffice, int trxStatus, int approvalStatus)
        {
            // The end date moves forward one day so that the whole end day is included. For
            // example, an end of midnight on day 5 becomes midnight on day 6, which keeps rows
            // created during day 5.
            dtsampai = dtsampai.AddDays(1);

            IList<TrxBN_Lent> result = null;

            // A non-empty office list keeps rows whose source or destination office is in it. An
            // empty list skips the office filter, and a null list throws here.
            if (ListOffice.Count > 0)
            {
                // A trxStatus or approvalStatus of 0 turns that filter off.
                var temp = (from req_bn in context.TrxBN_Lents
                              join req_bn_status in context.TrxBN_LentStatuss
                            on req_bn.Id equals req_bn_status.Id
                            where (ListOffice.Contains(req_bn.Office_To_Id) || ListOffice.Contains(req_bn.Office_From_Id)) && 
                                (req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai) 
                                && (trxStatus == 0 || req_bn_status.Status == trxStatus)
                                && (approvalStatus == 0 || req_bn_status.Approval_Status == approvalStatus)
                              select req_bn).ToList();

                result = temp.ToList();
            }
            else
            {
                var temp = (from req_bn in context.TrxBN_Lents
                              join req_bn_status in context.TrxBN_LentStatuss
                            on req_bn.Id equals req_bn_status.Id
                            where (req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai)
                                && (trxStatus == 0 || req_bn_status.Status == trxStatus)
                                && (approvalStatus == 0 || req_bn_status.Approval_Status == approvalStatus)
                              select req_bn).ToList();

                result = temp.ToList();
            }


            return result.ToList();
        }
    }
}
