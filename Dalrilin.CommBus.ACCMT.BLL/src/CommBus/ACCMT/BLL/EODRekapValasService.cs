/*
 * Records daily foreign-currency recap snapshots and reads them back. CreateEODRekapValas stamps
 * each statement row with the run date as a yyyyMMdd string and stores it. It does so only when
 * the newest stored last-recap date differs from that run date, so repeating the run for the most
 * recently recorded date adds nothing. GetEODRekapValasByDate reads one office's stored rows over
 * the preceding seven days and returns the LAST_REKAP of the matching row for each currency. Both
 * methods compare dates as these eight-digit strings, whose string order follows calendar order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class EODRekapValasService : PagingService, IEODRekapValasService
    {
        #region Fields

        private readonly IEODRekapValasRepository m_EODRekapValasRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        #endregion

        #region Constructors

        public EODRekapValasService(IEODRekapValasRepository _EODRekapValasRepository,
            [Dependency("ACCMTContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_EODRekapValasRepository = _EODRekapValasRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
        }
        #endregion

        #region Public Methods

        public List<EOD_RekapValas> CreateEODRekapValas(List<StockOffice_ByStatement> _DataEOD, DateTime dt)
        {
            // The yyyyMMdd form gives eight digits whose string order follows date order, and the
            // descending sort below relies on that.
            string target = string.Format("{0:yyyyMMdd}", dt);
            var unitOfWork = m_unitOfWorkFactory.Create();


            var getLastUpdateRekapValas = m_EODRekapValasRepository.GetLastUpdateRekapList();

            // A null result falls back to the run date itself, so nothing is generated. An empty
            // list makes FirstOrDefault return null, which differs from the run date, so
            // generation proceeds.
            var lastupdate_Rekap = (getLastUpdateRekapValas != null)
                ? getLastUpdateRekapValas.OrderByDescending(x => x.FormatDate_LastRekap).Select(x => x.FormatDate_LastRekap).FirstOrDefault()
                : target;

            // The returned rows carry only identity, dates and REKAP, while the stored rows also
            // get LAST_REKAP and the balance fields.
            var Gen = new List<EOD_RekapValas>();
            if (lastupdate_Rekap != target)
            {
                foreach (var i in _DataEOD)
                {
                    Gen.Add(new EOD_RekapValas {
                        CIF_Number = i.CIFNumber,
                        Curr_Code = i.Curr_Code,
                        FormatDate_Rekap = target,
                        FormatDate_LastRekap = target,
                        Office_Code = i.Office_Code,
                        REKAP = i.REKAP
                    });
                    // Both date fields are set to the run date, and the read method below relies
                    // on equal dates to pick these rows out.
                    m_EODRekapValasRepository.Create(new EOD_RekapValas
                    {
                        CIF_Number = i.CIFNumber,
                        Curr_Code = i.Curr_Code,
                        FormatDate_Rekap = target,
                        FormatDate_LastRekap = target,
                        Office_Code = i.Office_Code,
                        REKAP = i.REKAP,
                        LAST_REKAP = i.REKAP,
                        CASH = i.CASH,
                        HUTANG_HO = i.HUTANG_HO,
                        HUTANG_PIUTANG_EKS = i.HUTANG_PIUTANG_EKS,
                        OTW_STOCK = i.OTW_STOCK,
                        OTW_STOCKHO = i.OTW_STOCKHO,
                        RANGER_BALANCE = i.RANGER_BALANCE,
                        AGENT_BALANCE = i.AGENT_BALANCE,
                        TT_BALANCE = i.TT_BALANCE,
                    });
                }
            }
            // Commit runs even when no rows were created.
            unitOfWork.Commit();
            return Gen;
        }

        public Dictionary<string, decimal> GetEODRekapValasByDate(DateTime tglEOD, string OfficeCode)
        {
            var LasttenRekapValass = new Dictionary<string, decimal>();            
            // The query window starts seven days before the requested date.
            DateTime tgl = tglEOD.AddDays(-7);
            var getrekapval = m_EODRekapValasRepository.GetAllRekapValasByRangeDateNOffice(tgl, tglEOD, OfficeCode);
            if (getrekapval != null && getrekapval.Count>0)
            {                
                var formattglsummary = string.Format("{0:yyyyMMdd}", tglEOD);
                // Keeps rows where the requested date lies between FormatDate_Rekap and
                // FormatDate_LastRekap, whichever of the two is earlier.
                var getlastrekap = getrekapval.Where(x => (x.FormatDate_Rekap.CompareTo(formattglsummary) >= 0 && x.FormatDate_LastRekap.CompareTo(formattglsummary) <= 0) || (x.FormatDate_LastRekap.CompareTo(formattglsummary) >= 0 && x.FormatDate_Rekap.CompareTo(formattglsummary) <= 0)).ToList();
                if (getlastrekap != null)
                {
                    // Currencies come only from rows whose two dates are equal, and after the
                    // filter above such a row must be dated exactly the requested day. GroupBy
                    // makes the codes distinct, so the Add below never meets a duplicate key.
                    var currcodelastrekap = getlastrekap.Where(x => x.FormatDate_Rekap == x.FormatDate_LastRekap).GroupBy(g => g.Curr_Code).Select(x => x.Key).ToList();
                    if (currcodelastrekap != null)
                    {
                        if (currcodelastrekap.Count > 0)
                        {
                            foreach (var icurrcode in currcodelastrekap)
                            {
                                // This lookup draws on every filtered row for the currency and
                                // office, not only the equal-date ones. The row with the newest
                                // FormatDate_LastRekap supplies the value.
                                var getDataPrev = getlastrekap.Where(x => x.Curr_Code == icurrcode && x.Office_Code == OfficeCode).OrderByDescending(o => o.FormatDate_LastRekap).ToList();
                                if(getDataPrev != null)
                                {
                                    if (getDataPrev.Count > 0)
                                    {
                                        LasttenRekapValass.Add(icurrcode, getDataPrev.FirstOrDefault().LAST_REKAP);
                                    }
                                }
                                
                            }
                        }
                    }
                }
            }
            // The dictionary is empty when the repository returns null or nothing, or when no row
            // for this office is dated the requested day.
            return LasttenRekapValass;
        }
        #endregion
    }

}
