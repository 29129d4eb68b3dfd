/*
 * Manages Underlyings_Detail records through IUnderlyingDetailRepository. Writes open a unit of
 * work from the ValasContextUoW factory, make one repository call and commit. Reads use no unit of
 * work: they fetch a single detail by id or by transaction number, or every detail belonging to
 * one header id.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.Underlying;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.Underlying
{
    public class UnderlyingDetailService : PagingService, IUnderlyingDetailService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        /// <summary>
        /// Holds the detail repository; the constructor parameter feeding it is named
        /// _RateInputRepository, but its type is IUnderlyingDetailRepository.
        /// </summary>
        private readonly IUnderlyingDetailRepository m_UnderlyingRepository;

        public UnderlyingDetailService(
             [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IUnderlyingDetailRepository _RateInputRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_UnderlyingRepository = _RateInputRepository;
        }
      
        #region CRUD Service
        /// <summary>
        /// Insert Service to DB
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Underlyings_Detail Create(Underlyings_Detail data)
        {
            // Commit follows the single repository call, and an exception from Create skips it.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_UnderlyingRepository.Create(data);
            uow.Commit();
            return data;
        }

        public Underlyings_Detail GetUnderlyingById(long ID)
        {
            var view = m_UnderlyingRepository.FindById(ID);

            return view;
        }
        /// <summary>
        /// Returns one detail for the transaction number; GetDetailTrxNo decides which row is
        /// chosen when several match.
        /// </summary>
        public Underlyings_Detail GetUnderlyingByTrxNo(string TRXNO)
        {
            var view = m_UnderlyingRepository.GetDetailTrxNo(TRXNO);

            return view;
        }

        /// <summary>
        /// The ID here is the parent Underlyings id, not a detail id, and the result is the list of
        /// details under that parent.
        /// </summary>
        public List<Underlyings_Detail> GetUnderlyingByHeaderId(long ID)
        {
            var view = m_UnderlyingRepository.GetDetailByUnderlyingId(ID);

            return view;
        }
        /// <summary>
        /// Update Service
        /// </summary>
        /// <param name="data"></param>
        public void Update(Underlyings_Detail data)
        {
            // Follows the same pattern as Create: one unit of work, one repository call, then
            // Commit.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_UnderlyingRepository.Update(data);
            uow.Commit();
        }
        /// <summary>
        /// Delete Service to DB
        /// </summary>
        /// <param name="data"></param>
        public void Delete(Underlyings_Detail data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_UnderlyingRepository.Delete(data);
            uow.Commit();
        }
        #endregion
    }
}
