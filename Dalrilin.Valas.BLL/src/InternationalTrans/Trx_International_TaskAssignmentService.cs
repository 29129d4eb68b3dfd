/*
 * Manages international task assignments for carriers (rangers): creating an assignment with its
 * flight route, querying active or checked-out assignments and their routes, and stamping boarding
 * and landing per country. Creation first refuses a carrier that still has an assignment without
 * check-in. It then builds the route rows and saves everything with one unit-of-work commit.
 * Boarding and landing load the assignment by id, pick the route row whose country code matches,
 * reject a repeat of the same step, and update only that row. Writes create a unit of work from
 * the factory, call the repositories, then commit; reads go straight to the repository.
 */
namespace Dalrilin.Valas.BLL.InternationalTrans
{
    using System.Collections.Generic;
    using Unity;
    using Dalrilin.BLL;
    using Dalrilin.DAL.Interface.UnitOfWork;
    using Dalrilin.Exception;
    using System.Linq;
    using Dalrilin.Valas.BLL.Interface.InternationalTrans;
    using Dalrilin.Valas.DAL.Interface.InternationalTrans;
    using Dalrilin.Valas.DomainModel.InternationalTrans;
    using System;
    using System.ComponentModel.DataAnnotations;
    using Dalrilin.DomainModel.Enums;
    using System.Linq.Expressions;
    using Dalrilin.Valas.DomainModel;

    public class Trx_International_TaskAssignmentService : PagingService, ITrx_International_TaskAssignmentService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_International_TaskAssignmentRepository m_InternationalTaskAssignmentRepository;
        private readonly ITrx_CheckIn_Repository m_CheckInRepository;
        private readonly ITrx_International_TaskAssignment_CountriesRepository m_InternationalCountryRepository;
        private readonly ITaskAssignment_RouteRepository m_RutePenerbanganRepository;

        /// <summary>
        /// The unit-of-work factory is resolved by Unity under the named registration
        /// ValasContextUoW, so every commit in this service goes through that registration; the
        /// repositories are injected unnamed.
        /// </summary>
        public Trx_International_TaskAssignmentService([Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory, ITrx_International_TaskAssignmentRepository _Trx_International_TaskAssignmentRepository,
            ITrx_CheckIn_Repository _CheckInRepository, ITrx_International_TaskAssignment_CountriesRepository _InternationalCountryRepository,
            ITaskAssignment_RouteRepository _RutePenerbanganRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_InternationalTaskAssignmentRepository = _Trx_International_TaskAssignmentRepository;
            this.m_CheckInRepository = _CheckInRepository;
            this.m_InternationalCountryRepository = _InternationalCountryRepository;
            this.m_RutePenerbanganRepository = _RutePenerbanganRepository;
        }

        public void CreateNewTaskAssignment(Trx_International_TaskAssignment TaskAssignment, Dalrilin.CommBus.DomainModel.RefCountry DefaultCountry)
        {
            // The availability check runs before any field is stamped or a number is requested, so
            // a rejected carrier leaves the passed object unchanged.
            ValidateCarrierActive(TaskAssignment);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            // Creation time, a repository-generated number and a new status record set to
            // Processing are written onto the caller's object, replacing whatever it carried.
            TaskAssignment.Tgl_TaskAssignment = System.DateTime.Now;
            TaskAssignment.TaskAssignment_Number = m_InternationalTaskAssignmentRepository.GetNewReqNumber_InternationalTaskAssignment();
            TaskAssignment.TrxInternationalTaskAssignmentStatus = new Trx_International_TaskAssignment_Status();
            TaskAssignment.TrxInternationalTaskAssignmentStatus.Status = (int)TaskAssignmentStatus.Processing;

            // The route always begins with the default country flagged as the start, and each
            // assignment country follows in enumeration order. For example, a default country plus
            // two selected countries gives three route rows, only the first marked as start.
            var taskAssignment_RouteFlights = new List<TaskAssignment_RutePenerbangan>();
            taskAssignment_RouteFlights.Add(new TaskAssignment_RutePenerbangan
            {
                Ref_CountryId = DefaultCountry.RefCountryId,
                Country_Code = DefaultCountry.CountryCode,
                Country_Name = DefaultCountry.CountryName,
                TrxInternationalTaskAssignment = TaskAssignment,
                CarrierId = TaskAssignment.Carrier_Id,
                IsStartCountry = true
            });

            // tarik route dari definisi national countries untuk assignment ini
            foreach (var country in TaskAssignment.TrxInternationalTaskAssignmentCountries)
            {
                // Each row copies the country identity from the assignment's country entry and
                // takes the carrier id from the assignment, so every row of one route shares a
                // carrier.
                taskAssignment_RouteFlights.Add(new TaskAssignment_RutePenerbangan
                {
                    Ref_CountryId = country.Ref_CountryId,
                    Country_Code = country.Country_Code,
                    Country_Name = country.Country_Name,
                    TrxInternationalTaskAssignment = TaskAssignment,
                    CarrierId = TaskAssignment.Carrier_Id,
                    IsStartCountry = false
                });
            }
            // The routes are attached to the assignment before Create, and the single Commit
            // afterwards is the only save in this method.
            TaskAssignment.TaskAssignment_RouteFlights = taskAssignment_RouteFlights;
            m_InternationalTaskAssignmentRepository.Create(TaskAssignment);
            unitOfWork.Commit();
        }

        public Trx_International_TaskAssignment GetTaskAssignment(long Id)
        {
            return m_InternationalTaskAssignmentRepository.FindById(Id);
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListByDate(System.DateTime tglrequest_from, System.DateTime tglrequest_to)
        {
            return m_InternationalTaskAssignmentRepository.GetTaskAssignment_ListByRangeDate(tglrequest_from, tglrequest_to);
        }

        /// <summary>
        /// Returns the carrier ids of assignments the repository reports as active and not yet
        /// checked in for the country, or null rather than an empty list when there are none.
        /// Repeats are kept: tasks for carriers 5, 5 and 9 give [5, 5, 9].
        /// </summary>
        public List<long> CarrierActiveList_ByCountry(long CountryId)
        {
            List<long> CarrierActiveList = null;

            IList<Trx_International_TaskAssignment> rTask = m_InternationalTaskAssignmentRepository.GetTaskAssignment_ListNotCheckInByCountryNActive(CountryId);
            if (rTask != null)
            {
                if (rTask.Count > 0)
                {
                    CarrierActiveList = rTask.Select(x => x.Carrier_Id).ToList();
                }
            }

            return CarrierActiveList;
        }

        /// <summary>
        /// Same null-when-none rule across all countries, but grouping by carrier id drops repeats,
        /// so tasks for carriers 5, 5 and 9 give [5, 9].
        /// </summary>
        public List<long> CarrierActiveList_ByAllCountry()
        {
            List<long> CarrierActiveList = null;
            IList<Trx_International_TaskAssignment> rTask = m_InternationalTaskAssignmentRepository.GetTaskAssignment_ListNotCheckInAllCountryNActive();
            if (rTask != null)
            {
                if (rTask.Count > 0)
                {
                    CarrierActiveList = rTask.GroupBy(x => x.Carrier_Id).Select(x => x.Key).ToList();
                }
            }

            return CarrierActiveList;

        }

        public Trx_International_TaskAssignment GetCheckOutTask(long CarrierId)
        {
            return m_InternationalTaskAssignmentRepository.GetCheckOut_ByCarrier(CarrierId);
        }

        /// <summary>
        /// Differs from GetCheckOutTask only in the repository query it calls; both return a single
        /// assignment for the carrier.
        /// </summary>
        public Trx_International_TaskAssignment GetCheckOutTaskActive(long CarrierId)
        {
            return m_InternationalTaskAssignmentRepository.GetCheckOut_ByCarrierActive(CarrierId);
        }

        public IList<Trx_International_TaskAssignment> GetTaskAssignment_ListByActive()
        {
            return m_InternationalTaskAssignmentRepository.GetTaskAssignment_ListActiveInAllCountry();
        }

        /// <summary>
        /// Unlike CarrierActiveList_ByCountry, this returns the repository result unchanged,
        /// whether null or empty.
        /// </summary>
        public IList<Trx_International_TaskAssignment> TaskAssignmentActiveList_ByCountry(long CountryId)
        {
            IList<Trx_International_TaskAssignment> rTask = m_InternationalTaskAssignmentRepository.GetTaskAssignment_ListNotCheckInByCountryNActive(CountryId);
            return rTask;
        }

        /// <summary>
        /// Returns the routes of the carrier's active check-out assignment, copied into a new list.
        /// The result is null when the carrier has no such assignment or the assignment has no
        /// route collection.
        /// </summary>
        public IList<TaskAssignment_RutePenerbangan> FlightRoute_Carrier(long _CarrierId)
        {
            IList<TaskAssignment_RutePenerbangan> RoutePenerbanganList = null;

            Trx_International_TaskAssignment rTask = m_InternationalTaskAssignmentRepository.GetCheckOut_ByCarrierActive(_CarrierId);
            if (rTask != null)
            {
                if (rTask.TaskAssignment_RouteFlights != null)
                {
                    RoutePenerbanganList = rTask.TaskAssignment_RouteFlights.ToList();
                }
            }

            return RoutePenerbanganList;
        }

        /// <summary>
        /// Flattens the routes of every active assignment into one list. The result is null when
        /// the repository returns no assignments. It is an empty list when assignments exist but
        /// none has routes, because the list is created before the loop.
        /// </summary>
        public IList<TaskAssignment_RutePenerbangan> FlightRoute_AllCarrier()
        {
            List<TaskAssignment_RutePenerbangan> RoutePenerbanganList = null;
            IList<Trx_International_TaskAssignment> rTask = m_InternationalTaskAssignmentRepository.GetTaskAssignment_ListActiveInAllCountry();
            if (rTask != null)
            {
                if (rTask.Count > 0)
                {
                    RoutePenerbanganList = new List<TaskAssignment_RutePenerbangan>();
                    foreach (var item in rTask)
                    {
                        if (item.TaskAssignment_RouteFlights != null)
                        {
                            RoutePenerbanganList.AddRange(item.TaskAssignment_RouteFlights.ToList());
                        }
                    }
                }
            }

            return RoutePenerbanganList;
        }

        /// <summary>
        /// Stamps boarding on one country of an assignment's route. A missing assignment, or a
        /// country code with no route row, raises a business validation error before anything is
        /// changed.
        /// </summary>
        public void RangerBoarding(string countrycode, long taskassignmentId)
        {
            var validationresult = new List<ValidationResult>();
            Trx_International_TaskAssignment ranger = m_InternationalTaskAssignmentRepository.FindById(taskassignmentId);
            if (ranger == null)
            {
                validationresult.Add(new ValidationResult("Task Assignment / Check Out Ranger tidak ditemukan.", new[] { "Task Assignment" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }

            // Country codes are compared with exact string equality, so case must match. If the
            // route holds the same code twice, only the first row is touched.
            var rangerCountry = ranger.TaskAssignment_RouteFlights.Where(x => x.Country_Code == countrycode).FirstOrDefault();
            if (rangerCountry == null)
            {
                validationresult.Add(new ValidationResult("Data Negara Ranger tidak ditemukan.", new[] { "Task Assignment" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }

            ValdiateRangerBoarding(rangerCountry);

            // The unit of work is created only after every check passes; the current time and the
            // flag are set on the route row, which is updated through the route repository and
            // committed.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            rangerCountry.BoardingDT = System.DateTime.Now;
            rangerCountry.HasBoarding = true;
            m_RutePenerbanganRepository.Update(rangerCountry);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Mirrors RangerBoarding for the landing time and flag. The landing check reads only
        /// HasLanding, so whether the row has boarded is not looked at here.
        /// </summary>
        public void RangerLanding(string countrycode, long taskassignmentId)
        {
            var validationresult = new List<ValidationResult>();
            Trx_International_TaskAssignment ranger = m_InternationalTaskAssignmentRepository.FindById(taskassignmentId);
            if (ranger == null)
            {
                validationresult.Add(new ValidationResult("Task Assignment / Check Out Ranger tidak ditemukan.", new[] { "Task Assignment" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }

            var rangerCountry = ranger.TaskAssignment_RouteFlights.Where(x => x.Country_Code == countrycode).FirstOrDefault();
            if (rangerCountry == null)
            {
                validationresult.Add(new ValidationResult("Data Negara Ranger tidak ditemukan.", new[] { "Task Assignment" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }

            ValdiateRangerLanding(rangerCountry);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            rangerCountry.LandingDT = System.DateTime.Now;
            rangerCountry.HasLanding = true;
            m_RutePenerbanganRepository.Update(rangerCountry);
            unitOfWork.Commit();
        }


        #region Private Function

        /// <summary>
        /// Raises a business validation error when the carrier still has an open assignment; the
        /// message asks for the carrier to be checked in first.
        /// </summary>
        private void ValidateCarrierActive(Trx_International_TaskAssignment TaskAssignment)
        {
            var validationresult = new List<ValidationResult>();
            if (!IsCarrierAvailable(TaskAssignment.Carrier_Id))
            {
                validationresult.Add(new ValidationResult("Ranger sedang aktif, pada Assigment sebelumnya. Lakukan Check In untuk Ranger ini terlebih dahulu.", new[] { "Task Assignment" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }
        }

        /// <summary>
        /// A carrier counts as available only when no assignment for it has HasCarrierCheckIn
        /// false. One open assignment in any country is enough to make it unavailable.
        /// </summary>
        private bool IsCarrierAvailable(long _CarrierId)
        {
            if (m_InternationalTaskAssignmentRepository.FindAll(w => w.Carrier_Id == _CarrierId && w.HasCarrierCheckIn == false).FirstOrDefault() != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects a second boarding on the same route row: a row with HasBoarding true raises a
        /// business validation error.
        /// </summary>
        private void ValdiateRangerBoarding(TaskAssignment_RutePenerbangan TaskRutePenerbangan)
        {
            var validationresult = new List<ValidationResult>();
            if (TaskRutePenerbangan.HasBoarding == true)
            {
                validationresult.Add(new ValidationResult("Ranger sudah boarding pada negara ini.", new[] { "TaskAssignment_RutePenerbangan" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }
        }

        /// <summary>
        /// Landing counterpart of the boarding check, keyed on HasLanding.
        /// </summary>
        private void ValdiateRangerLanding(TaskAssignment_RutePenerbangan TaskRutePenerbangan)
        {
            var validationresult = new List<ValidationResult>();
            if (TaskRutePenerbangan.HasLanding == true)
            {
                validationresult.Add(new ValidationResult("Ranger sudah landing pada negara ini.", new[] { "TaskAssignment_RutePenerbangan" }));
                throw ExceptionHandling.HandleBusinessValidation(validationresult);
            }
        }
        #endregion

    }
}
