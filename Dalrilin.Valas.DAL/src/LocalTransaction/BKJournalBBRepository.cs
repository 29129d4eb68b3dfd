/*
 * Reads journal rows and builds new request codes for the Valas context. The class keeps the
 * injected context as a ValasContext and queries two sets through it: BK_Journal_BBs, which is the
 * base repository's entity type, and BK_Journals. Each of the two code generators joins a prefix,
 * the current time and a random number. It then queries the matching set and retries until no row
 * holds that code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using System.Data.Entity;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using System.Data.Entity.Infrastructure;
using Dalrilin.DAL;
using Dalrilin.DomainModel;
using System.Data;
using Unity;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BKJournalBBRepository : BaseRepository<BK_Journal_BB>, IBKJournalBBRepository
    {
        private ValasContext context;

        public BKJournalBBRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // This is the same object that was passed to the base class, cast once so the typed
            // sets can be queried. A context of another type makes the constructor throw
            // InvalidCastException.
            context = (ValasContext)dbContext;
        }

        public string GetNewReqNumber()
        {

            var min = 1;
            var max = 999;

            Random rdm = new Random();
            // Next excludes max, so the suffix runs from 1 to 998 and is not zero-padded. A suffix
            // of 7 gives JBB, then 14 timestamp digits, then 7. A suffix of 415 gives the same
            // prefix ending in 415.
            var randomNumber = rdm.Next(min, max);

            var requestpekab = string.Format("JBB{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", requestpekab, randomNumber);
            var checkCode = context.BK_Journal_BBs.Where(x => x.CODE.Equals(reqno_max)).Select(p => p.CODE).FirstOrDefault();


            // Each retry reads DateTime.Now again, so both the timestamp and the suffix can change
            // between tries. The loop ends only when the query finds no row with that CODE.
            while (!string.IsNullOrEmpty(checkCode))
            {
                randomNumber = rdm.Next(min, max);
                requestpekab = string.Format("JBB{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", requestpekab, randomNumber);
                checkCode = context.BK_Journal_BBs.Where(x => x.CODE.Equals(reqno_max)).Select(p => p.CODE).FirstOrDefault();
            }


            return reqno_max;
        }

        public string GetNewReqNumberJournal()
        {

            var min = 1;
            var max = 999;

            Random rdm = new Random();
            var randomNumber = rdm.Next(min, max);

            var requestpekab = string.Format("JO{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", requestpekab, randomNumber);
            // This uses the same scheme as GetNewReqNumber, but with the prefix JO and checked
            // against BK_Journals instead of BK_Journal_BBs.
            var checkCode = context.BK_Journals.Where(x => x.CODE.Equals(reqno_max)).Select(p => p.CODE).FirstOrDefault();


            while (!string.IsNullOrEmpty(checkCode))
            {
                randomNumber = rdm.Next(min, max);
                requestpekab = string.Format("JO{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", requestpekab, randomNumber);
                checkCode = context.BK_Journals.Where(x => x.CODE.Equals(reqno_max)).Select(p => p.CODE).FirstOrDefault();
            }


            return reqno_max;
        }

        public BK_Journal_BB GetBB_by_RefTrxNo(string trxNo)
        {
            // FirstOrDefault returns null when no row matches. With several matches and no
            // ordering, the database decides which row comes back.
            return context.BK_Journal_BBs.Where(x => x.TRX_NO == trxNo).FirstOrDefault();
        }
        public BK_Journal_BB GetBB_by_RefTrxId(long trxId)
        {
            return context.BK_Journal_BBs.Where(x => x.TRX_ID == trxId).FirstOrDefault();
        }

        public List<BK_Journal_BB> GetBB_by_Code(string Code)
        {
            return context.BK_Journal_BBs.Where(x => x.CODE == Code).ToList();
        }

        public List<BK_Journal_BB> GetListBB(string officeCode = "")
        {
            // Every row is loaded first. When officeCode is not the default empty string, a
            // second, filtered query replaces that list.
            var query = context.BK_Journal_BBs.ToList();
            if (officeCode != "")
            {
                query = context.BK_Journal_BBs.Where(x => x.OFFICE_CODE == officeCode).ToList();
            }
            return query;
        }

        public List<BK_Journal> GetJournals_by_RefTrxNo(string trxNo)
        {
            return context.BK_Journals.Where(x => x.TRX_NO == trxNo).ToList();
        }

        public BK_Journal GetJournal_by_id(long id)
        {
            return context.BK_Journals.Where(x => x.Id == id).FirstOrDefault();
        }

        public List<BK_Journal> GetListJournalByCurrCode(string currCode)
        {
            return context.BK_Journals.Where(x => x.CURRENCY_CODE == currCode).ToList();
        }

        public List<BK_Journal> GetJournals_by_date(DateTime startDate, DateTime endDate)
        {
            // Both bounds on DtmCrt are inclusive, and rows with IS_FOR_VOID set are left out.
            return context.BK_Journals.Where(x => x.DtmCrt >= startDate && x.DtmCrt <= endDate && x.IS_FOR_VOID == false).ToList();
        }




    }
}
