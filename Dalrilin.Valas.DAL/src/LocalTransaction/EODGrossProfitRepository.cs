/*
 * Answers end-of-day gross profit questions from the EODGrossProfits set, whose rows carry a
 * yyyyMMdd date string and an office code. One check tells whether a date has already been
 * summarised for an office, and another lists the offices summarised for a date. Two fetches
 * return rows by a partial date, one of them narrowed to a single office.
 */
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    using System;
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

    public class EODGrossProfitRepository : BaseRepository<EOD_GrossProfit>, IEODGrossProfitRepository
    {
        #region InitialConstructor
        private ValasContext context;
        public EODGrossProfitRepository(
            [Dependency("ValasContext")]
            IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        #endregion

        public Boolean HasRunEOD(string DT_YYYYMMDD,  string officecode)
        {
            Boolean result = false;
            // Any stops at the first matching row, so the result is true whether one row or many
            // match.
            if (context.EODGrossProfits.Any(x => x.SummaryDateYYYYMMDD == DT_YYYYMMDD && x.OfficeCode == officecode) == true)
            {
                result = true;
            }

            return result;
        }

        public List<string> OfficeHasProcess(string process_yyyymmdd)
        {
            List<string> result = null;
            // There is one entry per row and no de-duplication, so an office with several rows for
            // the date is listed several times.
            var rs =  context.EODGrossProfits.Where(grossprofit => grossprofit.SummaryDateYYYYMMDD == process_yyyymmdd).Select(grossprofit => grossprofit.OfficeCode);
            result = rs.ToList();
            return result;
        }

        public List<EOD_GrossProfit> GetEODGrossProfitByDate(string from_yyyymm)
        {
            List<EOD_GrossProfit> result = null;
            // Contains matches the argument anywhere in the date string, so a six-character yyyyMM
            // value returns every day of that month.
            var rs = context.EODGrossProfits.Where(grossprofit => grossprofit.SummaryDateYYYYMMDD.Contains(from_yyyymm));
            result = rs.ToList();
            return result;
        }

        public List<EOD_GrossProfit> GetEODGrossProfitByDateNOffice(string from_yyyymm, string kodeoffice)
        {
            List<EOD_GrossProfit> result = null;
            // The office must match exactly, while the date uses the same substring match as the
            // method above.
            var rs = context.EODGrossProfits.Where(grossprofit => grossprofit.OfficeCode == kodeoffice && grossprofit.SummaryDateYYYYMMDD.Contains(from_yyyymm));
            result = rs.ToList();
            return result;
        }

        #region End
    }
    #endregion
}
