using System.Collections.Generic;
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.BLL.Interface;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;

namespace Dalrilin.CommBus.BLL
{
	/// <summary>
	///     The service business template for Dalrilin
	/// </summary>
	public class RefBusinessTypeService : PagingService, IRefBusinessTypeService
	{
		private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
		private readonly IRefBusinessTypeRepository m_refBusinessTypeRepository;

		/// <summary>
		/// The unit-of-work factory is the one registered in Unity under "CommBusContextUoW", which
		/// is shared with the other reference-data services.
		/// </summary>
		public RefBusinessTypeService(IRefBusinessTypeRepository refBusinessTypeRepository,
			[Dependency("CommBusContextUoW")]
			IUnitOfWorkFactory unitOfWorkFactory)
		{
			m_unitOfWorkFactory = unitOfWorkFactory;
			m_refBusinessTypeRepository = refBusinessTypeRepository;
		}


		/// <summary>
		///     Get all records of the RefBusinessType
		/// </summary>
		public PagerModel GetRefBusinessTypeList(PagerDataRequest request)
		{
			return GetPageList(request, m_refBusinessTypeRepository.GetRefBusinessTypeList());
		}

		/// <summary>
		///     Get RefBusinessType by Id
		/// </summary>
		public RefBusinessType GetRefBusinessTypeById(long id)
		{
			return m_refBusinessTypeRepository.FindById(id);
		}

		/// <summary>
		///     Get all list of the BusinessType
		/// </summary>
		public IList<RefBusinessType> GetRefBusinessTypeAllList()
		{
			return m_refBusinessTypeRepository.GetRefBusinessTypeAllList();
		}

		/// <summary>
		///     Create the RefBusinessType
		/// </summary>
		public void CreateRefBusinessType(RefBusinessType refBusinessType)
		{
			// Business types are created with no duplicate-code check and no IsActive default. The
			// record is stored exactly as passed in.
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refBusinessTypeRepository.Create(refBusinessType);
			// The Create becomes permanent only when this Commit succeeds.
			uow.Commit();
		}

		/// <summary>
		///     Update the RefBusinessType
		/// </summary>
		public void UpdateRefBusinessType(RefBusinessType refBusinessType)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refBusinessTypeRepository.Update(refBusinessType);
			uow.Commit();
		}

		/// <summary>
		///     Delete the RefBusinessType
		/// </summary>
		public void DeleteRefBusinessType(RefBusinessType refBusinessType)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			// This is a hard delete that removes the row. City and country deletes mark the record
			// inactive instead.
			m_refBusinessTypeRepository.Delete(refBusinessType);
			uow.Commit();
		}
	}
}
