/*
 * Saves and updates end-of-day EOD_Kurs records, each write in its own committed unit of work. It
 * passes two lookups straight to IEODKursRepository: whether end of day has run for a date and
 * office, and the record for a date. The date is always passed as a string, exactly as the caller
 * gives it.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class EODKursService : IEODKursService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IEODKursRepository m_EODKursRepository;

        public EODKursService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IEODKursRepository _IEODHPSimulasiRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_EODKursRepository = _IEODHPSimulasiRepository;
        }

        public void CreateEODKurs(EOD_Kurs Kurs)
        {
            
            // The unit of work wraps the single Create call, so the record is saved only when
            // Commit runs.
            var unitofwork = m_unitOfWorkFactory.Create();
            m_EODKursRepository.Create(Kurs);
            unitofwork.Commit();

        }

        public void UpdateEODKurs(EOD_Kurs Kurs)
        {
            // Updates follow the same open, call, commit order as creation.
            var unitofwork = m_unitOfWorkFactory.Create();
            m_EODKursRepository.Update(Kurs);
            unitofwork.Commit();
        }
        public bool HasRunEod(string dt, string office)
        {
            bool hasEOD = m_EODKursRepository.HasRunEOD(dt, office);
            return hasEOD;
        }

        /// <summary>
        /// Whatever the repository returns for this date string is returned unchanged.
        /// </summary>
        public EOD_Kurs GetKursByDate(string dt)
        {
            return m_EODKursRepository.GetKursByDate(dt);
        }

    }
}
