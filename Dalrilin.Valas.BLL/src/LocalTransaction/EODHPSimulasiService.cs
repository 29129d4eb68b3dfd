/*
 * Stores an end-of-day EOD_HPSimulasi record inside a committed unit of work. It also asks the
 * repository whether end of day has already run for a given date string and type, and returns that
 * answer unchanged.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class EODHPSimulasiService : IEODHPSimulasiService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IEODHPSimulasiRepository m_EODHPSimulasiRepository;

        public EODHPSimulasiService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IEODHPSimulasiRepository _IEODHPSimulasiRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_EODHPSimulasiRepository =  _IEODHPSimulasiRepository;
        }

        public void CreateNewEODHPSimulasi(EOD_HPSimulasi TodayHPSimulasi)
        {
            // The unit of work is opened before Create, so the new record is written only when
            // Commit runs.
            var unitofwork = m_unitOfWorkFactory.Create();
            m_EODHPSimulasiRepository.Create(TodayHPSimulasi);
            unitofwork.Commit();
        }

        public bool HasRunEod(string dt, string office, int type)
        {
            bool hasEOD = m_EODHPSimulasiRepository.HasRunEOD(dt, "", type);
            return hasEOD;
        }

    }
}
