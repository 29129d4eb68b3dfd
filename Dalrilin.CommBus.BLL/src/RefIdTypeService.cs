/*
 * Manages identity-type reference records by delegating to their repository, with list paging
 * handed to the inherited GetPageList. Each write opens a unit of work from the factory registered
 * as CommBusContextUoW, calls the repository, then commits. Creation rejects a duplicate
 * IdTypeCode and stores the record as given, setting no active flag. Deletion is a hard delete
 * through the repository's Delete.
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
  ///     The service refIdType template for Dalrilin
  /// </summary>
  public class RefIdTypeService : PagingService, IRefIdTypeService
  {
		private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
    private readonly IRefIdTypeRepository m_refIdTypeRepository;

	  public RefIdTypeService(IRefIdTypeRepository refIdTypeRepository, 
						[Dependency("CommBusContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
		{
			m_unitOfWorkFactory = unitOfWorkFactory;
			m_refIdTypeRepository = refIdTypeRepository;
		}
		

    /// <summary>
    ///     Get all records of the RefIdType
    /// </summary>
    public PagerModel GetRefIdTypeList(PagerDataRequest request)
    {
      return GetPageList(request, m_refIdTypeRepository.GetRefIdTypeList());
    }

		/// <summary>
		///     Get all list of the RefIdType
		/// </summary>
		public IList<RefIdType> GetRefIdTypeAllList()
		{
			return m_refIdTypeRepository.GetRefIdTypeAllList();
		}

    /// <summary>
    ///     Get RefIdType by Id
    /// </summary>
    public RefIdType GetRefIdTypeById(long id)
    {
      return m_refIdTypeRepository.FindById(id);
    }

		/// <summary>
		///     Create the RefIdType
		/// </summary>
		public void CreateRefIdType(RefIdType refIdType)
		{
			// Throws on a duplicate code before the unit of work is created, so a rejected record
			// is never staged.
			ValidateRefIdTypeCreate(refIdType);

			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refIdTypeRepository.Create(refIdType);

			uow.Commit();
		}

		/// <summary>
		///     Update the RefIdType
		/// </summary>
		public void UpdateRefIdType(RefIdType refIdType)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refIdTypeRepository.Update(refIdType);

			uow.Commit();
		}

    /// <summary>
    ///     Delete the RefIdType
    /// </summary>
    public void DeleteRefIdType(RefIdType refIdType)
    {
      IUnitOfWork uow = m_unitOfWorkFactory.Create();
	  // Removes the record outright rather than flagging it.
	  m_refIdTypeRepository.Delete(refIdType);

      uow.Commit();
    }

    /// <summary>
    ///     Get refIdType by refIdTypeCode
    /// </summary>
    public RefIdType GetRefIdTypeByCode(string refIdTypeCode)
    {
      // Returns the first match by IdTypeCode, or null when none exists. It uses the same query as
      // the duplicate check below.
      return m_refIdTypeRepository.FindAll(w => w.IdTypeCode == refIdTypeCode).FirstOrDefault();
    }

		#region Validation

		private void ValidateRefIdTypeCreate(RefIdType refIdType)
		{
			List<ValidationResult> results = new List<ValidationResult>();
			// Code uniqueness is the only rule checked before creation.
			if (IsRefIdTypeCodeExist(refIdType.IdTypeCode))
			{
				string _IsRefIdTypeCodeExist = string.Format(Resources.RefIdTypeCreateModel_DuplicateCode, refIdType.IdTypeCode);
				results.Add(new ValidationResult(_IsRefIdTypeCodeExist, new string[] { refIdType.IdTypeCode }));
			}

			if (results.Any())
			{
				// The exception is built from the collected results and thrown, so CreateRefIdType
				// never reaches its commit.
				throw ExceptionHandling.HandleBusinessValidation(results);
			}
		}

    private bool IsRefIdTypeCodeExist(string idTypeCode)
    {
      // For example, creating code P when a record with IdTypeCode P exists gives a non-null
      // match, so this returns true and creation is rejected.
      RefIdType refIdType = m_refIdTypeRepository.FindAll(w => w.IdTypeCode == idTypeCode).FirstOrDefault();

      if (refIdType == null)
        return false;
      return true;
    }

		#endregion
	}
}
