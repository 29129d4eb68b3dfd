/*
 * Manages counterpart records. List and lookup calls pass straight to the repository. Create and
 * update first normalise the CIF range, validate it, build a display code and then persist through
 * a unit of work. For manual entries the range collapses to a single id, because the start is
 * copied into the end before validation, so the checks see the final range. Validation collects
 * every failing rule and throws once, before any unit of work is opened, so a rejected record
 * never reaches the repository.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class CounterPartService : PagingService, ICounterPartService
    {
        private readonly ICounterPartRepository m_CPRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        #region Constructors

        /// <summary>
        /// The unit-of-work factory is resolved under the "ACCMTContextUoW" registration name, the
        /// same name the other two services here request.
        /// </summary>
        public CounterPartService(ICounterPartRepository CPRepository,
            [Dependency("ACCMTContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_CPRepository = CPRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
        }

        #endregion

        #region Public Methods
        public PagerModel GetCounterPartList(PagerDataRequest request)
        {
            
            // The inherited GetPageList applies the request's paging to the repository's
            // counterpart query.
            return GetPageList(request, m_CPRepository.GetCounterPartList());
        }

        public IList<Counter_Part> GetCounterPartAllList()
        {
            // ToList materialises the repository result, so callers get a list rather than a
            // deferred sequence.
            return m_CPRepository.GetCounterPartAllList().ToList();
        }

        public IList<Counter_Part> GetCounterPartListForOffice()
        {
            return m_CPRepository.GetCounterPartForOffice();
        }

        public Counter_Part GetHOCounterPart()
        {
            // Filters office counterparts to those whose type code equals "001" and returns the
            // first, or null when none matches.
            return m_CPRepository.GetCounterPartForOffice().Where(x => x.CounterPart_Type.CounterPartType_Code.Equals("001")).FirstOrDefault();
        }

        public Counter_Part GetCounterPart(long id)
        {
            return m_CPRepository.GetCounterPartWithCPTypeByID(id);
        }

        public void CreateCounterPart(Counter_Part _CounterPart)
        {
            Counter_Part _CreateCounterPart = _CounterPart;
            // A manual entry carries one id, so the end is set to the start. A manual start of 0
            // then gives 0..0, which range validation rejects.
            if (_CreateCounterPart.IsManual)
            {
                _CreateCounterPart.CP_CIF_ID_End = _CreateCounterPart.CP_CIF_ID_Start;
            }
            ValidateCounterPartCreate(_CreateCounterPart);

            // The preview is built only when start is at least 0 and end is positive; otherwise
            // CP_Code_Preview keeps the value the caller supplied.
            if ((_CreateCounterPart.CP_CIF_ID_Start) >= 0 && (_CreateCounterPart.CP_CIF_ID_End) > 0)
            {
                if (_CreateCounterPart.IsManual)
                {
                    // Ids are zero-padded to seven digits, so start 42 gives "0000042". PadLeft
                    // never truncates, so 12345678 stays eight digits.
                    _CreateCounterPart.CP_Code_Preview =
                        _CreateCounterPart.CP_CIF_ID_Start.ToString().PadLeft(7, '0');
                }
                else
                {
                    // Example: start 42 and end 1500 give "0000042 - 0001500".
                    _CreateCounterPart.CP_Code_Preview = string.Format("{0} - {1}",
                        _CreateCounterPart.CP_CIF_ID_Start.ToString().PadLeft(7, '0'),
                        _CreateCounterPart.CP_CIF_ID_End.ToString().PadLeft(7, '0'));
                }
            }
            
            // Validation above has already passed at this point, so the repository call below runs
            // only for an accepted record.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_CPRepository.Create(_CreateCounterPart);
            unitOfWork.Commit();
        }

        public void UpdateCounterPart(Counter_Part _CounterPart)
        {
            Counter_Part _UpdateCounterPart = _CounterPart;
            if (_UpdateCounterPart.IsManual)
            {
                _UpdateCounterPart.CP_CIF_ID_End = _UpdateCounterPart.CP_CIF_ID_Start;
            }

            // Update validation skips the name check and excludes this record's own Id from the
            // overlap test, so saving a record with an unchanged range does not collide with
            // itself.
            ValidateCounterPartUpdate(_UpdateCounterPart);

            if ((_UpdateCounterPart.CP_CIF_ID_Start) >= 0 && (_UpdateCounterPart.CP_CIF_ID_End) > 0)
            {
                if (_UpdateCounterPart.IsManual)
                {
                    _UpdateCounterPart.CP_Code_Preview =
                        _UpdateCounterPart.CP_CIF_ID_Start.ToString().PadLeft(7, '0');
                    _UpdateCounterPart.CP_CIF_ID_End = _UpdateCounterPart.CP_CIF_ID_Start;
                }
                else
                    _UpdateCounterPart.CP_Code_Preview = string.Format("{0} - {1}",
                        _UpdateCounterPart.CP_CIF_ID_Start.ToString().PadLeft(7, '0'),
                        _UpdateCounterPart.CP_CIF_ID_End.ToString().PadLeft(7, '0'));
            }

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_CPRepository.Update(_UpdateCounterPart);
            unitOfWork.Commit();
        }


        /// <summary>
        /// Both rules are evaluated even when the first fails, so the thrown exception can carry
        /// both the range message and the already-exists message.
        /// </summary>
        private void ValidateCounterPartCreate(Counter_Part _CounterPart)
        {
            var validationResults = new List<ValidationResult>();

            if (!IsValidRangeCounterPart(_CounterPart.CP_CIF_ID_Start, _CounterPart.CP_CIF_ID_End))
            {
                validationResults.Add(new ValidationResult(
                    LangResource.Resources.CounterPartCreateModel_NotValidRange, new[] { "Counter Part" }));
            }

            if (!IsCounterPartAvailable(_CounterPart))
            {
                validationResults.Add(new ValidationResult(
                    LangResource.Resources.CounterPartCreateModel_AlreadyExist, new[] { "Counter Part" }));
            }

            if (validationResults.Count > 0)
            {
                // The helper returns the exception, and this throw is what stops CreateCounterPart
                // before it persists anything.
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }
        }

        private void ValidateCounterPartUpdate(Counter_Part _CounterPart)
        {
            var validationResults = new List<ValidationResult>();

            if (!IsValidRangeCounterPart(_CounterPart.CP_CIF_ID_Start, _CounterPart.CP_CIF_ID_End))
            {
                validationResults.Add(new ValidationResult(
                   LangResource.Resources.CounterPartCreateModel_NotValidRange, new[] { "Counter Part" }));
            }

            // Overlap with another record is reported with the update-specific range message,
            // which is distinct from the invalid-range message above.
            if (!IsValidRangeCounterPartUpdate(_CounterPart))
            {
                validationResults.Add(new ValidationResult(
                   LangResource.Resources.CounterPartUpdateModel_NotValidRange, new[] { "Counter Part" }));
            }

            if (validationResults.Count > 0)
            {
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A counterparty is unavailable if its name is already used or an existing range overlaps
        /// the new one. Example: new 100..200 clashes with an existing 150..300.
        /// </summary>
        public bool IsCounterPartAvailable(Counter_Part objCounterPart)
        {
            // Two ranges overlap when each starts no later than the other ends. New 301..400
            // against existing 150..300 passes, since 300 >= 301 is false. New 300..400 clashes,
            // because both ranges contain 300. Only the first match is fetched.
            if(m_CPRepository.FindAll(w=> w.CP_Name == objCounterPart.CP_Name || (w.CP_CIF_ID_Start <= objCounterPart.CP_CIF_ID_End && w.CP_CIF_ID_End >= objCounterPart.CP_CIF_ID_Start)).FirstOrDefault() != null)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Same range-overlap test as creation, ignoring the record with the same Id; the name
        /// is not compared.
        /// </summary>
        public bool IsValidRangeCounterPartUpdate(Counter_Part objCounterPart)
        {
            // The overlap query runs on the repository. AsEnumerable makes the Id exclusion below
            // run in memory over the matched rows.
            var allRange = m_CPRepository.FindAll(w => w.CP_CIF_ID_Start <= objCounterPart.CP_CIF_ID_End && w.CP_CIF_ID_End >= objCounterPart.CP_CIF_ID_Start).AsEnumerable();

            if(allRange.FirstOrDefault(w=>w.Id != objCounterPart.Id) != null)
            {
                return false;
            }

            return true;
        }

        public bool IsValidRangeCounterPart(long start_range, long end_range)
        {
            // A range is rejected here only when both bounds are zero or negative. Start -5 with
            // end 10 passes this check and also the order check, since 10 >= -5.
            if (start_range <= 0 && end_range <= 0)
            {
                return false; 
            }

            // A reversed range such as 200..100 is rejected, while equal bounds such as 5..5 are
            // allowed.
            if (end_range < start_range)
            {
                return false;
            }
            
            return true;
        }

        #endregion
    }
}
