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
  ///     The service refCity template for Dalrilin
  /// </summary>
  public class RefCityService : PagingService, IRefCityService
  {
		private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
    private readonly IRefCityRepository m_refCityRepository;

	  /// <summary>
	  /// The unit-of-work factory comes from the Unity registration named "CommBusContextUoW".
	  /// </summary>
	  public RefCityService(IRefCityRepository refCityRepository, 
						[Dependency("CommBusContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
		{
			m_unitOfWorkFactory = unitOfWorkFactory;
			m_refCityRepository = refCityRepository;
		}
		

    /// <summary>
    ///     Get all records of the RefCity
    /// </summary>
    public PagerModel GetRefCityList(PagerDataRequest request)
    {
      return GetPageList(request, m_refCityRepository.GetRefCityList());
    }

		/// <summary>
		///     Get all list of the RefCity
		/// </summary>
		public IList<RefCity> GetRefCityAllList()
		{
			return m_refCityRepository.GetRefCityAllList();
		}

    /// <summary>
    ///     Get RefCity by Id
    /// </summary>
    public RefCity GetRefCityById(long id)
    {
      return m_refCityRepository.FindById(id);
    }

    public IList<RefCity> GetRefCityListByCountryId(long refCountryId)
    {
      // Only active cities of the given country are returned, so cities deleted through
      // DeleteRefCity are left out.
      return m_refCityRepository.GetRefCityListActiveByCountryId(refCountryId);
    }

		/// <summary>
		///     Create the RefCity
		/// </summary>
		public void CreateRefCity(RefCity refCity)
		{
			// Validation runs before the unit of work is opened. A duplicate code throws before
			// anything is written.
			ValidateRefCityCreate(refCity);

			IUnitOfWork uow = m_unitOfWorkFactory.Create();
		  // New cities always start active. IsActive is an integer flag here, 1, unlike the string
		  // flag used for banks and currencies.
		  refCity.IsActive = 1;
			m_refCityRepository.Create(refCity);

			uow.Commit();
		}

		/// <summary>
		///     Update the RefCity
		/// </summary>
		public void UpdateRefCity(RefCity refCity)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refCityRepository.Update(refCity);

			uow.Commit();
		}

    /// <summary>
    ///     Delete the RefCity by marking it inactive
    /// </summary>
    public void DeleteRefCity(RefCity refCity)
    {
      IUnitOfWork uow = m_unitOfWorkFactory.Create();
	  // Deleting is a soft delete. The record stays and IsActive becomes 0, so its CityCode still
	  // counts as taken in IsRefCityCodeExist.
	  refCity.IsActive = 0;
	  // Update, not Delete, because the row is kept.
	  m_refCityRepository.Update(refCity);

      uow.Commit();
    }
    
    /// <summary>
    ///     Get RefCity by refCityCode
    /// </summary>
    public RefCity GetRefCityByCode(string refCityCode)
    {
		return m_refCityRepository.GetRefCityByCode(refCityCode);
    }

		/// <summary>
		///     Get all active list of the RefCity
		/// </summary>
		public IList<RefCity> GetRefCityAllListActive()
		{
			return m_refCityRepository.GetRefCityAllListActive();
		}
		/// <summary>
		///     Get list of the RefCity for the given countries
		/// </summary>
		public IList<RefCity> GetRefCityAllListWithRange(List<long> _CountriyIds)
		{
			// The city list is filtered by the given country ids, which are passed straight to the
			// repository.
			return m_refCityRepository.GetRefCityAllListWithRange(_CountriyIds);
		}

		#region Validation

		private void ValidateRefCityCreate(RefCity refCity)
		{
			List<ValidationResult> results = new List<ValidationResult>();
			// A duplicate code adds one validation result whose member name is the code itself.
			if (IsRefCityCodeExist(refCity.CityCode))
			{
				string _IsRefCityCodeExist = string.Format(Resources.RefCityCreateModel_DuplicateCode, refCity.CityCode);
				results.Add(new ValidationResult(_IsRefCityCodeExist, new string[] { refCity.CityCode }));
			}

			if (results.Any())
			{
				// All collected results are thrown together as a single business-validation
				// exception, so the caller receives them at once.
				throw ExceptionHandling.HandleBusinessValidation(results);
			}
		}

    private bool IsRefCityCodeExist(string CityCode)
    {
      // The lookup has no IsActive filter, so inactive cities also block reuse of their code.
      RefCity refCity = m_refCityRepository.FindAll(w => w.CityCode == CityCode).FirstOrDefault();

      if (refCity == null)
        return false;
      return true;
    }

		#endregion
	}
}
