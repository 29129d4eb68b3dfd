/*
 * Reads daily currency-rate summaries from ValasContext for one day or an inclusive day range, or
 * follows them to their detailed HistCurrRate rows. Each date argument first has its time of day
 * removed, so comparisons run against midnight values.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class SummaryCurrRate_Repository : BaseRepository<Dalrilin.Valas.DomainModel.CurrencyRate.SummaryCurrRate>, Dalrilin.Valas.DAL.Interface.CurrencyRate.ISummaryCurrRate_Repository
    {
        private ValasContext context;
        public SummaryCurrRate_Repository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }
        public IList<SummaryCurrRate> GetSummaryCurrRateAllList()
        {

            var data = context.SummaryCurrRates.ToList();
            return data;
        }


        public IList<SummaryCurrRate> GetSummaryCurrRateByDate(DateTime dtvalue)
        {
            IList<SummaryCurrRate> data = null;
            // Dropping the time means an input at 14:30 on day D looks for SummaryDate equal to D
            // at 00:00. Rows stored with a time part do not match this equality.
            dtvalue = new DateTime(dtvalue.Year, dtvalue.Month, dtvalue.Day, 0, 0, 0);
            var summaryratelist = context.SummaryCurrRates.Where(sumcurrrate => sumcurrrate.SummaryDate == dtvalue);
            data = summaryratelist.ToList();
            return data;
        }

        public IList<HistCurrRate> GetSummaryHistCurrRateByDateRange(DateTime dtfrom, DateTime dtto)
        {
            IList<HistCurrRate> data = null;
            dtfrom = new DateTime(dtfrom.Year, dtfrom.Month, dtfrom.Day, 0, 0, 0);
            dtto = new DateTime(dtto.Year, dtto.Month, dtto.Day, 0, 0, 0);
            // The inner join links each summary's HistUpd_Id to the update header id on
            // HistCurrRate and returns the rate rows themselves. If two summaries in range share
            // one HistUpd_Id, that update's rates appear twice.
            var summaryratelist = (from sumcurrrate in context.SummaryCurrRates
                                   join histcurr in context.HistCurrRates on sumcurrrate.HistUpd_Id equals histcurr.HistCurrRateUpdHId
                                   where sumcurrrate.SummaryDate >= dtfrom && sumcurrrate.SummaryDate <= dtto
                                   select histcurr);
            data = summaryratelist.ToList();
            return data;
        }

        public IList<SummaryCurrRate> GetSummaryCurrRateByDateRange(DateTime dtfrom, DateTime dtto)
        {
            IList<SummaryCurrRate> data = null;
            dtfrom = new DateTime(dtfrom.Year, dtfrom.Month, dtfrom.Day, 0, 0, 0);
            // dtto becomes midnight of its day. A summary dated later on that day falls outside
            // the inclusive range unless it is stored at midnight.
            dtto = new DateTime(dtto.Year, dtto.Month, dtto.Day, 0, 0, 0);
            var summaryratelist = context.SummaryCurrRates.Where(sumcurrrate => sumcurrrate.SummaryDate >= dtfrom && sumcurrrate.SummaryDate <= dtto);
            data = summaryratelist.ToList();
            return data;
        }
    }
}
