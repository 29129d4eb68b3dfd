/*
 * Declares data access for Trx_International_TaskAssignment records on top of IRepository. It
 * covers number generation, lookup by number and date-range listing. Several further listings
 * return assignments that have not checked in, narrowed by country id or over all countries.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_International_TaskAssignmentRepository : IRepository<Trx_International_TaskAssignment>
    {
        string GetNewReqNumber_InternationalTaskAssignment();
        Trx_International_TaskAssignment GetInternationalTaskAssignment_ByNumber(string _TaskAssignmentNo);
        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListByRangeDate(DateTime dtdari, DateTime dtsampai);

        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckIn();
        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInByCountry(long CountryId);

        /// <summary>
        /// Each of these mirrors a listing above with NActive added to its name. The interface
        /// states no filter, so any difference between the pair lies in the implementation.
        /// </summary>
        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInNActive();
        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInByCountryNActive(long CountryId);

        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInAllCountry();
        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListNotCheckInAllCountryNActive();

        /// <summary>
        /// Returns a single assignment for one carrier id rather than a list, so an implementation
        /// must settle on one result when several rows match.
        /// </summary>
        Trx_International_TaskAssignment GetCheckOut_ByCarrier(long _CarrierId);
        Trx_International_TaskAssignment GetCheckOut_ByCarrierActive(long _CarrierId);
        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListActiveInAllCountry();
    }
}
