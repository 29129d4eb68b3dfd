/*
 * Reads end-of-day HPSimulasi rows from the context's EOD_HutangPiutangs set, both to tell whether
 * an EOD run exists for a date and type and to list rows or office codes by date. The constructor
 * casts the injected context to ValasContext so each query can reach that set directly. Each list
 * method builds a LINQ query and runs it once with ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.DAL.Interface.UnitOfWork;
using Unity;
using System.Data.Entity;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL;
using Dalrilin.Valas.DAL.DBContext; 
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class EODHPSimulasiRepository : BaseRepository<EOD_HPSimulasi>, IEODHPSimulasiRepository
    {
        private ValasContext context;
        public EODHPSimulasiRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        public Boolean HasRunEOD(String DT_YYYYMMDD, String officecode, Int32 type)
        {
            Boolean res = false;
            // Any becomes an existence query, so the result is true as soon as one row has exactly
            // this date string and EOD type.
            if (context.EOD_HutangPiutangs.Any(x => (x.SummaryDateYYYYMMDD == DT_YYYYMMDD && x.EODType == type)))
            {
                res = true;
            }

            return res;
        }

        public List<String> OfficeHasProcess(String process_yyyymmdd)
        {
            List<String> result = null;

            // One office code is returned per matching row, with no Distinct, so an office with
            // several rows that day appears several times.
            IQueryable<String> outMessagesQueue = context.EOD_HutangPiutangs.Where(grossprofit => (grossprofit.SummaryDateYYYYMMDD == process_yyyymmdd)).Select(grossprofit => grossprofit.OfficeCode);

            result = outMessagesQueue.ToList();

            return result;
        }

        public List<EOD_HPSimulasi> GetEODGrossProfitByDate(String from_yyyymm)
        {
            List<EOD_HPSimulasi> result = null;

            // Contains is a substring match, so "202403" matches a SummaryDateYYYYMMDD of
            // "20240315" and returns every day of that month.
            IQueryable<EOD_HPSimulasi> outMessagesQueue = context.EOD_HutangPiutangs.Where(grossprofit => (grossprofit.SummaryDateYYYYMMDD.Contains(from_yyyymm)));;

            result = outMessagesQueue.ToList();

            return result;
        }

        public List<EOD_HPSimulasi> GetEODGrossProfitByDateNOffice(String from_yyyymm,string kodeoffice)
        {
            List<EOD_HPSimulasi> result = null;

            IQueryable<EOD_HPSimulasi> outMessagesQueue = context.EOD_HutangPiutangs.Where(grossprofit => (grossprofit.OfficeCode==kodeoffice && grossprofit.SummaryDateYYYYMMDD.Contains(from_yyyymm))); ;

            result = outMessagesQueue.ToList();

            return result;
        }
    }
}
