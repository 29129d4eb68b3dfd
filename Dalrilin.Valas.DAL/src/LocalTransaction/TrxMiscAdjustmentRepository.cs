/*
 * Searches and numbers TrxMiscAdjustment rows through the injected ValasContext, following the
 * same pattern as the TransferBalancePosting repository but with different code prefixes and a
 * search whose code and source filters are never skipped. New codes join a prefix, a timestamp and
 * a random suffix, and are regenerated until no row in TrxMiscAdjustments holds them.
 */
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class TrxMiscAdjustmentRepository : BaseRepository<TrxMiscAdjustment>, ITrxMiscAdjustmentRepository
    {
        private ValasContext context;
        public TrxMiscAdjustmentRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = ((ValasContext)dbContext);
        }

        public IList<TrxMiscAdjustment> GetAdjustmentSearch_List(DateTime dtdari, DateTime dtsampai, string code_adjustment, int source)
        {
            IList<TrxMiscAdjustment> items = null;
            // The extra day lets the inclusive bound cover the whole end day.
            dtsampai = dtsampai.AddDays(1);
            // Unlike the TransferBalancePosting search, code and source are not optional: source 0
            // matches only rows whose Source is 0.
            var config = this.context.TrxMiscAdjustments.Where(req_bn => req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai
                                                        && req_bn.Adjustment_Code.Contains(code_adjustment)
                                                        && (req_bn.Source == source));
            items = config.ToList();
            return items.ToList();
        }

        /// <summary>
        /// Source 1 gives "BAD", 2 gives "BBA", any other value "CBP"; "BBA" is also a
        /// TransferBalancePosting prefix, but uniqueness is checked only in TrxMiscAdjustments.
        /// </summary>
        public string GetNewReqNumber(int source = 1)
        {
            int Low = 1;
            int High = 999;
            Random rng = new Random();
            // The suffix is 1 to 998, since Random.Next excludes 999, and is appended without
            // padding.
            int mtrand = rng.Next(Low, High);

            string reqcode = "";
            switch (source)
            {
                case 1:
                    reqcode = "BAD";
                    break;
                case 2:
                    reqcode = "BBA";
                    break;
                default:
                    reqcode = "CBP";
                    break;
            }
            string randomtrans = string.Format(reqcode + "{0:yyyyMMddHHmmss}", DateTime.Now);

            string reqno_max = string.Format("{0}{1}", randomtrans, mtrand);
            string adjCode = this.context.TrxMiscAdjustments.Where(x => x.Adjustment_Code.Equals(reqno_max)).Select(p => p.Adjustment_Code).FirstOrDefault();
            // Each retry draws a new suffix and rereads the clock, and the loop stops once the
            // query finds no row with the candidate.
            while (!string.IsNullOrEmpty(adjCode))
            {
                mtrand = rng.Next(Low, High);
                switch (source)
                {
                    case 1:
                        reqcode = "BAD";
                        break;
                    case 2:
                        reqcode = "BBA";
                        break;
                    default:
                        reqcode = "CBP";
                        break;
                }
                randomtrans = string.Format(reqcode + "{0:yyyyMMddHHmmss}", DateTime.Now);
                reqno_max = string.Format("{0}{1}", randomtrans, mtrand);
                adjCode = this.context.TrxMiscAdjustments.Where(x => x.Adjustment_Code.Equals(reqno_max)).Select(p => p.Adjustment_Code).FirstOrDefault();
            }

            return reqno_max;
        }

        public IList<TrxMiscAdjustment> GetAdjustmentListByCode(List<string> AdjCode)
        {
            IList<TrxMiscAdjustment> items = null;
            
            // Matches rows whose Adjustment_Code is any entry in the list; an empty list returns
            // no rows.
            var config = this.context.TrxMiscAdjustments.Where(req_bn => AdjCode.Contains(req_bn.Adjustment_Code));
            items = config.ToList();
            return items.ToList();
        }
    }
}
