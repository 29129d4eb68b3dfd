/*
 * Declares EOD_RekapValas queries over IRepository<EOD_RekapValas>, filtering by office code,
 * currency code and date. Some date filters are strings and one takes DateTime bounds.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface IEODRekapValasRepository : IRepository<EOD_RekapValas>
    {
        IEnumerable<EOD_RekapValas> GetAllRekapValas();
        IList<EOD_RekapValas> GetAllRekapValasByOffice(string officecode);
        /// <summary>
        /// The date is a string, so its format is whatever caller and implementation agree on,
        /// unlike the DateTime bounds of GetAllRekapValasByRangeDateNOffice.
        /// </summary>
        IList<EOD_RekapValas> GetAllRekapValasByRangeDate(string eoddate);
        IList<EOD_RekapValas> GetAllRekapValasByRangeDateNCurrOffice(string eoddate, string curr_code, string officecode);
        /// <summary>
        /// Takes no parameters and returns an enumerable.
        /// </summary>
        IEnumerable<EOD_RekapValas> GetLastUpdateRekapList();
        IList<EOD_RekapValas> GetAllRekapValasByRangeDateNOffice(DateTime startdate, DateTime enddate, string officecode);
    }
}
