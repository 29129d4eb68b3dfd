/*
 * Records end-of-day gross profit summaries per office and summary date. It also reads back which
 * offices have been processed for a day and the summaries for a month string. Creation opens a
 * unit of work, asks the repository whether that date and office already have a run, inserts only
 * when they do not, and commits either way. Unlike the other services here, it does not derive
 * from PagingService.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using System.ComponentModel.DataAnnotations;
using Unity;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class EODGrossProfitService : IEODGrossProfitService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IEODGrossProfitRepository m_EODGrossProfitRepository;

        public EODGrossProfitService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            IEODGrossProfitRepository _IEODGrossProfitRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_EODGrossProfitRepository = _IEODGrossProfitRepository;
        }

        public void CreateNewEODGrossProfit(EOD_GrossProfit TodayGrossProfit)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();

            // A second call for the same SummaryDateYYYYMMDD and OfficeCode finds the earlier run
            // and is skipped without any error reaching the caller.
            bool hasRunEOD = m_EODGrossProfitRepository.HasRunEOD(TodayGrossProfit.SummaryDateYYYYMMDD, TodayGrossProfit.OfficeCode);
            if(!hasRunEOD)
            m_EODGrossProfitRepository.Create(TodayGrossProfit);

            unitOfWork.Commit();
        }

        public List<string> OfficeBeenProcessList(string yyyymmdd)
        {
            return m_EODGrossProfitRepository.OfficeHasProcess(yyyymmdd);
        }

        /// <summary>
        /// Takes a yyyymm month string, unlike OfficeBeenProcessList, which takes a yyyymmdd day
        /// string.
        /// </summary>
        public List<EOD_GrossProfit> GetEODGrossProfit(string yyyymm)
        {
            return m_EODGrossProfitRepository.GetEODGrossProfitByDate(yyyymm);
        }
    }
}
