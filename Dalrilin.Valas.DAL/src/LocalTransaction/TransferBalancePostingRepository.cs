/*
 * Queries and numbers TransferBalancePosting rows through the injected ValasContext. Searches
 * filter on DtmCrt and widen the end date by a day, and lookups match Adjustment_Code exactly or
 * against a list. GetNewReqNumber builds a code from a prefix, the current time and a random
 * suffix, then queries the table again until no row holds it. GetTbpToday fetches a courier's rows
 * as sender or receiver.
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
    public class TransferBalancePostingRepository : BaseRepository<TransferBalancePosting>, ITransferBalancePostingRepository
    {
        private ValasContext context;
        /// <summary>
        /// The context comes from the Unity registration named "ValasContext" and must be a
        /// ValasContext, or the cast throws InvalidCastException.
        /// </summary>
        public TransferBalancePostingRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = ((ValasContext)dbContext);
        }

        public IList<TransferBalancePosting> GetAdjustmentSearch_List(DateTime dtdari, DateTime dtsampai, string code_adjustment = null, int source = 0)
        {
            IList<TransferBalancePosting> items = null;
            IList<TransferBalancePosting> config = null;

            // Adding a day makes the inclusive upper bound cover the whole end day, up to the
            // following midnight.
            dtsampai = dtsampai.AddDays(1);

            // Filtering by code and source applies only when both are given. A null code is not
            // "", so null with a nonzero source filters by source alone.
            if (code_adjustment != "" && source != 0)
            {
                // A null code short-circuits the Contains test, leaving date and source; a
                // non-null code must appear somewhere in Adjustment_Code.
                config = this.context.TransferBalancePostings.Where(req_bn => req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai
                                                        && (code_adjustment == null || req_bn.Adjustment_Code.Contains(code_adjustment))
                                                        && (req_bn.Source == source)).ToList();
            }
            else
            {
                // Code and source are both ignored here, so source 0 with code "TBP" returns every
                // row in the date range.
                config = this.context.TransferBalancePostings.Where(req_bn => (req_bn.DtmCrt >= dtdari) && (req_bn.DtmCrt <= dtsampai)).ToList();
            }

            items = config.ToList();
            return items.ToList();
        }

        /// <summary>
        /// Source 2 gives prefix "BBA"; 1 and any other value give "TBP".
        /// </summary>
        public string GetNewReqNumber(int source = 1)
        {
            int Low = 1;
            int High = 999;
            Random rng = new Random();
            // Random.Next excludes its upper bound, so the suffix is 1 to 998 and is appended
            // unpadded as 1 to 3 digits.
            int mtrand = rng.Next(Low, High);

            string reqcode = "";
            switch (source)
            {
                case 1:
                    reqcode = "TBP";
                    break;
                case 2:
                    reqcode = "BBA";
                    break;
                default:
                    reqcode = "TBP";
                    break;
            }
            // The prefix is followed by local time as 14 digits (yyyyMMddHHmmss), so "TBP", the
            // timestamp and suffix 57 make a 19-character code.
            string randomtrans = string.Format(reqcode + "{0:yyyyMMddHHmmss}", DateTime.Now);

            string reqno_max = string.Format("{0}{1}", randomtrans, mtrand);
            string adjCode = this.context.TransferBalancePostings.Where(x => x.Adjustment_Code.Equals(reqno_max)).Select(p => p.Adjustment_Code).FirstOrDefault();
            // Each pass draws a new suffix and rereads the clock before querying again; the loop
            // ends once no row holds the candidate.
            while (!string.IsNullOrEmpty(adjCode))
            {
                mtrand = rng.Next(Low, High);
                switch (source)
                {
                    case 1:
                        reqcode = "TBP";
                        break;
                    case 2:
                        reqcode = "BBA";
                        break;
                    default:
                        reqcode = "TBP";
                        break;
                }
                randomtrans = string.Format(reqcode + "{0:yyyyMMddHHmmss}", DateTime.Now);
                reqno_max = string.Format("{0}{1}", randomtrans, mtrand);
                adjCode = this.context.TransferBalancePostings.Where(x => x.Adjustment_Code.Equals(reqno_max)).Select(p => p.Adjustment_Code).FirstOrDefault();
            }

            return reqno_max;
        }

        public IList<TransferBalancePosting> GetAdjustmentListByCode(List<string> AdjCode)
        {
            IList<TransferBalancePosting> items = null;

            // The list's Contains becomes a membership test on Adjustment_Code; an empty list
            // yields no rows.
            var config = this.context.TransferBalancePostings.Where(req_bn => AdjCode.Contains(req_bn.Adjustment_Code) );
            items = config.ToList();

            return items.ToList();
        }

        public TransferBalancePosting GetAdjustmentByCode(string AdjCode)
        {
            TransferBalancePosting items = null;

            // FirstOrDefault returns null when no row has this code; with several matches, which
            // one comes back is not ordered.
            var config = this.context.TransferBalancePostings.Where(req_bn => req_bn.Adjustment_Code == AdjCode);
            items = config.FirstOrDefault();

            return items;
        }

        public IList<TransferBalancePosting> GetList()
        {
            IList<TransferBalancePosting> items = null;

            var config = this.context.TransferBalancePostings.Select(req_bn => req_bn);
            items = config.ToList();
            return items.ToList();
        }

        public List<TransferBalancePosting> GetTbpToday(long courierId, DateTime df, DateTime dt)
        {
            // Both bounds are inclusive and used as given, with no day added; a row matches when
            // the courier is either FromUserId or ToUserId.
            List<TransferBalancePosting> QResult = this.context.TransferBalancePostings.Where(a =>
             a.DtmCrt >= df && a.DtmCrt <= dt && (a.FromUserId == courierId || a.ToUserId == courierId)
           ).ToList();
            return QResult;
        }
    }
}
