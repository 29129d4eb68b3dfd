using System.Collections.Generic;
using System.Linq;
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
	///     The service bank template for Dalrilin
	/// </summary>
	public class RefBankService : PagingService, IRefBankService
	{
		private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
		private readonly IRefBankRepository m_refBankRepository;

		/// <summary>
		/// The unit-of-work factory is the one registered in Unity under "CommBusContextUoW", so
		/// repository writes commit through that context's unit of work.
		/// </summary>
		public RefBankService(IRefBankRepository refBankRepository,
			[Dependency("CommBusContextUoW")]
			IUnitOfWorkFactory unitOfWorkFactory)
		{
			m_unitOfWorkFactory = unitOfWorkFactory;
			m_refBankRepository = refBankRepository;
		}


		/// <summary>
		///     Get all records of the RefBank
		/// </summary>
		public PagerModel GetRefBankList(PagerDataRequest request)
		{
			return GetPageList(request, m_refBankRepository.GetRefBankList());
		}

		/// <summary>
		///     Get all list of the RefBank
		/// </summary>
		public IList<RefBank> GetRefBankAllList()
		{
			return m_refBankRepository.GetRefBankAllList();
		}

		/// <summary>
		///     Get RefBank by Id
		/// </summary>
		public RefBank GetRefBankById(long id)
		{
			return m_refBankRepository.FindById(id);
		}

		/// <summary>
		/// Returns the first bank whose BankCode matches, or null when none does.
		/// </summary>
		public RefBank GetRefBankByCode(string bankCode)
		{
			RefBank refBank = m_refBankRepository.FindAll(w => w.BankCode == bankCode).FirstOrDefault();
			return refBank;
		}

		/// <summary>
		///     Create the RefBank
		/// </summary>
		public void CreateRefBank(RefBank refBank)
		{
			// Every new bank starts active. IsActive is a string flag here, "1".
			refBank.IsActive = "1";
			// The unit of work is opened before the repository call so the Create is recorded
			// inside it.
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refBankRepository.Create(refBank);
			// Nothing is persisted until Commit. If Create throws, Commit is never reached.
			uow.Commit();
		}

		/// <summary>
		///     Update the RefBank
		/// </summary>
		public void UpdateRefBank(RefBank refBank)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			m_refBankRepository.Update(refBank);
			uow.Commit();
		}

		/// <summary>
		///     Delete the RefBank
		/// </summary>
		public void DeleteRefBank(RefBank refBank)
		{
			IUnitOfWork uow = m_unitOfWorkFactory.Create();
			// This is a hard delete. The row is removed, not marked inactive.
			m_refBankRepository.Delete(refBank);
			uow.Commit();
		}
	}
}
