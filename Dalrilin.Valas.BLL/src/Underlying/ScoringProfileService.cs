/*
 * Provides create, update, delete and get-by-id for ScoringProfile records over
 * IScoringProfileRepository. Each write opens a unit of work from the ValasContextUoW factory,
 * calls the repository once and commits, while FindById reads without a unit of work. The same
 * repository interface also backs the scoring profile methods of UnderlyingService.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.Underlying;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Underlying
{
    public class ScoringProfileService : PagingService, IScoringProfileService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        /// <summary>
        /// Named m_RateInputRepository, but it holds the IScoringProfileRepository; no RateInput
        /// repository is used in this class.
        /// </summary>
        private readonly IScoringProfileRepository m_RateInputRepository;

        public ScoringProfileService(
             [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
             IScoringProfileRepository _RateInputRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_RateInputRepository = _RateInputRepository;
        }
        #region RateInput
        /// <summary>
        /// Get By Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ScoringProfile FindById(long Id)
        {

            ScoringProfile view = m_RateInputRepository.FindById(Id);
            return view;
        }
        /// <summary>
        /// Create data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ScoringProfile Create(ScoringProfile data)
        {
            // If Create throws, Commit is not reached and the exception passes to the caller.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_RateInputRepository.Create(data);
            uow.Commit();
            return data;
        }
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="data"></param>
        public void Update(ScoringProfile data)
        {
            // Update returns nothing, so callers keep their own reference to the changed entity.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_RateInputRepository.Update(data);
            uow.Commit();
        }
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="data"></param>
        public void Delete(ScoringProfile data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_RateInputRepository.Delete(data);
            uow.Commit();
        }
        #endregion
    }
}
