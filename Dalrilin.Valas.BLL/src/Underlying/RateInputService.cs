/*
 * Stores and fetches RateInput records through IRateInputRepository. Lookups by id or by date go
 * straight to the repository. Create, update and delete each open a unit of work from the
 * ValasContextUoW factory, make one repository call and commit.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.Underlying;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;
using System;

namespace Dalrilin.Valas.BLL.Underlying
{
    public class RateInputService : PagingService, IRateInputService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRateInputRepository m_RateInputRepository;

        public RateInputService(
             [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
             IRateInputRepository _RateInputRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_RateInputRepository = _RateInputRepository;
        }
        #region RateInput
        /// <summary>
        /// GetRateInput
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public RateInput FindById(long Id)
        {

            RateInput view = m_RateInputRepository.FindById(Id);
            return view;
        }

        /// <summary>
        /// The DateTime is forwarded as given, including any time part; FindByDate decides how it
        /// is matched against stored rates.
        /// </summary>
        public RateInput FindByDate(DateTime date)
        {
            RateInput view = m_RateInputRepository.FindByDate(date);
            return view;
        }

        /// <summary>
        /// Post RateInput
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public RateInput CreateRate(RateInput data)
        {
            // A fresh unit of work is created per write, and Commit runs only if the repository
            // call returns normally.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_RateInputRepository.Create(data);
            uow.Commit();
            // Returns the instance it was given, so the caller can keep using it.
            return data;
        }

        /// <summary>
        /// UpdateRate and DeleteRate return nothing, so callers that need the saved state must read
        /// it again.
        /// </summary>
        public void UpdateRate(RateInput data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_RateInputRepository.Update(data);
            uow.Commit();
        }

        public void DeleteRate(RateInput data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_RateInputRepository.Delete(data);
            uow.Commit();
        }
        #endregion
    }
}
