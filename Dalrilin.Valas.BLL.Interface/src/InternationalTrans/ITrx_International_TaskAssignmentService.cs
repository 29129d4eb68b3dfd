/*
 * Contract for Trx_International_TaskAssignment records and the carriers tied to them. Creating an
 * assignment also takes a default RefCountry. Lookups go by id, request date range, active state,
 * carrier or country, and flight routes come back as TaskAssignment_RutePenerbangan rows.
 * RangerBoarding and RangerLanding share one signature: a country code and an assignment id.
 */
using System;
using System.Collections.Generic;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_International_TaskAssignmentService
    {
        void CreateNewTaskAssignment(Trx_International_TaskAssignment TaskAssignment, RefCountry DefaultCountry);

        Trx_International_TaskAssignment GetTaskAssignment(long Id);

        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListByDate(DateTime tglrequest_from, DateTime tglrequest_to);

        /// <summary>
        /// Returns bare carrier ids as longs, not assignment objects.
        /// </summary>
        List<long> CarrierActiveList_ByCountry(long CountryId);

        List<long> CarrierActiveList_ByAllCountry();

        Trx_International_TaskAssignment GetCheckOutTask(long CarrierId);

        /// <summary>
        /// Takes the same carrier id as GetCheckOutTask; only the Active suffix tells the two
        /// apart.
        /// </summary>
        Trx_International_TaskAssignment GetCheckOutTaskActive(long CarrierId);

        IList<Trx_International_TaskAssignment> GetTaskAssignment_ListByActive();

        IList<Trx_International_TaskAssignment> TaskAssignmentActiveList_ByCountry(long CountryId);

        IList<TaskAssignment_RutePenerbangan> FlightRoute_Carrier(long _CarrierId);

        IList<TaskAssignment_RutePenerbangan> FlightRoute_AllCarrier();

        void RangerBoarding(string countrycode, long taskassignmentId);

        void RangerLanding(string countrycode, long taskassignmentId);
    }
}
