/*
 * Extends IRepository<EOD_GrossProfit> with a check for whether a date and office already have a
 * record, a list of office strings for a date, and period queries.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IEODGrossProfitRepository : IRepository<EOD_GrossProfit>
    {
        /// <summary>
        /// Dates travel as strings whose parameter names give the YYYYMMDD layout.
        /// </summary>
        bool HasRunEOD(string DT_YYYYMMDD, string officecode);
        List<string> OfficeHasProcess(string process_yyyymmdd);
        List<EOD_GrossProfit> GetEODGrossProfitByDate(string from_yyyymm);
        /// <summary>
        /// The same query as GetEODGrossProfitByDate, with an added office code filter.
        /// </summary>
        List<EOD_GrossProfit> GetEODGrossProfitByDateNOffice(string from_yyyymm, string kodeoffice);
    }
}
