/*
 * Saves, changes, removes and fetches ScoringProfile records through IProfileScoreRepository. Each
 * write opens a unit of work from the ValasContextUoW factory, makes one repository call and
 * commits; FindById reads without one.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.Underlying;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Underlying
{
    public class ProfileScoreService : PagingService, IProfileScoreService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        /// <summary>
        /// Despite its name, this field holds the IProfileScoreRepository, not another service.
        /// </summary>
        private readonly IProfileScoreRepository m_ProfileScoreService;

        public ProfileScoreService(
             [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IProfileScoreRepository profileScoreService)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_ProfileScoreService = profileScoreService;
        }
      
        #region CRUD Service
        /// <summary>
        /// Insert Service to DB
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ScoringProfile Create(ScoringProfile data)
        {
            // One unit of work is created per call; if the repository call throws, Commit is
            // skipped.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_ProfileScoreService.Create(data);
            uow.Commit();
            // The same ScoringProfile instance comes back, so callers can keep using it after
            // saving.
            return data;
        }
        /// <summary>
        /// Update Service
        /// </summary>
        /// <param name="data"></param>
        public void Update(ScoringProfile data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_ProfileScoreService.Update(data);
            uow.Commit();
        }
        /// <summary>
        /// Delete Service to DB
        /// </summary>
        /// <param name="data"></param>
        public void Delete(ScoringProfile data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_ProfileScoreService.Delete(data);
            uow.Commit();
        }


        /// <summary>
        /// The read uses no unit of work.
        /// </summary>
        public ScoringProfile FindById(long ID)
        {
            return m_ProfileScoreService.FindById(ID);

        }
        #endregion
    }
}
