/*
 * Manages Underlyings records and, alongside them, ScoringProfile records. Underlyings are written
 * through IUnderlyingRepository and scoring profiles through IScoringProfileRepository. Every
 * write opens its own unit of work from the ValasContextUoW factory, makes a single repository
 * call and commits, so an underlying and its profile are saved in separate commits. Reads by id go
 * straight to the matching repository.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.Underlying;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DomainModel.Underlying;


namespace Dalrilin.Valas.BLL.Underlying
{
    public class UnderlyingService : PagingService, IUnderlyingService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IUnderlyingRepository m_UnderlyingRepository;
        /// <summary>
        /// Named as a service, but it holds the IScoringProfileRepository, the same interface
        /// ScoringProfileService uses.
        /// </summary>
        private readonly IScoringProfileRepository m_ScoringProfileService;


        public UnderlyingService(
             [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IUnderlyingRepository _RateInputRepository,
            IScoringProfileRepository _ScoringProfileRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_UnderlyingRepository = _RateInputRepository;
            m_ScoringProfileService = _ScoringProfileRepository;
        }
      
        #region CRUD Service
        /// <summary>
        /// Insert Service to DB
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Underlyings Create(Underlyings data)
        {
            // If Create throws, Commit is skipped and the exception reaches the caller.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_UnderlyingRepository.Create(data);
            uow.Commit();
            return data;
        }

        public Underlyings GetUnderlyingById(long ID)
        {
            var view = m_UnderlyingRepository.FindById(ID);

            return view;
        }
        /// <summary>
        /// Update Service
        /// </summary>
        /// <param name="data"></param>
        public void Update(Underlyings data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_UnderlyingRepository.Update(data);
            uow.Commit();
        }
        /// <summary>
        /// Delete Service to DB
        /// </summary>
        /// <param name="data"></param>
        public void Delete(Underlyings data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_UnderlyingRepository.Delete(data);
            uow.Commit();
        }
        #endregion
        #region ScoringProfile
        /// <summary>
        /// Unlike ScoringProfileService.Create, this returns nothing, so the caller keeps its own
        /// reference to the saved profile.
        /// </summary>
        public void CreateScoringProfiling(ScoringProfile data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_ScoringProfileService.Create(data);
            uow.Commit();
           
        }
        /// <summary>
        /// One unit of work is used per call, so updating an underlying and its profile takes two
        /// separate commits.
        /// </summary>
        public void UpdateScoringProfiling(ScoringProfile data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_ScoringProfileService.Update(data);
            uow.Commit();
        }
        /// <summary>
        /// Reads straight from the scoring profile repository, without a unit of work.
        /// </summary>
        public ScoringProfile FindScoringProfilingByID(long ID)
        {
            ScoringProfile view = m_ScoringProfileService.FindById(ID);
            return view;
        }

        #endregion
    }
}
