/*
 * Issues drop request numbers and reads drop/receive history rows. GetNewReqNumber checks
 * candidate codes against RequestDropBN_Code in the TrxBNDrops set, not against the history table
 * this repository is typed for, so the number is unique among drop requests.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Linq;
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNDropReceiveHistoryRepository : BaseRepository<TrxBNDropReceiveHistory>, IBNDropReceiveHistoryRepository
    {
        private ValasContext context;
        public BNDropReceiveHistoryRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        public String GetNewReqNumber()
        {
            Int32 minValue = 1;
            Int32 maxValue = 999;
            Random randomObject = new Random();
            // The suffix is 1 to 998 and is appended unpadded after RDE and a 14-digit timestamp.
            // The loop retries with a new time and number while the code is taken.
            Int32 randomInt = randomObject.Next(minValue, maxValue);
            String currentDates = String.Format("RDE{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            String reqno_max = String.Format("{0}{1}", currentDates, randomInt);
            String val = context.TrxBNDrops.Where(x => x.RequestDropBN_Code.Equals(reqno_max)).Select(p => p.RequestDropBN_Code).FirstOrDefault();
            while (!String.IsNullOrEmpty(val))
            {
                randomInt = randomObject.Next(minValue, maxValue);
                currentDates = String.Format("RDE{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = String.Format("{0}{1}", currentDates, randomInt);
                val = context.TrxBNDrops.Where(x => x.RequestDropBN_Code.Equals(reqno_max)).Select(p => p.RequestDropBN_Code).FirstOrDefault();
            }

            return reqno_max;
        }
        public TrxBNDropReceiveHistory GetHistoryByBnCode(string code)
        {
            // No ordering is applied, so when several rows share a DropBN_Code any one of them may
            // come back; null means none exists.
            IQueryable<TrxBNDropReceiveHistory> BN_Hist = context.TrxBNDropReceiveHistories.Where(req_bn => req_bn.DropBN_Code == code);

            return BN_Hist.FirstOrDefault();
        }
    }
}
