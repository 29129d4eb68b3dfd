/*
 * Reads office transfer records (TrxBN_Office) and creates request codes for them, using the typed
 * ValasContext kept since construction. The two generators build a code from a prefix, a timestamp
 * set a few seconds before the current time and a random number. They query TrxBN_Offices and
 * retry until the code is unused. The listing methods join each transfer to the
 * TrxBN_OfficeStatuses row that shares its Id, then filter by status, office, user or transfer
 * type. The daily report method also splits each transfer into its lines.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNOfcTransRepository : BaseRepository<TrxBN_Office>, IBNOfcTransRepository
    {
        /// <summary>
        /// The same object passed to the base constructor, held as ValasContext so the queries can
        /// reach TrxBN_Offices and TrxBN_OfficeStatuses directly.
        /// </summary>
        private ValasContext context;

        /// <summary>
        /// Unity injects the IDbContext registered under the name "ValasContext"; the cast throws
        /// InvalidCastException if the resolved object is of another IDbContext type.
        /// </summary>
        public BNOfcTransRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Builds "BS", then the current time moved back 5 to 60 seconds as yyyyMMddHHmmss, then an
        /// unpadded number from 1 to 998, so codes vary in length. Example: a draw of 0.5 gives 0.5
        /// × (−55) − 5 = −32.5, which Math.Round takes to −32 because ties go to the even number.
        /// </summary>
        public string GetNewReqNumber_SellBN()
        {
            DateTime now = DateTime.Now;
            Random random = new Random();
            int num1 = 1;
            int num2 = 999;
            double num3 = -5;
            double num4 = -60;
            double Second = Math.Round(random.NextDouble() * (num4 - num3) + num3);
            int RequestNum = random.Next(num1, num2);
            // num1 is 1, so the prefix is always "BS".
            string str1 = num1 > 0 ? "BS" : "";
            string str2 = str1.Insert(str1.Length, string.Format("{0:yyyyMMddHHmmss}", now.AddSeconds(Second)));
            string reqno_max = string.Format("{0}{1}", str2, RequestNum);
            string reqno_upload = this.context.TrxBN_Offices.Where(x => x.TrxBN_OFC_Code.Equals(reqno_max)).Select(p => p.TrxBN_OFC_Code).FirstOrDefault();

            // A non-empty result means a transfer already has this code. Each retry draws a new
            // offset and a new number but keeps the same now, and the loop ends only when an
            // unused code is found.
            while (!string.IsNullOrEmpty(reqno_upload))
            {
                Second = Math.Round(random.NextDouble() * (num4 - num3) + num3);
                RequestNum = random.Next(num1, num2);
                str1 = num1 > 0 ? "BS" : "";
                str2 = str1.Insert(str1.Length, string.Format("{0:yyyyMMddHHmmss}", now.AddSeconds(Second)));
                reqno_max = string.Format("{0}{1}", str2, RequestNum);
                reqno_upload = this.context.TrxBN_Offices.Where(x => x.TrxBN_OFC_Code.Equals(reqno_max)).Select(p => p.TrxBN_OFC_Code).FirstOrDefault();
            }
            return reqno_max;
        }
        /// <summary>
        /// Same scheme as GetNewReqNumber_SellBN with the prefix "BB", checked against the same
        /// TrxBN_OFC_Code column.
        /// </summary>
        public string GetNewReqNumber_BuyBN()
        {
            DateTime now = DateTime.Now;
            Random random = new Random();
            int num1 = 1;
            int num2 = 999;
            double num3 = -5;
            double num4 = -60;
            double Second = Math.Round(random.NextDouble() * (num4 - num3) + num3);
            int RequestNum = random.Next(num1, num2);
            string str1 = num1 > 0 ? "BB" : "";
            string str2 = str1.Insert(str1.Length, string.Format("{0:yyyyMMddHHmmss}", now.AddSeconds(Second)));
            string reqno_max = string.Format("{0}{1}", str2, RequestNum);
            string reqno_upload = this.context.TrxBN_Offices.Where(x => x.TrxBN_OFC_Code.Equals(reqno_max)).Select(p => p.TrxBN_OFC_Code).FirstOrDefault();

            while (!string.IsNullOrEmpty(reqno_upload))
            {
                Second = Math.Round(random.NextDouble() * (num4 - num3) + num3);
                RequestNum = random.Next(num1, num2);
                str1 = num1 > 0 ? "BB" : "";
                str2 = str1.Insert(str1.Length, string.Format("{0:yyyyMMddHHmmss}", now.AddSeconds(Second)));
                reqno_max = string.Format("{0}{1}", str2, RequestNum);
                reqno_upload = this.context.TrxBN_Offices.Where(x => x.TrxBN_OFC_Code.Equals(reqno_max)).Select(p => p.TrxBN_OFC_Code).FirstOrDefault();
            }
            return reqno_max;
        }

        /// <summary>
        /// Returns transfers of type transtype in one of two cases: status 2 with Open_By equal to
        /// userid, or status 1 with Office_To_Id equal to officeid. The inner join leaves out any
        /// transfer that has no status row with the same Id.
        /// </summary>
        public IList<TrxBN_Office> GetMyReqBNOfficeTransApproval_List(long userid, long officeid, int transtype)
        {
            int newstatus = 1;
            int openstatus = 2;

            var data = (from req_bn in this.context.TrxBN_Offices
                        join req_bn_status in this.context.TrxBN_OfficeStatuses on req_bn.Id equals req_bn_status.Id
                        where 
                              (req_bn_status.Open_By == userid && req_bn_status.Status == openstatus && req_bn.Office_Trans_Type == transtype) ||
                              (req_bn.Office_To_Id == officeid && req_bn_status.Status == newstatus && req_bn.Office_Trans_Type == transtype)
                        select req_bn).ToList();
            return data;
        }

        /// <summary>
        /// Loads every transfer whose TrxBN_OFC_Code is in BN_Code. An empty list gives an empty
        /// result, and codes that match no transfer are simply absent.
        /// </summary>
        public IList<TrxBN_Office> GetTrxBNOfficeListByCode(List<string> BN_Code)
        {
            IList<TrxBN_Office> result = null;
            List<TrxBN_Office> offices = (this.context.TrxBN_Offices
                .Where(a => BN_Code.Contains(a.TrxBN_OFC_Code))).ToList();

            result = offices.ToList();

            return result;
        }

        /// <summary>
        /// One row per line of the transfers from or to the office that are approved (status 3)
        /// and not void, created from dtfrom to dtto (both inclusive). TrxTypeCode holds
        /// Office_Trans_Type as text.
        /// </summary>
        public IList<DailyTransactionMain> GetBNOfficeOK(DateTime dtfrom, DateTime dtto, string officeCode)
        {
            int closestatus = 3;
            // The second from clause yields one row per TrxBN_OFCD line, so an approved transfer
            // with no lines adds nothing to the result.
            var lines = (from req_bn in this.context.TrxBN_Offices
                         join req_bn_status in this.context.TrxBN_OfficeStatuses on req_bn.Id equals req_bn_status.Id
                         from line in req_bn.TrxBN_OFCD
                         where (req_bn.Office_From_Code == officeCode || req_bn.Office_To_Code == officeCode)
                               && req_bn.DtmCrt >= dtfrom && req_bn.DtmCrt <= dtto
                               && req_bn_status.Status == closestatus && req_bn_status.IsVoid == false
                         select new { req_bn.Id, LineId = line.Id, req_bn.TrxBN_OFC_Code, line.Amount, req_bn.Office_Trans_Type, req_bn.DtmCrt }).ToList();

            // The mapping runs in memory on the rows already loaded by ToList, so ToString and the
            // dd-MM-yyyy format are applied by .NET, not by the query.
            return lines.Select(x => new DailyTransactionMain
            {
                TrxLocalHId = x.Id,
                TrxDetilId = x.LineId,
                Trx_No = x.TrxBN_OFC_Code,
                Trx_Amount = x.Amount,
                TrxTypeCode = x.Office_Trans_Type.ToString(),
                TglTrans = x.DtmCrt,
                TglTransFormat = string.Format("{0:dd-MM-yyyy}", x.DtmCrt)
            }).ToList();
        }
    }
}
