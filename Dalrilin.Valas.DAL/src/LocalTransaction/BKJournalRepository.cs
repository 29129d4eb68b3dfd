/*
 * Reads and creates keys for journal records in the BK_Journals set of the Valas context. The
 * constructor keeps the injected context cast to ValasContext so queries can reach the typed sets,
 * while the base repository gets the same instance. GetNewReqNumberJournal produces a journal code
 * that no stored row uses yet; the other methods are plain filtered reads.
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
using System.Collections.Generic;
using System.Data;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BKJournalRepository : BaseRepository<BK_Journal>, IBKJournalRepository
    {
        private ValasContext context;
        public BKJournalRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            // Throws InvalidCastException if the container supplies a context of another type.
            this.context = (ValasContext)dbContext;
        }

        public String GetNewReqNumberJournal()
        {
            Int32 minValue = 1;
            Int32 maxValue = 999;
            Random randomObject = new Random();
            // Next excludes its upper bound, so the suffix is 1 to 998, and it is appended without
            // padding.
            Int32 randomInt = randomObject.Next(minValue, maxValue);
            String currentDates = String.Format("JO{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            String reqno_max = String.Format("{0}{1}", currentDates, randomInt);
            String val = context.BK_Journals.Where(x => x.CODE.Equals(reqno_max)).Select(p => p.CODE).FirstOrDefault();
            // Repeats with a fresh clock reading and a new number until no journal has that CODE;
            // for example JO, a 14-digit timestamp and 57 give an 18-character code.
            while (!String.IsNullOrEmpty(val))
            {
                randomInt = randomObject.Next(minValue, maxValue);
                currentDates = String.Format("JO{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = String.Format("{0}{1}", currentDates, randomInt);
                val = context.BK_Journals.Where(x => x.CODE.Equals(reqno_max)).Select(p => p.CODE).FirstOrDefault();
            }

            return reqno_max;
        }

        public List<BK_Journal> GetJournals_by_RefTrxNo(String trxNo)
        {
            return context.BK_Journals.Where(x => x.TRX_NO == trxNo).ToList();
        }

        public BK_Journal GetJournal_by_id(long id)
        {
            return context.BK_Journals.Where(x => x.Id == id).FirstOrDefault();
        }

        public List<BK_Journal> GetListJournalByCurrCode(String currCode)
        {
            return context.BK_Journals.Where(x => x.CURRENCY_CODE == currCode).ToList();
        }

    }
}
