/*
 * Manages currency reference records by delegating to the currency repository, with list paging
 * handed to the inherited GetPageList. Each write opens a unit of work from the factory registered
 * as CommBusContextUoW, calls the repository and commits. Creation sets IsActive to the string "1"
 * and rejects a duplicate CurrCode before anything is staged. Deletion removes the record through
 * the repository's Delete rather than flagging it inactive.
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
  ///     The service refCurr template for Dalrilin
  /// </summary>
  public class RefCurrService : PagingService, IRefCurrService
  {
		private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
    private readonly IRefCurrRepository m_refCurrRepository;

	  public RefCurrService(IRefCurrRepository refCurrRepository, 
						[Dependency("CommBusContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
		{
			m_unitOfWorkFactory = unitOfWorkFactory;
			m_refCurrRepository = refCurrRepository;
		}
		

    /// <summary>
    ///     Get all records of the RefCurr
    /// </summary>
    public PagerModel GetRefCurrList(PagerDataRequest request)
    {
      return GetPageList(request, m_refCurrRepository.GetRefCurrList());
    }

		/// <summary>
		///     Get all list of the RefCurr
		/// </summary>
		public IList<RefCurr> GetRefCurrAllList()
		{
			return m_refCurrRepository.GetRefCurrAllList();
		}

    /// <summary>
    ///     Get RefCurr by Id
    /// </summary>
    public RefCurr GetRefCurrById(long id)
    {
      return m_refCurrRepository.FindById(id);
    }

		/// <summary>
		///     Create the RefCurr
		/// </summary>
		public void CreateRefCurr(RefCurr refCurr)
		{
			// This is set before validation, so the caller's object is already marked active even
			// when a duplicate code makes the create throw.
			refCurr.IsActive = "1";
			// A duplicate CurrCode throws here, before the unit of work exists, so nothing is
			// committed.
			ValidateRefCurrCreate(refCurr);

			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refCurrRepository.Create(refCurr);
			uow.Commit();
		}

		/// <summary>
		///     Update the RefCurr
		/// </summary>
		public void UpdateRefCurr(RefCurr refCurr)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refCurrRepository.Update(refCurr);

			uow.Commit();
		}

    /// <summary>
    ///     Delete the RefCurr
    /// </summary>
    public void DeleteRefCurr(RefCurr refCurr)
    {
      IUnitOfWork uow = m_unitOfWorkFactory.Create();
	  // A hard delete: the record is removed rather than flagged inactive.
	  m_refCurrRepository.Delete(refCurr);

      uow.Commit();
    }

    /// <summary>
    ///     Get RefCurr by refCurrCode
    /// </summary>
    public RefCurr GetRefCurrByCode(string refCurrCode)
    {
      return m_refCurrRepository.GetRefCurrByCode(refCurrCode);
    }

    /// <summary>
    ///     Get RefCurr by CountryID
    /// </summary>
    public RefCurr GetRefCurrByCountryId(long id)
    {
      // Delegates to the repository's per-country lookup and returns one RefCurr, not a list.
      return m_refCurrRepository.GetRefCurrByCountry(id);
    }
		#region Validation

		private void ValidateRefCurrCreate(RefCurr refCurr)
		{
			List<ValidationResult> results = new List<ValidationResult>();
			// There is one rule: the code must not match any existing currency, active or not,
			// because the lookup filters by CurrCode alone.
			if (IsRefCurrCodeExist(refCurr.CurrCode))
			{
				string _IsRefCurrCodeExist = string.Format(Resources.RefCurrCreateModel_DuplicateCode, refCurr.CurrCode);
				results.Add(new ValidationResult(_IsRefCurrCodeExist, new string[] { refCurr.CurrCode }));
			}

			if (results.Any())
			{
				throw ExceptionHandling.HandleBusinessValidation(results);
			}
		}

    private bool IsRefCurrCodeExist(string currCode)
    {
      // Null from FirstOrDefault means the code is free. Any match, such as an existing USD when
      // creating USD, returns true and blocks creation.
      RefCurr RefCurrs = m_refCurrRepository.FindAll(w => w.CurrCode == currCode).FirstOrDefault();

      if (RefCurrs == null)
        return false;
      return true;
    }

		#endregion
	}
}
