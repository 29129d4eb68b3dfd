/*
 * Tests the local Valas journal, end-of-day and gross-profit services through the LocalValas
 * helper. An ACCMTContext is used where EOD recaps must be stored. Office and currency codes from
 * LocalValas.NewCode and days from NewDay are chosen fresh, so each test's queries pick up only
 * the rows it writes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    public class JournalEodTests
    {
        /// <summary>A day no earlier test of the run has used, as yyyyMMdd.</summary>
        private static DateTime NewDay()
        {
            // The absolute hash of a fresh GUID, modulo 10000, gives a day within 10000 days of 1
            // January 1990.
            return new DateTime(1990, 1, 1).AddDays(Math.Abs(Guid.NewGuid().GetHashCode()) % 10000);
        }

        [Fact]
        public void Buy_back_journals_are_coded_listed_by_office_and_deleted_and_journals_read_and_updated()
        {
            using (var valas = new LocalValas())
            {
                string office = LocalValas.NewCode(6), trxNo = LocalValas.NewCode(12);
                // Journal codes begin with "JO", and the codes of buy-back journals created with
                // GetNewCode begin with "JBB".
                Assert.StartsWith("JO", valas.JournalBB.GetNewCodeJournal());
                var bb = valas.JournalBB.CreateJournalBuyBack(new BK_Journal_BB { CODE = valas.JournalBB.GetNewCode(), OFFICE_CODE = office, TRX_NO = trxNo, CURRENCY_CODE = "USD", QTY = 10, RATE = 15000, TOTAL = 150000 });
                Assert.StartsWith("JBB", bb.CODE);
                // The journal is found both by office and by its code.
                Assert.Equal(bb.Id, valas.JournalBB.GetJournalBBs(office).Single().Id);
                Assert.Equal(bb.Id, valas.JournalBB.GetJournalBBs_bycode(bb.CODE).Single().Id);
                valas.JournalBB.DeleteJournalBuyBack(bb);
                Assert.Empty(valas.JournalBB.GetJournalBBs(office));

                var journal = new BK_Journal { TRX_NO = trxNo, CURRENCY_CODE = "USD", DEBET = 150000, DtmCrt = DateTime.Now };
                valas.Context.BK_Journals.Add(journal);
                // A second journal on the same TRX_NO is marked IS_FOR_VOID and is still counted
                // by GetJournalsByTrxNo.
                valas.Context.BK_Journals.Add(new BK_Journal { TRX_NO = trxNo, CURRENCY_CODE = "USD", CREDIT = 150000, IS_FOR_VOID = true, DtmCrt = DateTime.Now });
                valas.Context.SaveChanges();
                Assert.Equal(2, valas.JournalBB.GetJournalsByTrxNo(trxNo).Count);
                // The date window runs from one minute before now to one minute after.
                Assert.Single(valas.JournalBB.GetJournalsByDate(DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1)), j => j.TRX_NO == trxNo);
                journal.DESCRIPTION = "dikoreksi";
                // The tracked journal is changed and then updated, and the read-back shows the new
                // description.
                valas.JournalBB.UpdateJournal(journal);
                Assert.Equal("dikoreksi", valas.JournalBB.GetJournalById(journal.Id).DESCRIPTION);
            }
        }

        [Fact]
        public void End_of_day_rates_and_HP_simulations_are_marked_run_per_date_whatever_the_office()
        {
            using (var valas = new LocalValas())
            {
                DateTime day = NewDay();
                string ymd = day.ToString("yyyyMMdd");
                Assert.False(valas.EODKurs.HasRunEod(ymd, "A"));
                var kurs = new EOD_Kurs { OfficeCode = "A", SummaryDate = day, SummaryDateYYYYMMDD = ymd, RatePl = 10 };
                valas.EODKurs.CreateEODKurs(kurs);
                kurs.RatePl = 12;
                valas.EODKurs.UpdateEODKurs(kurs);
                // A rate written by office A marks the date as run for office B too.
                Assert.True(valas.EODKurs.HasRunEod(ymd, "B"));
                // GetKursByDate returns the updated rate of 12, not the first one of 10.
                Assert.Equal(12, valas.EODKurs.GetKursByDate(ymd).RatePl);

                valas.EODHPSimulasi.CreateNewEODHPSimulasi(new EOD_HPSimulasi { EODType = 2, OfficeCode = "A", SummaryDate = day, SummaryDateYYYYMMDD = ymd, Total = 5 });
                // For HP simulations the EOD type counts and the office does not: type 2 is run
                // for B, but type 3 is not run for A.
                Assert.True(valas.EODHPSimulasi.HasRunEod(ymd, "B", 2));
                Assert.False(valas.EODHPSimulasi.HasRunEod(ymd, "A", 3));
            }
        }

        [Fact]
        public void Gross_profit_is_stored_once_per_office_and_day_and_the_monthly_summary_shows_day_to_day_change()
        {
            using (var valas = new LocalValas())
            {
                string office = LocalValas.NewCode(6);
                // The first day of the month two months back, so the whole month lies in the past.
                var first = new DateTime(DateTime.Today.AddMonths(-2).Year, DateTime.Today.AddMonths(-2).Month, 1);
                Func<DateTime, decimal, decimal, EOD_GrossProfit> day = (d, idr, valasStock) => new EOD_GrossProfit
                    { OfficeCode = office, SummaryDate = d, SummaryDateYYYYMMDD = d.ToString("yyyyMMdd"), StockIDR = idr, StockValas = valasStock };
                valas.EODGrossProfit.CreateNewEODGrossProfit(day(first, 100, 50));
                valas.EODGrossProfit.CreateNewEODGrossProfit(day(first, 999, 999));   // already run: no second row
                valas.EODGrossProfit.CreateNewEODGrossProfit(day(first.AddDays(1), 120, 60));
                // The office appears once on that date, so the second call on the same day stored
                // nothing.
                Assert.Single(valas.EODGrossProfit.OfficeBeenProcessList(first.ToString("yyyyMMdd")), office);
                Assert.Equal(2, valas.EODGrossProfit.GetEODGrossProfit(first.ToString("yyyyMM")).Count(g => g.OfficeCode == office));

                var month = valas.OfficeGrossProfit.GetReport_GrossProfit3(new List<StockOffice_ByStatement>(), first, first.AddMonths(1).AddDays(-1), office, 0);
                // The summary has one row for every day of the month.
                Assert.Equal(DateTime.DaysInMonth(first.Year, first.Month), month.Count);
                // Total = StockIDR + StockValas, and Selisih is the change from the day before.
                // Day 1 gives 150 and 150 (the change from 0), day 2 gives 180 and 30, and day 3
                // has no row, so 0 and -180.
                Assert.Equal(new decimal[] { 150, 150, 180, 30, 0, -180 }, month.Take(3).SelectMany(m => new[] { m.Total, m.Selisih }));
            }
        }

        [Fact]
        public void Todays_office_gross_profit_values_the_note_stock_at_the_mid_rate()
        {
            using (var valas = new LocalValas())
            {
                string curr = "Q" + LocalValas.NewCode(3), office = LocalValas.NewCode(6);
                // The mid rate is (15000 + 15200) / 2 = 15100.
                valas.Context.CurrRates.Add(new CurrRate { CurrCode = curr, BaseCurrCode = "IDR", BankNoteBuy = 15000, BankNoteSell = 15200, LastUpdDtm = DateTime.Now });
                valas.Context.SaveChanges();
                var stock = new List<StockOffice_ByStatement> { new StockOffice_ByStatement { Curr_Code = curr, REKAP = 100 } };
                var idr = new List<RekapData> { new RekapData { TglRekap = "20240305", Amount = 1000000 } };
                var diff = new List<SelisihData> { new SelisihData { TglSelisih = "20240305", Curr_Code = curr, Amount = 7 } };

                var today = valas.OfficeGrossProfit.GetTodayGrossProfit(new DateTime(2024, 3, 5), stock, office, idr, diff);
                // StockValas = 100 × 15100 = 1,510,000, plus PosisiIDR 1,000,000, makes a Total of
                // 2,510,000, which Selisih equals for this fresh office. RekapSelisih 7 valued at
                // 15100 gives 105,700.
                Assert.Equal(new decimal[] { 1510000, 1000000, 2510000, 2510000, 7, 105700 },
                    new[] { today.StockValas, today.PosisiIDR, today.Total, today.Selisih, today.RekapSelisih, today.RekapSelisihNCalculate });
                // On the first day of the month, Selisih is 0.
                Assert.Equal(0, valas.OfficeGrossProfit.GetTodayGrossProfit(new DateTime(2024, 3, 1), stock, office, idr, diff).Selisih);   // first of the month
            }
        }

        [Fact]
        public void A_stored_day_of_the_gross_profit_range_values_its_EOD_stock_at_that_days_rate()
        {
            using (var valas = new LocalValas())
            using (var accmt = new ACCMTContext())
            {
                string curr = "Q" + LocalValas.NewCode(3), office = LocalValas.NewCode(6);
                DateTime day = NewDay();
                string ymd = day.ToString("yyyyMMdd"), next = day.AddDays(1).ToString("yyyyMMdd");
                // This day's historical rate has a mid of (90 + 110) / 2 = 100.
                var header = new HistCurrRateUpdH { HistCreatedDtm = day, HistCurrRates = new List<HistCurrRate>
                    { new HistCurrRate { CurrCode = curr, BaseCurrCode = "IDR", BankNoteBuy = 90, BankNoteSell = 110, LastUpdDtm = day } } };
                valas.Context.HistCurrRateUpdHs.Add(header);
                valas.Context.SaveChanges();
                valas.Context.SummaryCurrRates.Add(new SummaryCurrRate { SummaryDate = day, FormatSummaryDate = ymd, HistUpd_Id = header.HistCurrRateUpdHId });
                // This row marks the day as stored for the office, so the report reads it from the
                // EOD recaps.
                valas.Context.SummaryValas_OfficeGrossProfits.Add(new SummaryValas_OfficeGrossProfit { OfficeCode = office, SummaryDate = day, DtmCrt = day });
                valas.Context.SaveChanges();
                // The day's own recap, and a recap over two days that starts on it.
                Func<string, decimal, EOD_RekapValas> recap = (last, count) => new EOD_RekapValas { CIF_Number = "1", Curr_Code = curr, Office_Code = office,
                    FormatDate_Rekap = ymd, FormatDate_LastRekap = last, REKAP = count, LAST_REKAP = count, DtmCrt = day, DtmUpd = day };
                accmt.EODRekapValas.Add(recap(ymd, 10));
                accmt.EODRekapValas.Add(recap(next, 5));
                accmt.SaveChanges();

                // The range covers just this day, and the stock, IDR recap and difference lists
                // passed in are empty.
                var report = valas.OfficeGrossProfit.GetReport_GrossProfit(new List<StockOffice_ByStatement>(), day, day, office, new List<RekapData>(), new List<SelisihData>());
                Assert.Equal(1000, report.Single().StockValas);   // 5 from each pass, at the mid rate 100
            }
        }
    }
}
