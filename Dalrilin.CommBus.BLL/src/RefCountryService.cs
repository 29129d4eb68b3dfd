/*
 * Manages country reference records by passing each call to the country repository, with list
 * paging handed to the inherited GetPageList. Each write opens a unit of work from the factory
 * registered under the name CommBusContextUoW, calls the repository, then commits. Creation first
 * rejects a duplicate CountryCode and then marks the record active with IsActive = 1. Deletion is
 * soft: it sets IsActive to 0 and saves through Update rather than removing the row.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.BLL.Interface;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using LangResource;

namespace Dalrilin.CommBus.BLL
{
  /// <summary>
  ///     The service refCountry template for Dalrilin
  /// </summary>
  public class RefCountryService : PagingService, IRefCountryService
  {
		private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
    private readonly IRefCountryRepository m_refCountryRepository;

	  /// <summary>
	  /// Unity resolves the factory by the name given in the Dependency attribute, so this service
	  /// commits through that named context's units of work.
	  /// </summary>
	  public RefCountryService(IRefCountryRepository refCountryRepository,
						[Dependency("CommBusContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
		{
			m_unitOfWorkFactory = unitOfWorkFactory;
			m_refCountryRepository = refCountryRepository;
		}
		

    /// <summary>
    ///     Get all records of the RefCountry
    /// </summary>
    public PagerModel GetRefCountryList(PagerDataRequest request)
    {
      return GetPageList(request, m_refCountryRepository.GetRefCountryList());
    }

		/// <summary>
		///     Get all list of the RefCountry
		/// </summary>
		public IList<RefCountry> GetRefCountryAllList()
		{
			return m_refCountryRepository.GetRefCountryAllList();
		}

    /// <summary>
    ///     Get RefCountry by Id
    /// </summary>
    public RefCountry GetRefCountryById(long id)
    {
      return m_refCountryRepository.FindById(id);
    }

		/// <summary>
		///     Create the RefCountry
		/// </summary>
		public void CreateRefCountry(RefCountry refCountry)
		{
			// Runs before the unit of work is created, so a duplicate code throws and nothing is
			// staged or committed.
			ValidateRefCountryCreate(refCountry);

			IUnitOfWork uow = m_unitOfWorkFactory.Create();
      // Any IsActive value the caller supplied is overwritten, so a new country always starts
      // active.
      refCountry.IsActive = 1;
	  m_refCountryRepository.Create(refCountry);

	  uow.Commit();
		}

		/// <summary>
		///     Update the RefCountry
		/// </summary>
		public void UpdateRefCountry(RefCountry refCountry)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refCountryRepository.Update(refCountry);

			uow.Commit();
		}

    /// <summary>
    ///     Delete the RefCountry by marking it inactive
    /// </summary>
    public void DeleteRefCountry(RefCountry refCountry)
    {
      IUnitOfWork uow = m_unitOfWorkFactory.Create();
      // Soft delete: the row stays and only IsActive changes, written back through Update.
      refCountry.IsActive = 0;
	  m_refCountryRepository.Update(refCountry);

      uow.Commit();
    }

    /// <summary>
    ///     Get refCountry by refCountryCode
    /// </summary>
    public RefCountry GetRefCountryByCode(string refCountryCode)
    {
		return m_refCountryRepository.GetRefCountryByCode(refCountryCode);
    }
		/// <summary>
		///     Get list of the RefCountry for the given ids
		/// </summary>
		public IList<RefCountry> GetRefCountryAllListWithRange(List<long> _CountriyIds)
		{
			return m_refCountryRepository.GetRefCountryAllListWithRange(_CountriyIds);
		}

		#region Validation

		private void ValidateRefCountryCreate(RefCountry refCountry)
		{
			List<ValidationResult> results = new List<ValidationResult>();
			// The check matches on CountryCode alone, so a code held by a soft-deleted country
			// still blocks creation. For example, creating code XX after XX was deleted throws.
			if (IsRefCountryCodeExist(refCountry.CountryCode))
			{
				string _IsRefCountryCodeExist = string.Format(Resources.RefCountryCreateModel_DuplicateCode, refCountry.CountryCode);
				results.Add(new ValidationResult(_IsRefCountryCodeExist, new string[] { refCountry.CountryCode }));
			}

			if (results.Any())
			{
				// HandleBusinessValidation builds the exception from the collected results and
				// this line throws it, so CreateRefCountry stops here.
				throw ExceptionHandling.HandleBusinessValidation(results);
			}
		}

    private bool IsRefCountryCodeExist(string countryCode)
    {
      // FirstOrDefault yields null when no country carries the code, which maps to false.
      RefCountry refCountry = m_refCountryRepository.FindAll(w => w.CountryCode == countryCode).FirstOrDefault();

      if (refCountry == null)
        return false;
      return true;
    }

		public IList<RefCountry> GetRefCountryAllListActive()
		{
			return m_refCountryRepository.GetRefCountryAllListActive();
		}

		#endregion
	}
}
