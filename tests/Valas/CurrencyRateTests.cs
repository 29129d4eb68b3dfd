/*
 * Drives the currency rate services of ValasRequest against ValasContext: rates created and
 * updated singly and in bulk with their history snapshots, the daily list of currencies awaiting a
 * TT update, bank note conditions per rate, rate boundaries per customer level, customer level
 * discounts, overseas fee ranges and stock counts. Where a test checks that a change was saved, it
 * writes in one request and reads in a new one. Refusals are matched by their exact message text,
 * so changing a validation message breaks the matching test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Xunit;
using static Dalrilin.Tests.Valas.ValasRequest;

namespace Dalrilin.Tests.Valas
{
    /// <summary>
    /// Currency rates and what hangs on them, through the real services on ValasContext; each using
    /// block is one request. The seeded variance setting EX_CURR_LIM_1 is 0%, which turns the
    /// variance check of a bulk update off.
    /// </summary>
    public class CurrencyRateTests
    {
        /// <summary>
        /// The fixed update time lets a test compare it with the time recorded on a history
        /// snapshot.
        /// </summary>
        private static CurrRate Rate(string curr, string baseCurr, decimal bnBuy, decimal bnSell, decimal ttBuy, decimal ttSell)
        {
            return new CurrRate { CurrCode = curr, BaseCurrCode = baseCurr, LastUpdDtm = new DateTime(2020, 1, 2, 9, 0, 0),
                BankNoteBuy = bnBuy, BankNoteSell = bnSell, TtBuy = ttBuy, TtSell = ttSell };
        }

        /// <summary>A rate row put straight into the context, for the services that hang on one.</summary>
        private static CurrRate StoredRate(ValasRequest r, string curr, string baseCurr)
        {
            // Added straight to the context and saved, so the row gets its id without going
            // through the rate service's validation.
            var rate = Rate(curr, baseCurr, 1, 2, 1, 2);
            r.Context.CurrRates.Add(rate);
            r.Context.SaveChanges();
            return rate;
        }

        [Fact]
        public void Rates_are_checked_created_and_updated_one_by_one_or_in_bulk_each_with_a_history_snapshot()
        {
            using (var r = new ValasRequest())
            {
                var rates = r.CurrRate;
                Assert.Equal("Currency code XVQ not found.", Refusal(() => rates.CreateCurrRate(Rate("XVQ", "IDR", 1, 2, 1, 2))));
                // Both the bank note and the TT buy-above-sell errors come back in one message
                // joined by " | ", so every check runs before the refusal.
                Assert.Equal("Bank note buy rate 12 is above bank note sell rate 11. | TT buy rate 13 is above TT sell rate 10.",
                    Refusal(() => rates.CreateCurrRate(Rate("USD", "USD", 12, 11, 13, 10))));

                var rate = Rate("IDR", "USD", 100, 110, 101, 109);
                rates.CreateCurrRate(rate);
                // Creation marks the rate active with the text "1".
                Assert.Equal("1", rate.IsActive);
                Assert.Equal("Exchange rate IDR/USD already exists.", Refusal(() => rates.CreateCurrRate(Rate("IDR", "USD", 1, 2, 1, 2))));
                var snapshot = r.HistCurrRateUpdH.GetLastHistCurrRateUpd();
                // A single create writes a snapshot of just that rate, stamped with the rate's
                // update time.
                Assert.Equal(rate.LastUpdDtm, snapshot.HistCreatedDtm);
                Assert.Equal(100, snapshot.HistCurrRates.Single().BankNoteBuy);

                // Id 0: the stored rate is found by its codes; only rates and time are copied.
                rates.UpdateCurrRate(new CurrRate { CurrCode = "IDR", BaseCurrCode = "USD", LastUpdDtm = new DateTime(2020, 1, 3),
                    BankNoteBuy = 200, BankNoteSell = 210, TtBuy = 201, TtSell = 209 });
                // GetExchangeRate takes the base currency first: USD, IDR finds the IDR rate on
                // base USD.
                Assert.Equal(200, rates.GetExchangeRate("USD", "IDR").BankNoteBuy);
                Assert.Equal(200, r.HistCurrRateUpdH.GetLastHistCurrRateUpd().HistCurrRates.Single().BankNoteBuy);
            }
            using (var r = new ValasRequest())
            {
                var rates = r.CurrRate;
                // The bulk update does not throw; it returns its refusals as text, one "pair :
                // message" entry per rejected rate, and an empty string when all pass.
                var refused = rates.UpdateAllCurrRate(new List<CurrRate> { Rate("IDR", "USD", 300, 290, 1, 2) }, 0, 0);
                Assert.Equal("IDR/USD : Bank note buy rate 300 is above bank note sell rate 290.", refused.Trim());
                Assert.Equal("IDR/XVZ : Exchange rate IDR/XVZ not found.", rates.UpdateAllCurrRate(
                    new List<CurrRate> { Rate("IDR", "XVZ", 1, 2, 1, 2) }, 0, 0).Trim());
                // A refused bulk update leaves the stored rate at the 200 set in the previous
                // request.
                Assert.Equal(200, rates.GetExchangeRate("USD", "IDR").BankNoteBuy);

                Assert.Equal("", rates.UpdateAllCurrRate(new List<CurrRate> { Rate("IDR", "USD", 300, 310, 301, 309) }, 0, 0));
                // The snapshot holds every stored rate, changed or not.
                Assert.Equal(rates.GetCurrRateAllList().Count, r.HistCurrRateUpdH.GetLastHistCurrRateUpd().HistCurrRates.Count);
            }
            using (var r = new ValasRequest())
            {
                // A fresh request still sees 300, so the bulk update was saved.
                Assert.Equal(300, r.CurrRate.GetExchangeRateByCurrencies("USD", new List<string> { "IDR" }).Single().BankNoteBuy);
            }
        }

        [Fact]
        public void The_last_rate_snapshot_by_date_is_the_newest_one_written()
        {
            using (var r = new ValasRequest())
            {
                r.HistCurrRateUpdH.CreateHistCurrRate(new List<CurrRate> { Rate("USD", "IDR", 111, 112, 111, 112) });
                // The pause gives the second snapshot a later creation time, so the last snapshot
                // by date is clearly the second one.
                System.Threading.Thread.Sleep(20);
                r.HistCurrRateUpdH.CreateHistCurrRate(new List<CurrRate> { Rate("USD", "IDR", 222, 223, 222, 223) });
                Assert.Equal(222, r.HistCurrRateUpdH.GetLastHistCurrRateUpdHAllListByDate(DateTime.Now).HistCurrRates.Single().BankNoteBuy);
            }
        }

        [Fact]
        public void A_currency_waits_for_its_TT_update_once_a_day_until_it_is_removed()
        {
            using (var r = new ValasRequest())
            {
                r.TTUpdateRate.CreateReadyUpdateTT("XVT");
                // A second call on the same day does not add a row: the Single below finds one
                // row, dated today.
                r.TTUpdateRate.CreateReadyUpdateTT("XVT");
                Assert.Equal(DateTime.Today, r.Context.TTUpdateRates.Single(t => t.CurrCode == "XVT").LastUpdDtm);

                r.TTUpdateRate.RemoveReadyUpdateTT(new TTUpdateRate { CurrCode = "XVT" });
            }
            using (var r = new ValasRequest())
            {
                // Checked in a new request, so the removal was saved and not only tracked.
                Assert.False(r.Context.TTUpdateRates.Any(t => t.CurrCode == "XVT"));
            }
        }

        [Fact]
        public void Bank_note_conditions_are_set_once_per_rate_ordered_listed_with_the_rate_and_keep_history()
        {
            long torn, stained, tornSetting;
            using (var r = new ValasRequest())
            {
                var rate = StoredRate(r, "XVA", "XVC");
                var tornCond = new RefBankNoteCond { Desc = "Torn", IsActive = true };
                var stainedCond = new RefBankNoteCond { Desc = "Stained", IsActive = true };
                r.RefBankNoteCond.CreateRefBankNoteCond(tornCond);
                r.RefBankNoteCond.CreateRefBankNoteCond(stainedCond);
                // The ids are read back from the objects after create, because the save fills them
                // in.
                torn = tornCond.RefBankNoteCondId;
                stained = stainedCond.RefBankNoteCondId;

                var settings = r.CurrRateBankNoteCond;
                var setting = new CurrRateBankNoteCond { CurrRateId = rate.CurrRateId, CondBankNoteId = torn, Desc = "Torn", DiscBuy = 5, DiscSell = 3, OrderNo = 2 };
                settings.CreateCurrRateBankNoteCond(setting);
                tornSetting = setting.CurrRateBankNoteCondId;
                // Create sets the setting active although the test left IsActive unset.
                Assert.True(setting.IsActive);
                var other = new CurrRateBankNoteCond { CurrRateId = rate.CurrRateId, CondBankNoteId = stained, Desc = "Stained", DiscBuy = 1, DiscSell = 1, OrderNo = 1 };
                settings.CreateCurrRateBankNoteCond(other);

                // A second setting for the same rate and condition is refused on create, and
                // moving another setting onto a condition the rate already has is refused on
                // update, each with its own message.
                Assert.Equal("pengaturan kondisi bank note sudah pernah didaftar.", Refusal(() => settings.CreateCurrRateBankNoteCond(
                    new CurrRateBankNoteCond { CurrRateId = rate.CurrRateId, CondBankNoteId = torn })));
                Assert.Equal("pengaturan kondisi bank note sudah ada.", Refusal(() => settings.UpdateCurrRateBankNoteCond(
                    new CurrRateBankNoteCond { CurrRateBankNoteCondId = other.CurrRateBankNoteCondId, CurrRateId = rate.CurrRateId, CondBankNoteId = torn })));

                // Settings are listed by OrderNo and looked up by the base currency code: Stained
                // (1) comes before Torn (2).
                Assert.Equal(new[] { "Stained", "Torn" }, r.RefBankNoteCond.GetRefBankNoteCondActiveWithRate("XVC").Select(c => c.Desc));
                // Only the id and the new OrderNo are passed; setting Torn to 0 moves it ahead of
                // Stained.
                settings.UpdateConditionOrder(new List<CurrRateBankNoteCond> { new CurrRateBankNoteCond { CurrRateBankNoteCondId = tornSetting, OrderNo = 0 } });
                Assert.Equal(new[] { "Torn", "Stained" }, r.RefBankNoteCond.GetRefBankNoteCondActiveWithRate("XVC").Select(c => c.Desc));

                r.HistCurrRateBankNoteCond.CreateHistCurrRateBankNoteCond(new List<CurrRateBankNoteCond> { setting }, "XVA", "XVC");
                var hist = r.HistCurrRateBankNoteCond.GetHistCurrRateBankNoteCondAllList().Single(h => h.BaseCurrCode == "XVC");
                // The history row copies the description, the currency code given to the call and
                // both discounts.
                Assert.Equal(new object[] { "Torn", "XVA", 5m, 3m }, new object[] { hist.Desc, hist.CurrCode, hist.DiscBuy, hist.DiscSell });
            }
            using (var r = new ValasRequest())
            {
                // A new description of a condition is copied onto the rate settings that use it.
                var cond = r.RefBankNoteCond.GetRefBankNoteCondById(torn);
                cond.Desc = "Torn note";
                r.RefBankNoteCond.UpdateRefBankNoteCond(cond);
            }
            using (var r = new ValasRequest())
            {
                Assert.Equal("Torn note", r.CurrRateBankNoteCond.GetCurrRateBankNoteCondById(tornSetting).Desc);
            }
        }

        [Fact]
        public void Boundaries_are_one_per_rate_and_level_and_a_set_maximum_must_exceed_its_minimum()
        {
            long rateId;
            using (var r = new ValasRequest())
            {
                rateId = StoredRate(r, "XVA", "XVD").CurrRateId;
                // A zero bound is "not set": 0..10 passes.
                r.CurrRateBoundary.CreateCurrRateBoundary(new CurrRateBoundary { CurrRateId = rateId, CustLevelCode = "XGOLD", MinBuy = 0, MaxBuy = 10, MinSell = 5, MaxSell = 6 });
                // Equal bounds are refused: the maximum must be strictly above the minimum.
                Assert.Equal("Maximum harus bisa lebih besar daripada Minimum", Refusal(() => r.CurrRateBoundary.CreateCurrRateBoundary(
                    new CurrRateBoundary { CurrRateId = rateId, CustLevelCode = "XSILVER", MinSell = 6, MaxSell = 6 })));
            }
            using (var r = new ValasRequest())
            {
                // The duplicate refusal names the level and the rate's pair XVA/XVD.
                Assert.Equal("XGOLD XVA/XVD sudah ada.", Refusal(() => r.CurrRateBoundary.CreateCurrRateBoundary(
                    new CurrRateBoundary { CurrRateId = rateId, CustLevelCode = "XGOLD" })));
                var boundary = r.CurrRateBoundary.GetListByCustLvlCode("XGOLD").Single();
                // Raising MinBuy to the stored MaxBuy of 10 makes them equal, which update refuses
                // just as create does.
                boundary.MinBuy = 10;
                Assert.Equal("Maximum harus bisa lebih besar daripada Minimum", Refusal(() => r.CurrRateBoundary.UpdateCurrRateBoundary(boundary)));
            }
        }

        [Fact]
        public void Customer_level_rates_are_one_per_level_and_pair_of_two_currencies_and_keep_history()
        {
            long level = NewId(), baseCurr = NewId(), curr = NewId();
            using (var r = new ValasRequest())
            {
                var levels = r.CurrRateCustLevel;
                var rate = new CurrRateCustLevel { RefCustLevelId = level, RefBaseCurrCodeId = baseCurr, RefCurrCodeId = curr, DiscBuy = 2, DiscSell = 1 };
                levels.CreateCurrRateCustLevel(rate);
                // The same level with the same base and currency pair is refused, and so is the
                // same id on both currency sides.
                Assert.Equal("Currency dan Customer Level sudah pernah diinput", Refusal(() => levels.CreateCurrRateCustLevel(
                    new CurrRateCustLevel { RefCustLevelId = level, RefBaseCurrCodeId = baseCurr, RefCurrCodeId = curr })));
                Assert.Equal("Base Currency dan Currency tidak boleh sama", Refusal(() => levels.CreateCurrRateCustLevel(
                    new CurrRateCustLevel { RefCustLevelId = level, RefBaseCurrCodeId = baseCurr, RefCurrCodeId = baseCurr })));

                rate.DiscBuy = 3;
                levels.UpdateCurrRateCustLevel(rate);
                Assert.Equal(3, levels.GetLvlCustRateByListCurr(new List<long> { curr }, baseCurr, level).Single().DiscBuy);

                r.HistCurrRateCustLevel.CreateHistCurrRateCustLevel(new List<CurrRateCustLevel> { rate }, "XVA", "IDR");
                // The history row stores the level id as its code text, so it is found by
                // level.ToString().
                Assert.Equal(3, r.HistCurrRateCustLevel.GetHistCurrRateCustLevelAllList().Single(h => h.CustLevelCode == level.ToString()).DiscBuy);
            }
        }

        [Fact]
        public void Overseas_fee_ranges_must_not_overlap_and_an_amount_is_rounded_up_to_find_its_fee()
        {
            long id;
            using (var r = new ValasRequest())
            {
                var fee = new CurrRate_OverseasFee { Curr_Code = "XVF", Curr_Range_From = 0, Curr_Range_To = 1000, Fees = 5 };
                r.OverseasFee.CreateNewOverseasFee(fee);
                id = fee.Id;
            }
            using (var r = new ValasRequest())
            {
                // 500..1500 overlaps the stored 0..1000 range of the same currency, so it is
                // refused.
                Assert.Equal("Range tidak valid untuk disimpan. ", Refusal(() => r.OverseasFee.CreateNewOverseasFee(
                    new CurrRate_OverseasFee { Curr_Code = "XVF", Curr_Range_From = 500, Curr_Range_To = 1500 })));
            }
            using (var r = new ValasRequest())
            {
                // A range whose start equals its end is refused with a different message from an
                // overlap.
                Assert.Equal("Range tidak sesuai.", Refusal(() => r.OverseasFee.CreateNewOverseasFee(
                    new CurrRate_OverseasFee { Curr_Code = "XVF", Curr_Range_From = 2000, Curr_Range_To = 2000 })));
            }
            using (var r = new ValasRequest())
            {
                // The range's own row does not count as an overlap on update.
                var fee = r.OverseasFee.GetCurrRateOverseasFeeById(id);
                fee.Fees = 7;
                r.OverseasFee.UpdateOverseasFee(fee);

                // Amounts are rounded up before the range lookup: 999.25 becomes 1000, inside
                // 0..1000, giving the updated fee 7; 1000.25 becomes 1001, in no range, giving 0.
                Assert.Equal(7, r.OverseasFee.GetOverseasFeeByVal("XVF", 999.25m));
                Assert.Equal(0, r.OverseasFee.GetOverseasFeeByVal("XVF", 1000.25m));
                // The update changed the existing row rather than adding one.
                Assert.Single(r.OverseasFee.GetCurrAllOverseasFee(), f => f.Curr_Code == "XVF");
            }
        }

        [Fact]
        public void Stock_counts_start_unadjusted_and_are_found_by_office_day_and_currency()
        {
            var day = new DateTime(2001, 2, 3);
            using (var r = new ValasRequest())
            {
                // IS_ADJUSTED is passed as true, but creation stores it as false, as the next
                // request shows.
                r.StockOpname.CreateStockOpname(new StockOpname { OFFICE_CODE = "XO1", INIT_DATE = day, CURR_CODE = "USD", STOCK_SISTEM = 10, STOCK_REAL = 9, SELISIH = 1, IS_ADJUSTED = true });
                r.StockOpnameRc.CreateStockOpname(new StockOpnameRc { OFFICE_CODE = "XO1", INIT_DATE = day, CURR_CODE = "USD", STOCK_SISTEM = 4, STOCK_REAL = 4, IS_ADJUSTED = true });
            }
            using (var r = new ValasRequest())
            {
                var count = r.StockOpname.GetStockOpname_ByOfficeAndDateAndCurrCode("XO1", day, "USD");
                Assert.False(count.IS_ADJUSTED);
                Assert.Equal(9, count.STOCK_REAL);
                count.IS_ADJUSTED = true;
                // An update does keep IS_ADJUSTED true, as the last request confirms.
                r.StockOpname.UpdateStockOpname(count);

                var rc = r.StockOpnameRc.GetStockOpnameAllList_ByOfficeAndDate("XO1", day).Single();
                Assert.False(rc.IS_ADJUSTED);
                // An office, day and currency with no count gives null.
                Assert.Null(r.StockOpnameRc.GetStockOpname_ByOfficeAndDateAndCurrCode("XO1", day, "EUR"));
            }
            using (var r = new ValasRequest())
            {
                Assert.True(r.StockOpname.GetStockOpnameAllList_ByOfficeAndDate("XO1", day).Single().IS_ADJUSTED);
            }
        }
    }
}
