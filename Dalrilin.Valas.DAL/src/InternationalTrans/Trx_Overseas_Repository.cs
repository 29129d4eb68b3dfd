/*
 * Repository for overseas-transaction headers. It builds new header and detail numbers by trying
 * random candidates until one is unused, and looks headers up by number, agent and creation date.
 * Detail rows are listed by carrier and creation date. All queries run against the shared
 * ValasContext injected under the name "ValasContext". Single-row lookups return the first match
 * or null.
 */
using Unity;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_Overseas_Repository : BaseRepository<Trx_Overseas>, ITrx_Overseas_Repository
    {
        private ValasContext context;
        public Trx_Overseas_Repository([Dependency("ValasContext")] Dalrilin.DAL.IDbContext dbContext) : base(dbContext)
        {
            this.context = (DBContext.ValasContext)dbContext;
        }

        /// <summary>
        /// Builds a header number from "OT", the local time as yyyyMMddHHmmss and a random suffix,
        /// then checks TrxOverseas for an existing row with that number.
        /// </summary>
        public string GetNewReqNumber_Overseas()
        {
            Int32 aMin = 1;
            Int32 aMax = 999;
            Random random = new Random();
            Int32 dRand;
            // Random.Next excludes its upper bound, so the suffix runs from 1 to 998 and is not
            // zero-padded. For example, a suffix of 7 makes a 17-character number and a suffix of
            // 998 makes a 19-character one.
            dRand = random.Next(aMin, aMax);
            string a = string.Format("OT{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", a, dRand);

            string result = this.context.TrxOverseas.Where(x => x.TrxOverseas_No.Equals(reqno_max)).Select(p => p.TrxOverseas_No).FirstOrDefault();
            // A non-empty result means the candidate is taken. Both the time and the suffix are
            // regenerated and checked again until no existing row matches.
            while (!string.IsNullOrEmpty(result))
            {
                dRand = random.Next(aMin, aMax);
                a = string.Format("OT{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", a, dRand);
                result = this.context.TrxOverseas.Where(x => x.TrxOverseas_No.Equals(reqno_max)).Select(p => p.TrxOverseas_No).FirstOrDefault();
            }

            return reqno_max;
        }
        /// <summary>
        /// Works the same way as GetNewReqNumber_Overseas, but uses the prefix "OVD" and checks
        /// Overseas_TransCode_No in TrxOverseasDetails, so numbers run from 18 to 20 characters.
        /// </summary>
        public string GetNewReqNumber_OverseasDetail()
        {
            Int32 aMin = 1;
            Int32 aMax = 999;
            Random random = new Random();
            Int32 dRand;
            dRand = random.Next(aMin, aMax);
            string a = string.Format("OVD{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", a, dRand);

            string result = this.context.TrxOverseasDetails.Where(x => x.Overseas_TransCode_No.Equals(reqno_max)).Select(p => p.Overseas_TransCode_No).FirstOrDefault();
            while (!string.IsNullOrEmpty(result))
            {
                dRand = random.Next(aMin, aMax);
                a = string.Format("OVD{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", a, dRand);
                result = this.context.TrxOverseasDetails.Where(x => x.Overseas_TransCode_No.Equals(reqno_max)).Select(p => p.Overseas_TransCode_No).FirstOrDefault();
            }

            return reqno_max;
        }

        public Trx_Overseas GetOverseas_ByNumber(string _OverseasNo)
        {
            Trx_Overseas item = this.context.TrxOverseas.Where(a => a.TrxOverseas_No == _OverseasNo).FirstOrDefault();
            return item;
        }

        public Trx_Overseas GetTodayOverseas_ByAgent(long _AgentId)
        {
            // The agent date is matched as a ddMMyyyy string with no separators, built from local
            // time. Rows stored in any other layout will not match.
            string todayformat = string.Format("{0:ddMMyyyy}", DateTime.Now);
            // Returns at most one header for the agent on that day, whichever the database yields
            // first.
            Trx_Overseas item = this.context.TrxOverseas.Where(a => a.Agent_Date_DDMMYYYY == todayformat & a.Agent_Id == _AgentId).FirstOrDefault();
            return item;
        }

        public List<Trx_Overseas> GetOverseas_ByAgentDateFromTo(long _AgentId, DateTime df, DateTime dt)
        {
            // Both bounds are inclusive and compared against DtmCrt, so the caller chooses the
            // exact window.
            List<Trx_Overseas> item = this.context.TrxOverseas.Where(a => a.DtmCrt >= df && a.DtmCrt <= dt && a.Agent_Id == _AgentId).ToList();
            return item;
        }

        public List<Trx_Overseas_D> GetOverseasDetailToday(long courierId, DateTime df, DateTime dt)
        {
            // Despite the method name, the window comes from df and dt rather than the current
            // day. It selects details whose AssignCarrierId equals courierId.
            List<Trx_Overseas_D> item = this.context.TrxOverseasDetails.Where(a => a.DtmCrt >= df && a.DtmCrt <= dt && a.AssignCarrierId == courierId).ToList();
            return item;
        }
    }
}
