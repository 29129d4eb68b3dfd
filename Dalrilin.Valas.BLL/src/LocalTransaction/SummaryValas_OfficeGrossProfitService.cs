/*
 * Builds daily gross-position rows for one office. Each row adds an IDR cash position to
 * foreign-currency stock valued in IDR at the mid rate (BankNoteBuy + BankNoteSell) / 2, and
 * Selisih holds the change in that Total from the previous calendar day. GetReport_GrossProfit
 * rebuilds past days from stored summaries, end-of-day currency recaps and historical rates, then
 * appends a live row for today. GetReport_GrossProfit2 and GetReport_GrossProfit3 lay out every
 * day of one month, fill it from stored end-of-day records and overwrite today's row from live
 * stock. GetTodayGrossProfit and GetGrossProfit_withDT return a single row. Days are matched as
 * yyyyMMdd strings throughout.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    /// <summary>
    /// Holds only the injected repositories, so nothing carries from one call to the next. Every
    /// report method reads its data fresh and builds new GrossProfitDetail objects, except that
    /// GetReport_GrossProfit writes StockIDR onto the summary objects its repository returns.
    /// </summary>
    public class SummaryValas_OfficeGrossProfitService : PagingService, ISummaryValas_OfficeGrossProfitService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ISummaryValas_OfficeGrossProfitRepository m_SummaryValas_OfficeGrossProfitRepository;
        private readonly IEODRekapValasRepository m_EODRekapValasRepository;
        private readonly ICurrRateRepository m_CurrRateRepository;
        private readonly IHistCurrRateUpdHRepository m_HistUpdateCurrRateRepository;
        private readonly IAccountTransactionRepository m_AccTransRepository;
        private readonly IOfficeBNStockInitRepository m_OfficeBNStockInitRepository;
        private readonly ILocalTransactionRepository m_LocalTransactionRepository;
        private readonly IBNSentReceiveRepository m_BNSentReceiveRepository;
        private readonly IBNOfcTransRepository m_BNOfcTransRepository;
        private readonly ITrx_Remitance_Repository m_Trx_Remitance_Repository;
        private readonly ISummaryCurrRate_Repository m_SummaryCurrRate_Repository;
        private readonly IEODGrossProfitRepository m_EODGrossProfitRepository;
        /// <summary>
        /// Receives the second of the two IHistCurrRateUpdHRepository parameters;
        /// GetGrossProfit_withDT reads historical rate headers through this field.
        /// </summary>
        private readonly IHistCurrRateUpdHRepository m_histCurrRateUpdHRepository;

        /// <summary>
        /// Unity resolves the unit-of-work factory under the named registration "ValasContextUoW"
        /// and resolves the other dependencies by type.
        /// </summary>
        public SummaryValas_OfficeGrossProfitService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            ISummaryValas_OfficeGrossProfitRepository _SummaryValas_OfficeGrossProfitRepository,
            IEODRekapValasRepository _EODRekapValasRepository,
            ICurrRateRepository _CurrRateRepository,
            IHistCurrRateUpdHRepository _HistUpdateCurrRateRepository,
            IAccountTransactionRepository _AccTransRepository,
            IOfficeBNStockInitRepository _OfficeBNStockInitRepository,
            ILocalTransactionRepository _LocalTransactionRepository,
            IBNSentReceiveRepository _BNSentReceiveRepository,
            IBNOfcTransRepository _BNOfcTransRepository,
            ITrx_Remitance_Repository _Trx_Remitance_Repository,
            ISummaryCurrRate_Repository _SummaryCurrRate_Repository,
            IEODGrossProfitRepository _EODGrossProfitRepository,
            IHistCurrRateUpdHRepository histCurrRateUpdHRepository
            )
        {
            #region CONSTRUCTOR-PATTERN
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_SummaryValas_OfficeGrossProfitRepository = _SummaryValas_OfficeGrossProfitRepository;
            this.m_EODRekapValasRepository = _EODRekapValasRepository;
            this.m_CurrRateRepository = _CurrRateRepository;
            this.m_HistUpdateCurrRateRepository = _HistUpdateCurrRateRepository;
            this.m_AccTransRepository = _AccTransRepository;
            this.m_OfficeBNStockInitRepository = _OfficeBNStockInitRepository;
            this.m_LocalTransactionRepository = _LocalTransactionRepository;
            this.m_BNSentReceiveRepository = _BNSentReceiveRepository;
            this.m_BNOfcTransRepository = _BNOfcTransRepository;
            this.m_Trx_Remitance_Repository = _Trx_Remitance_Repository;
            this.m_SummaryCurrRate_Repository = _SummaryCurrRate_Repository;
            this.m_EODGrossProfitRepository = _EODGrossProfitRepository;
            this.m_histCurrRateUpdHRepository = histCurrRateUpdHRepository;
            #endregion
        }

        /// <summary>
        /// Returns the stored summary rows for the date range and office as the repository gives
        /// them. It adds none of the valuation, the today row or the day-over-day difference that
        /// GetReport_GrossProfit builds.
        /// </summary>
        public IList<SummaryValas_OfficeGrossProfit> GetGrossProfit(DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice)
        {
            return m_SummaryValas_OfficeGrossProfitRepository.GetGrossProfitSearch_List(tglrequest_from, tglrequest_to, kodeoffice);
        }

        /// <summary>
        /// Callers pass today's per-currency stock, IDR positions keyed by TglRekap, and rate
        /// differences keyed by TglSelisih, with both keys as yyyyMMdd strings. RekapsIDR and
        /// RekapSelisih are read through Count without a null check, so an empty list, not null,
        /// stands for no data. The result holds one row per stored summary plus, when tglrequest_to
        /// is today or later, one live row for today, sorted by date.
        /// </summary>
        public IList<GrossProfitDetail> GetReport_GrossProfit(List<StockOffice_ByStatement> todayrekapvalas, 
            DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih)
        {
            List<GrossProfitDetail> GrossProfits = new List<GrossProfitDetail>();

            var StockInitOfficeBN = m_OfficeBNStockInitRepository.GetOfficeBankNoteInitSearch_List(tglrequest_from, tglrequest_to, kodeoffice);
            // These stored summaries drive the report. Each one becomes one row in the second
            // loop, and the first loop overwrites their StockIDR before that.
            var GrossPrfitList = m_SummaryValas_OfficeGrossProfitRepository.GetGrossProfitSearch_List(tglrequest_from, tglrequest_to, kodeoffice);

            decimal StockIDRValas = default(decimal);

            IList<CurrRate> AllM_CurrRates;
            IList<EOD_RekapValas> EOD_RekapValass;
            IList<HistCurrRate> HistCurrRates;
            IList<SummaryCurrRate> SummaryCurrRates;
            decimal NetRateSelisih;
            CurrRate CurrRate;
            DateTime BeforeThisMonth;
            string formatsummarybeforemonth;
            GrossProfitDetail GrossProfitToday;
            string formattglrequestto;
            List<OfficeBankNoteStock_Init> OfficeBankNoteStock_Inits;

            if (GrossPrfitList != null)
            {
                if (GrossPrfitList.Count > 0)
                {
                    // Sorting by Id only sets the processing order, because the finished rows are
                    // sorted again by date before they are returned.
                    GrossPrfitList = GrossPrfitList.OrderBy(x => x.Id).ToList();
                    foreach (var GrossProfit in GrossPrfitList)
                    {
                        // Fixed-width yyyyMMdd strings compare in the same order as the dates, so
                        // CompareTo acts as a date comparison; for example "20240131" sorts before
                        // "20240201".
                        string datesummaryformat = String.Format("{0:yyyyMMdd}", GrossProfit.SummaryDate);
                        // Keeps init records dated on or before this summary day; when there is no
                        // init list the sum falls back to zero.
                        OfficeBankNoteStock_Inits = StockInitOfficeBN != null ? StockInitOfficeBN.Where(x => x.InitDate.ToString("yyyyMMdd").CompareTo(datesummaryformat) <= 0).ToList() : null;
                        StockIDRValas = OfficeBankNoteStock_Inits != null ? OfficeBankNoteStock_Inits.Sum(x => x.Balance) : decimal.Zero;

                        if (RekapsIDR.Count > 0)
                        {
                            // The first RekapsIDR entry whose TglRekap equals this summary day
                            // replaces the stored StockIDR, or zero is used if no entry matches.
                            // The second loop reads this value as the row's PosisiIDR.
                            GrossProfit.StockIDR = RekapsIDR.Where(x => x.TglRekap == datesummaryformat).FirstOrDefault() != null ? RekapsIDR.Where(x => x.TglRekap == datesummaryformat).FirstOrDefault().Amount : decimal.Zero;
                        }

                        StockIDRValas = default(decimal);
                    }
                }
            }

            // Current master rates with IDR as the base currency. They value today's live stock
            // and today's differences, while past days use historical rates instead.
            AllM_CurrRates = m_CurrRateRepository.GetCurrRateAllListByBaseCurrCode("IDR");

            // The recap query starts seven days before tglrequest_from, so records whose date span
            // began up to a week earlier can still match the early days in the overlap test below.
            EOD_RekapValass = m_EODRekapValasRepository.GetAllRekapValasByRangeDateNOffice(tglrequest_from.AddDays(-7), tglrequest_to, kodeoffice);
            // HistCurrRates holds historical rate lines, and SummaryCurrRates maps each summary
            // day to the rate header (HistUpd_Id) used for it. A past day is valued only when both
            // lookups succeed.
            HistCurrRates = m_SummaryCurrRate_Repository.GetSummaryHistCurrRateByDateRange(tglrequest_from, tglrequest_to);
            SummaryCurrRates = m_SummaryCurrRate_Repository.GetSummaryCurrRateByDateRange(tglrequest_from, tglrequest_to);
            StockIDRValas = default(decimal);
            NetRateSelisih = default(decimal);
            CurrRate = null;
            // Today comes from the server clock, so the live row and the first-of-month check
            // follow its local date.
            var formattgltoday = String.Format("{0:yyyyMMdd}", DateTime.Now);
            BeforeThisMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            formatsummarybeforemonth = String.Format("{0:yyyyMMdd}", BeforeThisMonth);

            foreach (var iRekapStockValas in todayrekapvalas)
            {
                // A currency missing from the master list is skipped, so its stock adds nothing to
                // the valuation.
                CurrRate = AllM_CurrRates.Where(x => x.CurrCode == iRekapStockValas.Curr_Code).FirstOrDefault();

                if (CurrRate != null)
                {
                    if (iRekapStockValas.REKAP != decimal.Zero)
                    {
                        // Worked example: REKAP 100 with buy 15,000 and sell 15,200 gives a mid
                        // rate of 15,100 and adds 1,510,000 to the stock value.
                        StockIDRValas += iRekapStockValas.REKAP * ((CurrRate.BankNoteBuy.Value + CurrRate.BankNoteSell.Value) / 2);
                    }
                }
                CurrRate = null;
            }

            #region rateselisih
            // Sums today's differences per currency at the mid rate. Only currencies in the master
            // list count here, while the plain RekapSelisih total set below includes every
            // currency.
            foreach (var iCurrs in AllM_CurrRates)
            {
                if (RekapSelisih.Count > 0)
                {
                    var Selisih2 = RekapSelisih.Where(x => x.Curr_Code == iCurrs.CurrCode && x.TglSelisih == formattgltoday).ToList();
                    // Selisih2 comes from ToList and is never null. An empty match gives zero,
                    // which the next check skips.
                    var Selisihss2 = Selisih2 != null ? (Selisih2.Count > 0 ? Selisih2.Sum(s => s.Amount) : decimal.Zero) : decimal.Zero;

                    if (Selisihss2 != decimal.Zero)
                    {
                        NetRateSelisih += Selisihss2 * ((iCurrs.BankNoteBuy.Value + iCurrs.BankNoteSell.Value) / 2);
                    }
                }
            }
            #endregion


            #region GET TODAY
            decimal PosisiIDRToday = default(decimal);
            if (RekapsIDR.Count > 0)
            {
                // The first IDR position entry dated today is used, or zero if there is none; a
                // later entry for the same day is ignored.
                PosisiIDRToday = RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault() != null ? RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault().Amount : decimal.Zero;
            }

            // This live row is built from current stock and rates, and it is appended after the
            // main loop only when tglrequest_to reaches today. Its Selisih is provisional, because
            // the closing pass over all rows recomputes Selisih as the change from the previous
            // day.
            GrossProfitToday = new GrossProfitDetail
            {
                FormatSummaryDate = formattgltoday,
                SummaryDate = DateTime.Now,
                SummaryDateView = String.Format("{0:dd-MM-yyyy}", DateTime.Now),
                OfficeCode = kodeoffice,
                PosisiIDR = PosisiIDRToday,
                PosisiIDRView = String.Format("{0:#,##0.##}", PosisiIDRToday),
                StockValas = StockIDRValas,
                StockValasView = String.Format("{0:#,##0.##}", StockIDRValas),
                Total = PosisiIDRToday + StockIDRValas,
                TotalView = String.Format("{0:#,##0.##}", PosisiIDRToday + StockIDRValas),
                Selisih = (formattgltoday == formatsummarybeforemonth) ? decimal.Zero : StockIDRValas + PosisiIDRToday,
                RekapSelisihNCalculate = NetRateSelisih,
                RekapSelisihNCalculateView = String.Format("{0:#,##0.##}", NetRateSelisih)
            };

            if (RekapSelisih.Count > 0)
            {
                // A plain sum of today's difference amounts in their own currencies, with no rate
                // conversion. It stays unset when RekapSelisih is empty.
                GrossProfitToday.RekapSelisih = RekapSelisih.Where(x => x.TglSelisih == formattgltoday).Sum(x => x.Amount);
                GrossProfitToday.RekapSelisihView = String.Format("{0:#,##0.##}", GrossProfitToday.RekapSelisih);
            }
            #endregion

            DateTime MonthStartDate;
            DateTime FirstDateOfMonth;
            string formatFirstDateOfMonth;
            GrossProfitDetail GrosProf;
            List<string> CurrRates;
            decimal SaldoEOD;
            decimal RateSelisihSummary;

            // Each stored summary day is revalued from end-of-day recaps at that day's historical
            // rate, so past rows do not move when current rates change.
            foreach (var igrossprof in GrossPrfitList)
            {
                var formattglsummary = String.Format("{0:yyyyMMdd}", igrossprof.SummaryDate);
                MonthStartDate = igrossprof.SummaryDate.AddDays(1);

                // Both totals restart at zero for every summary day because they accumulate across
                // the currency loops below.
                StockIDRValas = decimal.Zero;
                RateSelisihSummary = decimal.Zero;
                // Keeps recap records whose FormatDate_Rekap and FormatDate_LastRekap bracket the
                // summary day in either order. For summary day 20240103, a record with Rekap
                // 20240105 and LastRekap 20240102 matches through the second clause, and a record
                // with both dates 20240103 matches through either clause.
                var eod_rekapValasByr = EOD_RekapValass.Where(x => (x.FormatDate_Rekap.CompareTo(formattglsummary) >= 0 && x.FormatDate_LastRekap.CompareTo(formattglsummary) <= 0) || (x.FormatDate_LastRekap.CompareTo(formattglsummary) >= 0 && x.FormatDate_Rekap.CompareTo(formattglsummary) <= 0))
                    .ToList();
                if (eod_rekapValasByr != null)
                {
                    // First pass: currencies with at least one single-day record, where both dates
                    // are equal. Each of these currencies is valued at the LAST_REKAP balance of
                    // its office record with the latest FormatDate_LastRekap.
                    CurrRates = eod_rekapValasByr.Where(x => x.FormatDate_Rekap == x.FormatDate_LastRekap)
                        .GroupBy(g => g.Curr_Code).Select(x => x.Key).ToList();
                    SaldoEOD = decimal.Zero;
                    if (CurrRates != null)
                    {
                        if (CurrRates.Count > 0)
                        {
                            foreach (var icurrcode in CurrRates)
                            {
                                // Only this office's records count. The descending sort puts the
                                // latest closing balance first, and FirstOrDefault below reads it.
                                var getAllData = eod_rekapValasByr.Where(x => x.Curr_Code == icurrcode && x.Office_Code == kodeoffice)
                                    .OrderByDescending(o => o.FormatDate_LastRekap).ToList();

                                if (getAllData != null)
                                {
                                    if (getAllData.Count > 0)
                                    {
                                        SaldoEOD = getAllData.FirstOrDefault().LAST_REKAP;
                                    }
                                }

                                HistCurrRate CurrTmp = null;
                                // The day's rate header id comes from SummaryCurrRates, and the
                                // rate is the IDR-based HistCurrRate line for this currency under
                                // that header. If either lookup fails, CurrTmp stays null.
                                var tmpsumcurrs = SummaryCurrRates != null ? (SummaryCurrRates.Count > 0 ? SummaryCurrRates.Where(x => x.FormatSummaryDate == formattglsummary).FirstOrDefault() : null) : null;
                                if (tmpsumcurrs != null)
                                    CurrTmp = HistCurrRates.Where(x => x.BaseCurrCode == "IDR" && x.CurrCode == icurrcode && x.HistCurrRateUpdHId == tmpsumcurrs.HistUpd_Id).FirstOrDefault();
                                // A currency adds nothing when its balance is zero or when it has
                                // no historical rate for the day.
                                if (SaldoEOD != decimal.Zero)
                                {
                                    if (CurrTmp != null)
                                        StockIDRValas += SaldoEOD * ((CurrTmp.BankNoteBuy.Value + CurrTmp.BankNoteSell.Value) / 2);
                                }
                                // This reset stops a currency with no record for this office from
                                // reusing the previous currency's balance, because the assignment
                                // above runs only when records exist.
                                SaldoEOD = default(decimal);
                            }
                        }
                    }

                    SaldoEOD = default(decimal);
                    // Second pass: records that span several days and start on the summary day,
                    // with REKAP summed per currency for the office. A currency found by both
                    // passes has both amounts added to StockIDRValas.
                    CurrRates = eod_rekapValasByr.Where(x => x.FormatDate_Rekap != x.FormatDate_LastRekap
                        && x.FormatDate_Rekap == formattglsummary)
                        .GroupBy(g => g.Curr_Code).Select(x => x.Key).ToList();
                    if (CurrRates != null)
                    {
                        if (CurrRates.Count > 0)
                        {
                            foreach (var icurrcode in CurrRates)
                            {
                                // Sum returns zero when no office record matches, so this
                                // assignment also clears the previous currency's value.
                                SaldoEOD = eod_rekapValasByr.Where(x => x.Curr_Code == icurrcode && x.Office_Code == kodeoffice
                                    && x.FormatDate_Rekap != x.FormatDate_LastRekap && x.FormatDate_Rekap == formattglsummary).Sum(x => x.REKAP);

                                HistCurrRate tmpcurr2 = null;
                                var tmpsumcurrs = SummaryCurrRates != null ? (SummaryCurrRates.Count > 0 ? SummaryCurrRates.Where(x => x.FormatSummaryDate == formattglsummary).FirstOrDefault() : null) : null;
                                if (tmpsumcurrs != null)
                                    tmpcurr2 = HistCurrRates.Where(x => x.BaseCurrCode == "IDR" && x.CurrCode == icurrcode && x.HistCurrRateUpdHId == tmpsumcurrs.HistUpd_Id).FirstOrDefault();
                                if (SaldoEOD != decimal.Zero)
                                {
                                    if (tmpcurr2 != null)
                                        StockIDRValas += SaldoEOD * ((tmpcurr2.BankNoteBuy.Value + tmpcurr2.BankNoteSell.Value) / 2);
                                }
                            }
                        }
                    }
                }

                // Converts this day's rate differences with the same historical mid rate as the
                // stock, which gives the row's RekapSelisihNCalculate.
                foreach (var iCurrs in AllM_CurrRates)
                {
                    if (RekapSelisih.Count > 0)
                    {
                        // The rate is looked up for every master currency, even one with no
                        // difference that day. A currency without a historical rate is left out of
                        // the sum.
                        HistCurrRate tmpcurr3 = null;
                        var tmpsumcurrs = SummaryCurrRates != null ? (SummaryCurrRates.Count > 0 ? SummaryCurrRates.Where(x => x.FormatSummaryDate == formattglsummary).FirstOrDefault() : null) : null;
                        if (tmpsumcurrs != null)
                            tmpcurr3 = HistCurrRates.Where(x => x.BaseCurrCode == "IDR" && x.CurrCode == iCurrs.CurrCode && x.HistCurrRateUpdHId == tmpsumcurrs.HistUpd_Id).FirstOrDefault();

                        var Selisih3 = RekapSelisih.Where(x => x.Curr_Code == iCurrs.CurrCode && x.TglSelisih == formattglsummary).ToList();
                        var Selisihss3 = Selisih3 != null ? (Selisih3.Count > 0 ? Selisih3.Sum(s => s.Amount) : decimal.Zero) : decimal.Zero;

                        if (Selisihss3 != decimal.Zero)
                        {
                            if (tmpcurr3 != null)
                                RateSelisihSummary += Selisihss3 * ((tmpcurr3.BankNoteBuy.Value + tmpcurr3.BankNoteSell.Value) / 2);
                        }
                    }
                }

                // First day of the summary's own month; on that day the provisional Selisih is
                // zero.
                FirstDateOfMonth = new DateTime(igrossprof.SummaryDate.Year, igrossprof.SummaryDate.Month, 1);
                formatFirstDateOfMonth = String.Format("{0:yyyyMMdd}", FirstDateOfMonth);

                // PosisiIDR reads the StockIDR that the first loop copied from RekapsIDR, so that
                // loop must run before this one. Selisih set here is provisional and is replaced
                // in the closing pass.
                GrosProf = new GrossProfitDetail()
                {
                    FormatSummaryDate = formattglsummary,
                    SummaryDate = igrossprof.SummaryDate,
                    SummaryDateView = String.Format("{0:dd-MM-yyyy}", igrossprof.SummaryDate),
                    OfficeCode = kodeoffice,
                    PosisiIDR = igrossprof.StockIDR,
                    PosisiIDRView = String.Format("{0:#,##0.##}", igrossprof.StockIDR),
                    StockValas = StockIDRValas,
                    StockValasView = String.Format("{0:#,##0.##}", StockIDRValas),
                    Total = igrossprof.StockIDR + StockIDRValas,
                    TotalView = String.Format("{0:#,##0.##}", igrossprof.StockIDR + StockIDRValas),
                    Selisih = (formattglsummary == formatFirstDateOfMonth) ? decimal.Zero : StockIDRValas + igrossprof.StockIDR,
                    RekapSelisihNCalculate = RateSelisihSummary,
                    RekapSelisihNCalculateView = String.Format("{0:#,##0.##}", RateSelisihSummary)
                };

                if (RekapSelisih.Count > 0)
                {
                    // A plain, unconverted sum of this day's difference amounts across all
                    // currencies.
                    GrosProf.RekapSelisih = RekapSelisih.Where(x => x.TglSelisih == formattglsummary).Sum(s => s.Amount);
                    GrosProf.RekapSelisihView = String.Format("{0:#,##0.##}", GrosProf.RekapSelisih);
                }
                GrossProfits.Add(GrosProf);
            }

            // The live row is added only when the range reaches today. With an earlier
            // tglrequest_to it is left out, although it was still computed.
            formattglrequestto = String.Format("{0:yyyyMMdd}", tglrequest_to);
            if (formattglrequestto.CompareTo(GrossProfitToday.FormatSummaryDate) >= 0)
            {
                GrossProfits.Add(GrossProfitToday);
            }

            DateTime GetThisFirstOfMonthDate;
            string formatstrDateMonth;
            GrossProfitDetail GrossProfitLast;
            decimal AmountLastDay;

            if(GrossProfits != null)
            {
                // Sorting by the yyyyMMdd key puts the rows in date order, including the live row
                // appended last.
                GrossProfits = GrossProfits.OrderBy(x => x.FormatSummaryDate).ToList();
                foreach (var igrosProfit in GrossProfits)
                {
                    GetThisFirstOfMonthDate = new DateTime(igrosProfit.SummaryDate.Year, igrosProfit.SummaryDate.Month, 1);
                    formatstrDateMonth = String.Format("{0:yyyyMMdd}", GetThisFirstOfMonthDate);

                    // Key of the previous calendar day, which also crosses month and year
                    // boundaries through AddDays.
                    string fmtsummarydatebefore = String.Format("{0:yyyyMMdd}", igrosProfit.SummaryDate.AddDays(-1));

                    // On the first of a month Selisih is zero, so each month starts its
                    // differences afresh.
                    if (igrosProfit.FormatSummaryDate == formatstrDateMonth)
                    {
                        igrosProfit.Selisih = decimal.Zero;
                        igrosProfit.SelisihView = String.Format("{0:#,##0.##}", igrosProfit.Selisih);
                    }
                    else
                    {
                        // The previous row is found by calendar day, not by list position. A Total
                        // of 5,000,000 on 20240110 and 4,800,000 on 20240109 gives Selisih
                        // 200,000; if 20240109 has no row, Selisih is the full 5,000,000.
                        GrossProfitLast = GrossProfits.Where(x => x.FormatSummaryDate == fmtsummarydatebefore).FirstOrDefault();
                        AmountLastDay = GrossProfitLast != null ? GrossProfitLast.Total : decimal.Zero;

                        igrosProfit.Selisih = igrosProfit.Total - AmountLastDay;
                        igrosProfit.SelisihView = String.Format("{0:#,##0.##}", igrosProfit.Selisih);
                    }
                }
            }

            // ToList returns a new list holding the same row objects in date order.
            return GrossProfits.ToList();
        }

        /// <summary>
        /// Builds one zero-filled row for every day of the month of tglrequest_from, then copies in
        /// stored end-of-day figures for that month and office. When the request is for the current
        /// month, a live valuation of current stock at current master rates, plus today's IDR
        /// position, replaces today's row. A closing pass sets Selisih for each day up to now, and
        /// later days keep zero.
        /// </summary>
        public IList<GrossProfitDetail> GetReport_GrossProfit2(List<StockOffice_ByStatement> todayrekapvalas,
            DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih)
        {
            #region OTHERVAR
            List<GrossProfitDetail> GrossProfitDetails = new List<GrossProfitDetail>();

            var Month = String.Format("{0:MM}", tglrequest_from);
            var formattgltoday = String.Format("{0:yyyyMMdd}", DateTime.Now);
            DateTime _beforemonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            string formatsummarybeforemonth = String.Format("{0:yyyyMMdd}", _beforemonth);
            // DaysInMonth accounts for month length and leap years, so February 2024 gives 29
            // rows.
            int daysinmonth = DateTime.DaysInMonth(tglrequest_from.Year, tglrequest_from.Month);
            // Controls whether the live today row is computed and merged into the month's rows.
            bool ThisCurrentMonthExist = tglrequest_from.Month == DateTime.Now.Month ? true : false;
            GrossProfitDetail GrossProfitToday = null;
            var StockInitOfficeBN = m_OfficeBNStockInitRepository.GetOfficeBankNoteInitSearch_List(tglrequest_from, tglrequest_to, kodeoffice);

            // Stored records are fetched by the yyyyMM month key and the office, so tglrequest_to
            // does not narrow the days shown.
            var GrossPrfitList = m_EODGrossProfitRepository.GetEODGrossProfitByDateNOffice(String.Format("{0:yyyyMM}", tglrequest_from), kodeoffice);

            GrossProfitDetail igrossprof;

            for (int day2 = 1; day2 <= daysinmonth; day2++)
            {
                // Each row starts at zero with View strings of "0", so days without a stored
                // record still appear in the report.
                GrossProfitDetails.Add(new GrossProfitDetail
                {
                    SummaryDate = new DateTime(tglrequest_from.Year, tglrequest_from.Month, day2, 0, 0, 0),
                    SummaryDateView = String.Format("{0:dd-MM-yyyy}", new DateTime(tglrequest_from.Year, tglrequest_from.Month, day2, 0, 0, 0)),
                    FormatSummaryDate = String.Format("{0:yyyyMMdd}", new DateTime(tglrequest_from.Year, tglrequest_from.Month, day2, 0, 0, 0)),
                    OfficeCode = kodeoffice,
                    PosisiIDR = decimal.Zero,
                    PosisiIDRView = "0",
                    StockValas = decimal.Zero,
                    StockValasView = "0",
                    Total = decimal.Zero,
                    TotalView = "0",
                    Selisih = decimal.Zero,
                    SelisihView = "0"
                });
            }

            foreach (var igrossprofit in GrossPrfitList)
            {
                // Matches each stored record to its day row by the yyyyMMdd key and copies the IDR
                // position and stock onto that row.
                igrossprof = GrossProfitDetails.Where(x => x.OfficeCode == kodeoffice && x.FormatSummaryDate == igrossprofit.SummaryDateYYYYMMDD).FirstOrDefault();
                igrossprof.PosisiIDR = igrossprofit.StockIDR;
                igrossprof.PosisiIDRView = String.Format("{0:#,##0.##}", igrossprofit.StockIDR);
                igrossprof.StockValas = igrossprofit.StockValas;
                igrossprof.StockValasView = String.Format("{0:#,##0.##}", igrossprofit.StockValas);

                // Total is recomputed from the two stored parts rather than read from the record.
                igrossprof.Total = igrossprofit.StockIDR + igrossprofit.StockValas;
                igrossprof.TotalView = String.Format("{0:#,##0.##}", igrossprof.Total);
            }

            #endregion

            //get today total
            if (ThisCurrentMonthExist)
            {
                GrossProfitToday = new GrossProfitDetail();

                // Today is valued at current master rates with IDR as the base, using the same
                // mid-rate rule as GetReport_GrossProfit.
                IList<CurrRate> AllM_CurrRates = m_CurrRateRepository.GetCurrRateAllListByBaseCurrCode("IDR");

                decimal StockIDRValas = decimal.Zero;
                decimal PosisiIDRToday = decimal.Zero;
                decimal NetRateSelisih = decimal.Zero;

                CurrRate CurrRate = null;
                foreach (var iRekapStockValas in todayrekapvalas)
                {
                    CurrRate = AllM_CurrRates.Where(x => x.CurrCode == iRekapStockValas.Curr_Code).FirstOrDefault();

                    if (CurrRate != null)
                    {
                        if (iRekapStockValas.REKAP != decimal.Zero)
                        {
                            // A negative REKAP of -20 at buy 10,000 and sell 10,400 adds -204,000,
                            // so negative balances lower the total.
                            StockIDRValas += iRekapStockValas.REKAP * ((CurrRate.BankNoteBuy.Value + CurrRate.BankNoteSell.Value) / 2);
                        }
                    }
                    CurrRate = null;
                }

                #region RATESELISIH
                // The rate-converted sum of today's differences per master currency, computed the
                // same way as in GetReport_GrossProfit.
                foreach (var iCurrs in AllM_CurrRates)
                {
                    if (RekapSelisih.Count > 0)
                    {
                        var Selisih = RekapSelisih.Where(x => x.Curr_Code == iCurrs.CurrCode && x.TglSelisih == formattgltoday).ToList();
                        var Selisihss = Selisih != null ? (Selisih.Count > 0 ? Selisih.Sum(s => s.Amount) : decimal.Zero) : decimal.Zero;

                        if (Selisihss != decimal.Zero)
                        {
                            NetRateSelisih += Selisihss * ((iCurrs.BankNoteBuy.Value + iCurrs.BankNoteSell.Value) / 2);
                        }
                    }
                }
                #endregion


                if (RekapsIDR.Count > 0)
                {
                    // The first IDR position entry dated today is used, or zero if there is none.
                    PosisiIDRToday = RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault() != null ? RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault().Amount : decimal.Zero;
                }
                if (RekapSelisih.Count > 0)
                {
                    // The plain sum of today's difference amounts replaces the rate-converted sum.
                    // Neither is put on the row below.
                    NetRateSelisih = RekapSelisih.Where(x => x.TglSelisih == formattgltoday).Sum(x => x.Amount);
                }

                // Unlike GetReport_GrossProfit, this row carries no RekapSelisihNCalculate, and
                // its Selisih is left for the closing pass. Total is rounded to a whole number
                // with Math.Round's default to-even rule, while TotalView shows the unrounded sum.
                // For example, 1,500,000.50 gives Total 1,500,000 and TotalView "1,500,000.5", and
                // the day-over-day Selisih uses the rounded Total.
                GrossProfitToday = new GrossProfitDetail
                {
                    FormatSummaryDate = formattgltoday,
                    SummaryDate = DateTime.Now,
                    SummaryDateView = String.Format("{0:dd-MM-yyyy}", DateTime.Now),
                    OfficeCode = kodeoffice,
                    PosisiIDR = PosisiIDRToday,
                    PosisiIDRView = String.Format("{0:#,##0.##}", PosisiIDRToday),
                    StockValas = StockIDRValas,
                    StockValasView = String.Format("{0:#,##0.##}", StockIDRValas),
                    Total = Math.Round(PosisiIDRToday + StockIDRValas),
                    TotalView = String.Format("{0:#,##0.##}", PosisiIDRToday + StockIDRValas)
                };

                if (RekapSelisih.Count > 0)
                {
                    // These fields stay on GrossProfitToday, because the copy into the month row
                    // below does not include them.
                    GrossProfitToday.RekapSelisih = RekapSelisih.Where(x => x.TglSelisih == formattgltoday).Sum(x => x.Amount);
                    GrossProfitToday.RekapSelisihView = String.Format("{0:#,##0.##}", GrossProfitToday.RekapSelisih);
                }

                // Today's row exists only when today falls in the generated month, and the live
                // figures replace its stored ones. The copied Selisih fields are recomputed by the
                // closing pass, since a row dated at midnight today is not after DateTime.Now.
                var thetoday = GrossProfitDetails.Where(x => x.FormatSummaryDate == formattgltoday && x.OfficeCode == kodeoffice).FirstOrDefault();
                if (thetoday != null)
                {
                    thetoday.StockValas = GrossProfitToday.StockValas;
                    thetoday.StockValasView = GrossProfitToday.StockValasView;
                    thetoday.PosisiIDR = GrossProfitToday.PosisiIDR;
                    thetoday.PosisiIDRView = GrossProfitToday.PosisiIDRView;
                    thetoday.Total = GrossProfitToday.Total;
                    thetoday.TotalView = GrossProfitToday.TotalView;
                    thetoday.Selisih = GrossProfitToday.Selisih;
                    thetoday.SelisihView = GrossProfitToday.SelisihView;
                }
            }

            var fmtsummarydatebefore = "";
            GrossProfitDetail fmtsummarydateGossprofbefore = null;
            decimal stockvalassbefore;
            foreach (var igrossProfitdetail in GrossProfitDetails)
            {
                // Days after the current moment keep their zero Selisih; today's row passes this
                // check because its date is midnight.
                if (igrossProfitdetail.SummaryDate <= DateTime.Now)
                {
                    // Compares with the first day of the current month, which was computed from
                    // the server clock at the top of the method.
                    if (igrossProfitdetail.FormatSummaryDate == formatsummarybeforemonth)
                    {
                        igrossProfitdetail.Selisih = decimal.Zero;
                        igrossProfitdetail.SelisihView = String.Format("{0:#,##0.##}", igrossProfitdetail.Selisih);
                    }
                    else
                    {
                        fmtsummarydatebefore = String.Format("{0:yyyyMMdd}", igrossProfitdetail.SummaryDate.AddDays(-1));
                        // When the previous day is outside the list, zero is used and Selisih
                        // equals Total. A day with no stored record keeps Total zero, so the
                        // following day's Selisih is its own full Total; Totals of 0 and 3,000,000
                        // on consecutive days give the second day 3,000,000.
                        fmtsummarydateGossprofbefore = GrossProfitDetails.Where(x => x.FormatSummaryDate == fmtsummarydatebefore).FirstOrDefault();
                        stockvalassbefore = fmtsummarydateGossprofbefore != null ? fmtsummarydateGossprofbefore.Total : decimal.Zero;

                        igrossProfitdetail.Selisih = igrossProfitdetail.Total - stockvalassbefore;
                        igrossProfitdetail.SelisihView = String.Format("{0:#,##0.##}", igrossProfitdetail.Selisih);
                    }
                }
            }

            // Rows come back in calendar order from the generating loop, with no extra sort.
            return GrossProfitDetails;
        }

        /// <summary>
        /// Uses the same month layout, stored-record overlay and closing pass as
        /// GetReport_GrossProfit2. Today's IDR position arrives directly as rekapidrtoday and no
        /// rate differences are used, so the live row carries only the IDR position, stock and
        /// Total.
        /// </summary>
        public IList<GrossProfitDetail> GetReport_GrossProfit3(List<StockOffice_ByStatement> todayrekapvalas,
            DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice, decimal rekapidrtoday)
        {
            List<GrossProfitDetail> GrossProfitDetails = new List<GrossProfitDetail>();

            var Month = String.Format("{0:MM}", tglrequest_from);
            var formattgltoday = String.Format("{0:yyyyMMdd}", DateTime.Now);
            DateTime _beforemonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            string formatsummarybeforemonth = String.Format("{0:yyyyMMdd}", _beforemonth);
            int daysinmonth = DateTime.DaysInMonth(tglrequest_from.Year, tglrequest_from.Month);
            bool ThisCurrentMonthExist = tglrequest_from.Month == DateTime.Now.Month ? true : false;
            GrossProfitDetail GrossProfitToday = null;
            var StockInitOfficeBN = m_OfficeBNStockInitRepository.GetOfficeBankNoteInitSearch_List(tglrequest_from, tglrequest_to, kodeoffice);

            // Stored records are fetched by the yyyyMM key of tglrequest_from and the office, as
            // in GetReport_GrossProfit2.
            var GrossPrfitList = m_EODGrossProfitRepository.GetEODGrossProfitByDateNOffice(String.Format("{0:yyyyMM}", tglrequest_from), kodeoffice);

            GrossProfitDetail igrossprof;
            for (int day2 = 1; day2 <= daysinmonth; day2++)
            {
                GrossProfitDetails.Add(new GrossProfitDetail
                {
                    SummaryDate = new DateTime(tglrequest_from.Year, tglrequest_from.Month, day2, 0, 0, 0),
                    SummaryDateView = String.Format("{0:dd-MM-yyyy}", new DateTime(tglrequest_from.Year, tglrequest_from.Month, day2, 0, 0, 0)),
                    FormatSummaryDate = String.Format("{0:yyyyMMdd}", new DateTime(tglrequest_from.Year, tglrequest_from.Month, day2, 0, 0, 0)),
                    OfficeCode = kodeoffice,
                    PosisiIDR = decimal.Zero,
                    PosisiIDRView = "0",
                    StockValas = decimal.Zero,
                    StockValasView = "0",
                    Total = decimal.Zero,
                    TotalView = "0",
                    Selisih = decimal.Zero,
                    SelisihView = "0"
                });
            }

            // Copies each stored record's IDR position and stock onto its day row, matched by the
            // yyyyMMdd key.
            foreach (var igrossprofit in GrossPrfitList)
            {
                igrossprof = GrossProfitDetails.Where(x => x.OfficeCode == kodeoffice && x.FormatSummaryDate == igrossprofit.SummaryDateYYYYMMDD).FirstOrDefault();
                igrossprof.PosisiIDR = igrossprofit.StockIDR;
                igrossprof.PosisiIDRView = String.Format("{0:#,##0.##}", igrossprofit.StockIDR);
                igrossprof.StockValas = igrossprofit.StockValas;
                igrossprof.StockValasView = String.Format("{0:#,##0.##}", igrossprofit.StockValas);

                igrossprof.Total = igrossprofit.StockIDR + igrossprofit.StockValas;
                igrossprof.TotalView = String.Format("{0:#,##0.##}", igrossprof.Total);
            }

            //get today total
            if (ThisCurrentMonthExist)
            {
                GrossProfitToday = new GrossProfitDetail();

                // Today's stock is valued at current IDR-based master rates, not at a historical
                // rate header.
                IList<CurrRate> AllM_CurrRates = m_CurrRateRepository.GetCurrRateAllListByBaseCurrCode("IDR");

                decimal StockIDRValas = decimal.Zero;
                decimal PosisiIDRToday = decimal.Zero;
                decimal NetRateSelisih = decimal.Zero;

                CurrRate CurrRate = null;
                foreach (var iRekapStockValas in todayrekapvalas)
                {
                    CurrRate = AllM_CurrRates.Where(x => x.CurrCode == iRekapStockValas.Curr_Code).FirstOrDefault();

                    if (CurrRate != null)
                    {
                        if (iRekapStockValas.REKAP != decimal.Zero)
                        {
                            // Each currency adds its REKAP times the mid rate; currencies with no
                            // master rate or zero stock are skipped.
                            StockIDRValas += iRekapStockValas.REKAP * ((CurrRate.BankNoteBuy.Value + CurrRate.BankNoteSell.Value) / 2);
                        }
                    }
                    CurrRate = null;
                }

                // rekapidrtoday is used exactly as passed, so a caller passing zero makes today's
                // Total the valued foreign stock alone. Total is rounded to a whole number with
                // the to-even rule, while TotalView keeps up to two decimals of the unrounded sum.
                GrossProfitToday = new GrossProfitDetail
                {
                    FormatSummaryDate = formattgltoday,
                    SummaryDate = DateTime.Now,
                    SummaryDateView = String.Format("{0:dd-MM-yyyy}", DateTime.Now),
                    OfficeCode = kodeoffice,
                    PosisiIDR = rekapidrtoday,
                    PosisiIDRView = String.Format("{0:#,##0.##}", rekapidrtoday),
                    StockValas = StockIDRValas,
                    StockValasView = String.Format("{0:#,##0.##}", StockIDRValas),
                    Total = Math.Round(rekapidrtoday + StockIDRValas),
                    TotalView = String.Format("{0:#,##0.##}", rekapidrtoday + StockIDRValas)
                };

                // Replaces today's stored figures with the live ones when today falls within the
                // generated month.
                var thetoday = GrossProfitDetails.Where(x => x.FormatSummaryDate == formattgltoday && x.OfficeCode == kodeoffice).FirstOrDefault();
                if (thetoday != null)
                {
                    thetoday.StockValas = GrossProfitToday.StockValas;
                    thetoday.StockValasView = GrossProfitToday.StockValasView;
                    thetoday.PosisiIDR = GrossProfitToday.PosisiIDR;
                    thetoday.PosisiIDRView = GrossProfitToday.PosisiIDRView;
                    thetoday.Total = GrossProfitToday.Total;
                    thetoday.TotalView = GrossProfitToday.TotalView;
                    thetoday.Selisih = GrossProfitToday.Selisih;
                    thetoday.SelisihView = GrossProfitToday.SelisihView;
                }
            }

            var fmtsummarydatebefore = "";
            GrossProfitDetail fmtsummarydateGossprofbefore = null;
            decimal stockvalassbefore;
            // Sets Selisih for every day up to now as its Total minus the previous day's Total,
            // with zero on the first of the current month.
            foreach (var igrossProfitdetail in GrossProfitDetails)
            {
                if (igrossProfitdetail.SummaryDate <= DateTime.Now)
                {
                    if (igrossProfitdetail.FormatSummaryDate == formatsummarybeforemonth)
                    {
                        igrossProfitdetail.Selisih = decimal.Zero;
                        igrossProfitdetail.SelisihView = String.Format("{0:#,##0.##}", igrossProfitdetail.Selisih);
                    }
                    else
                    {
                        fmtsummarydatebefore = String.Format("{0:yyyyMMdd}", igrossProfitdetail.SummaryDate.AddDays(-1));
                        fmtsummarydateGossprofbefore = GrossProfitDetails.Where(x => x.FormatSummaryDate == fmtsummarydatebefore).FirstOrDefault();
                        stockvalassbefore = fmtsummarydateGossprofbefore != null ? fmtsummarydateGossprofbefore.Total : decimal.Zero;

                        igrossProfitdetail.Selisih = igrossProfitdetail.Total - stockvalassbefore;
                        igrossProfitdetail.SelisihView = String.Format("{0:#,##0.##}", igrossProfitdetail.Selisih);
                    }
                }
            }

            return GrossProfitDetails;
        }

        /// <summary>
        /// Builds one row for tglGrossprofit and looks up only current master rates, so a past date
        /// is still valued at today's rates. The first of the month is taken from tglGrossprofit
        /// itself.
        /// </summary>
        public GrossProfitDetail GetTodayGrossProfit(DateTime tglGrossprofit, List<StockOffice_ByStatement> todayrekapvalas, 
            string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih)
        {
            List<GrossProfitDetail> GrossProfitDetails = new List<GrossProfitDetail>();
            IList<CurrRate> AllM_CurrRates = m_CurrRateRepository.GetCurrRateAllListByBaseCurrCode("IDR");
            var StockIDRValas = decimal.Zero;
            var PosisiIDRToday = decimal.Zero;
            var NetRateSelisih = decimal.Zero;

            CurrRate CurrRate = null;

            var formattgltoday = String.Format("{0:yyyyMMdd}", tglGrossprofit);
            DateTime BeforeThisMonth = new DateTime(tglGrossprofit.Year, tglGrossprofit.Month, 1);
            string formatsummarybeforemonth = String.Format("{0:yyyyMMdd}", BeforeThisMonth);

            foreach (var iRekapStockValas in todayrekapvalas)
            {
                CurrRate = AllM_CurrRates.Where(x => x.CurrCode == iRekapStockValas.Curr_Code).FirstOrDefault();

                if (CurrRate != null)
                {
                    if (iRekapStockValas.REKAP != decimal.Zero)
                    {
                        // Same mid-rate rule as elsewhere: REKAP times (BankNoteBuy +
                        // BankNoteSell) / 2, summed over the currencies that have a master rate.
                        StockIDRValas += iRekapStockValas.REKAP * ((CurrRate.BankNoteBuy.Value + CurrRate.BankNoteSell.Value) / 2);
                    }
                }
                CurrRate = null;
            }

            #region rateselisih
            // Converts the date's differences per master currency at the current mid rate into
            // RekapSelisihNCalculate.
            foreach (var iCurrs in AllM_CurrRates)
            {
                if (RekapSelisih.Count > 0)
                {
                    var Selisih2 = RekapSelisih.Where(x => x.Curr_Code == iCurrs.CurrCode && x.TglSelisih == formattgltoday).ToList();
                    var Selisihss2 = Selisih2 != null ? (Selisih2.Count > 0 ? Selisih2.Sum(s => s.Amount) : decimal.Zero) : decimal.Zero;

                    if (Selisihss2 != decimal.Zero)
                    {
                        NetRateSelisih += Selisihss2 * ((iCurrs.BankNoteBuy.Value + iCurrs.BankNoteSell.Value) / 2);
                    }
                }
            }
            #endregion


            if (RekapsIDR.Count > 0)
            {
                // The first IDR position entry for tglGrossprofit's yyyyMMdd key is used, or zero
                // if there is none.
                PosisiIDRToday = RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault() != null ? RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault().Amount : decimal.Zero;
            }

            // With no previous row to subtract, Selisih is the whole Total except on the first of
            // the month. A Total of 2,000,000 on the 15th gives Selisih 2,000,000, and the same
            // Total on the 1st gives 0.
            GrossProfitDetail GrossProfitToday = new GrossProfitDetail
            {
                FormatSummaryDate = formattgltoday,
                SummaryDate = tglGrossprofit,
                SummaryDateView = String.Format("{0:dd-MM-yyyy}", tglGrossprofit),
                OfficeCode = kodeoffice,
                PosisiIDR = PosisiIDRToday,
                PosisiIDRView = String.Format("{0:#,##0.##}", PosisiIDRToday),
                StockValas = StockIDRValas,
                StockValasView = String.Format("{0:#,##0.##}", StockIDRValas),
                Total = PosisiIDRToday + StockIDRValas,
                TotalView = String.Format("{0:#,##0.##}", PosisiIDRToday + StockIDRValas),
                Selisih = (formattgltoday == formatsummarybeforemonth) ? decimal.Zero : StockIDRValas + PosisiIDRToday,
                RekapSelisihNCalculate = NetRateSelisih,
                RekapSelisihNCalculateView = String.Format("{0:#,##0.##}", NetRateSelisih)
            };

            if (RekapSelisih.Count > 0)
            {
                // A plain sum of the date's difference amounts without rate conversion, set only
                // when RekapSelisih has entries.
                GrossProfitToday.RekapSelisih = RekapSelisih.Where(x => x.TglSelisih == formattgltoday).Sum(x => x.Amount);
                GrossProfitToday.RekapSelisihView = String.Format("{0:#,##0.##}", GrossProfitToday.RekapSelisih);
            }

            return GrossProfitToday;
        }

        /// <summary>
        /// Computes the same single row as GetTodayGrossProfit, but values stock and differences
        /// with the historical rate header the repository returns for tglGrossprofit instead of
        /// current master rates. A back-dated row therefore uses the rates recorded for that date.
        /// </summary>
        public GrossProfitDetail GetGrossProfit_withDT(DateTime tglGrossprofit, List<StockOffice_ByStatement> todayrekapvalas,
            string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih)
        {
            List<GrossProfitDetail> GrossProfitDetails = new List<GrossProfitDetail>();

            // Only the IDR-based lines of that header are kept. The header's HistCurrRates
            // collection is read directly, so the repository has to return a header for the date.
            var histCurrRateUpdH = m_histCurrRateUpdHRepository.GetLastHistCurrRateUpdHAllListByDate(tglGrossprofit);
            IList<HistCurrRate> AllM_CurrRates = histCurrRateUpdH.HistCurrRates.Where(x => x.BaseCurrCode == "IDR").ToList();
            var StockIDRValas = decimal.Zero;
            var PosisiIDRToday = decimal.Zero;
            var NetRateSelisih = decimal.Zero;

            HistCurrRate CurrRate = null;
            var formattgltoday = String.Format("{0:yyyyMMdd}", tglGrossprofit);
            DateTime BeforeThisMonth = new DateTime(tglGrossprofit.Year, tglGrossprofit.Month, 1);
            string formatsummarybeforemonth = String.Format("{0:yyyyMMdd}", BeforeThisMonth);

            foreach (var iRekapStockValas in todayrekapvalas)
            {
                // A currency with no line in this header is skipped, and its stock adds nothing.
                CurrRate = AllM_CurrRates.Where(x => x.CurrCode == iRekapStockValas.Curr_Code).FirstOrDefault();

                if (CurrRate != null)
                {
                    if (iRekapStockValas.REKAP != decimal.Zero)
                    {
                        StockIDRValas += iRekapStockValas.REKAP * ((CurrRate.BankNoteBuy.Value + CurrRate.BankNoteSell.Value) / 2);
                    }
                }
                CurrRate = null;
            }

            #region rateselisih
            // Differences are converted only for currencies that have a line in this historical
            // header.
            foreach (var iCurrs in AllM_CurrRates)
            {
                if (RekapSelisih.Count > 0)
                {
                    var Selisih2 = RekapSelisih.Where(x => x.Curr_Code == iCurrs.CurrCode && x.TglSelisih == formattgltoday).ToList();
                    var Selisihss2 = Selisih2 != null ? (Selisih2.Count > 0 ? Selisih2.Sum(s => s.Amount) : decimal.Zero) : decimal.Zero;

                    if (Selisihss2 != decimal.Zero)
                    {
                        NetRateSelisih += Selisihss2 * ((iCurrs.BankNoteBuy.Value + iCurrs.BankNoteSell.Value) / 2);
                    }
                }
            }
            #endregion


            if (RekapsIDR.Count > 0)
            {
                PosisiIDRToday = RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault() != null ? RekapsIDR.Where(x => x.TglRekap == formattgltoday).FirstOrDefault().Amount : decimal.Zero;
            }

            // Selisih follows the same rule as in GetTodayGrossProfit: the full Total, or zero
            // when tglGrossprofit is the first of its month.
            GrossProfitDetail GrossProfitToday = new GrossProfitDetail
            {
                FormatSummaryDate = formattgltoday,
                SummaryDate = tglGrossprofit,
                SummaryDateView = String.Format("{0:dd-MM-yyyy}", tglGrossprofit),
                OfficeCode = kodeoffice,
                PosisiIDR = PosisiIDRToday,
                PosisiIDRView = String.Format("{0:#,##0.##}", PosisiIDRToday),
                StockValas = StockIDRValas,
                StockValasView = String.Format("{0:#,##0.##}", StockIDRValas),
                Total = PosisiIDRToday + StockIDRValas,
                TotalView = String.Format("{0:#,##0.##}", PosisiIDRToday + StockIDRValas),
                Selisih = (formattgltoday == formatsummarybeforemonth) ? decimal.Zero : StockIDRValas + PosisiIDRToday,
                RekapSelisihNCalculate = NetRateSelisih,
                RekapSelisihNCalculateView = String.Format("{0:#,##0.##}", NetRateSelisih)
            };

            if (RekapSelisih.Count > 0)
            {
                // A plain sum of the date's difference amounts across all currencies, without rate
                // conversion.
                GrossProfitToday.RekapSelisih = RekapSelisih.Where(x => x.TglSelisih == formattgltoday).Sum(x => x.Amount);
                GrossProfitToday.RekapSelisihView = String.Format("{0:#,##0.##}", GrossProfitToday.RekapSelisih);
            }

            return GrossProfitToday;
        }
    }
}
