/*
 * Exercises the payment-order, payment-receipt, bank-statement, transfer-balance, petty-cash,
 * cash-drawer, cash-estimate and ticketing services from LocalValas, each fact in its own using
 * block so every context it opened is closed when the fact ends. Earlier facts' rows stay in the
 * database, so each fact keys its data to values no other fact shares: NewCode strings, clock
 * ticks or a shifted date. Most assertions check what the services fill in themselves, such as
 * numbers, type labels, statuses and opener names, rather than what the test set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    public class PaymentTests
    {
        [Fact]
        public void A_payment_order_needs_a_session_user_is_claimed_by_its_first_opener_and_deleted_by_reference()
        {
            using (var valas = new LocalValas())
            {
                // A unique reference, so the lookups by RefNo and the delete by reference later in
                // this fact touch only this order.
                string refNo = LocalValas.NewCode();
                // Orders from this factory differ only in ReqByUsername, so the first refusal can
                // only come from the user check.
                Func<string, TrxPaymentOrderH> order = user => new TrxPaymentOrderH { TrxPaymentMethod = "CASH", PaymentDt = DateTime.Now, PaymentAmount = 1000, RefNo = refNo, PaymentStatus = 1, ReqByUsername = user };
                // An empty user name is refused with exactly one validation error carrying this
                // message.
                Assert.Equal("USER SESSION IS NULL", LocalValas.Refusal(() => valas.PaymentOrder.CreateNewPaymentOrder(order(""))));
                var made = valas.PaymentOrder.CreateNewPaymentOrder(order("teller"));
                Assert.False(string.IsNullOrEmpty(made.TrxPaymentOrderNo));

                // Opening the order as "kasir" is expected to move PaymentStatus from the created
                // 1 to 2.
                Assert.Equal(2, valas.PaymentOrder.GetMyPayOrderRequest(made.TrxPaymentOrderHId, "kasir").PaymentStatus);
                // The same order opened under a name that differs only in letter case returns
                // null, so once opened the request answers only to the exact user name that opened
                // it.
                Assert.Null(valas.PaymentOrder.GetMyPayOrderRequest(made.TrxPaymentOrderHId, "Kasir"));
                // Looking up by reference together with payment method "CASH" returns the order
                // created above.
                Assert.Equal(made.TrxPaymentOrderHId, valas.PaymentOrder.getPaymentOrderByTrxCodeMethod(refNo, "CASH").TrxPaymentOrderHId);
                valas.PaymentOrder.DeletePaymentOrderByRefNo(refNo);
                // After DeletePaymentOrderByRefNo, the code lookup (given the same reference)
                // finds nothing.
                Assert.Null(valas.PaymentOrder.getPaymentOrderByTrxCode(refNo));
            }
        }

        [Fact]
        public void Receipt_lines_add_up_to_the_paid_total_and_an_unassigned_receipt_shares_its_code()
        {
            using (var valas = new LocalValas())
            {
                // Created with nothing paid yet: TotalPaidAmount 0 against a PaymentAmount of
                // 1000.
                var receipt = valas.PaymentRecv.CreateNewPaymentRecv(new TrxPaymentReceiveH { TrxPaymentMethod = "TRANSFER", PaymentAmount = 1000, TotalPaidAmount = 0, PaymentStatus = 1, DtmCrt = DateTime.Now });
                valas.PaymentRecvD.CreateNewPaymentRecvD(new TrxPaymentReceiveD { TrxPaymentReceiveHId = receipt.TrxPaymentReceiveHId, PaidAmount = 300 });
                // CreateNewPaymentRecvD returns every line of the header, not just the new one, so
                // after the second line the list holds 2.
                var lines = valas.PaymentRecvD.CreateNewPaymentRecvD(new TrxPaymentReceiveD { TrxPaymentReceiveHId = receipt.TrxPaymentReceiveHId, PaidAmount = 200 });
                Assert.Equal(2, lines.Count);
                var read = valas.PaymentRecv.FindByCode(receipt.TrxPaymentReceiveNo);
                // The header totals are expected to follow the lines: paid 300 + 200 = 500,
                // remaining 1000 − 500 = 500.
                Assert.Equal(new decimal?[] { 500, 500 }, new[] { read.TotalPaidAmount, read.RemainingAmount });
                // Opening the receipt as "teller" records that name as OpenByUsername; the
                // differently cased "Teller" then gets null.
                Assert.Equal("teller", valas.PaymentRecv.GetMyPayRecvRequest(receipt.TrxPaymentReceiveHId, "teller").OpenByUsername);
                Assert.Null(valas.PaymentRecv.GetMyPayRecvRequest(receipt.TrxPaymentReceiveHId, "Teller"));

                // The anonymous variant also writes a TrxPaymentReceiveAnonims row whose PR_CODE
                // is the receipt number, found by querying Context directly.
                var anonymous = valas.PaymentRecv.CreateNewPaymentRecvWithAnonim(new TrxPaymentReceiveH { TrxPaymentMethod = "CASH", PaymentAmount = 750, PaymentStatus = 1, DtmCrt = DateTime.Now });
                var unassigned = valas.Context.TrxPaymentReceiveAnonims.Single(a => a.PR_CODE == anonymous.TrxPaymentReceiveNo);
                // Nothing of the 750 has been moved yet, so the whole PaymentAmount is still
                // unmoved.
                Assert.Equal(750, unassigned.RemainingUnmoveAmount);

                var union = valas.PaymentRecv.GetAllPayment_BySearch(DateTime.Today, DateTime.Today, 0, 1);
                // The combined search for today is expected to list the transfer receipt, showing
                // its status 1 as "OPEN".
                Assert.Contains(union, p => p.PaymentNo == receipt.TrxPaymentReceiveNo && p.PaymentStatusView == "OPEN");
            }
        }

        [Fact]
        public void Bank_statement_lines_are_imported_once_and_marked_used()
        {
            using (var valas = new LocalValas())
            {
                // The description carries the clock ticks, so each run's statement line is new to
                // the database.
                Func<MutasiBankAcc> line = () => new MutasiBankAcc { TrxDt = DateTime.Today, Desc = "TRF " + DateTime.Now.Ticks, Branch = "KCP", Amount = 1500000, DbCr = "CR", Balance = 9000000 };
                var first = line();
                // InsertBulkMutasiBankAcc returns the lines it did not insert; an empty result
                // means the first line was stored.
                Assert.Empty(valas.Mutasi.InsertBulkMutasiBankAcc(new List<MutasiBankAcc> { first }));
                var again = new MutasiBankAcc { TrxDt = first.TrxDt, Desc = first.Desc, Branch = "KCP", Amount = 1500000, DbCr = "CR", Balance = 9000000 };
                // A new object with the same fields is refused. Assert.Same passes only if the
                // returned duplicate is the very object stored above, which this context is still
                // tracking.
                Assert.Same(first, valas.Mutasi.InsertBulkMutasiBankAcc(new List<MutasiBankAcc> { again }).Single());

                Assert.Contains(valas.Mutasi.GetUnusedMutasi(), m => m.MutasiBankAccId == first.MutasiBankAccId);
                // Called with the line's id and 77; afterwards the line is expected to be gone
                // from GetUnusedMutasi.
                valas.Mutasi.SetUnusedMutasi(first.MutasiBankAccId, 77);
                Assert.DoesNotContain(valas.Mutasi.GetUnusedMutasi(), m => m.MutasiBankAccId == first.MutasiBankAccId);
            }
        }

        [Fact]
        public void A_transfer_balance_posting_is_coded_by_source_and_found_for_its_courier()
        {
            using (var valas = new LocalValas())
            {
                // Clock ticks as the courier id, so GetTbpToday counts only this fact's postings.
                long courier = DateTime.Now.Ticks;
                Func<int, TransferBalancePosting> posting = source => new TransferBalancePosting { Curr_Code = "USD", Tgl_Adjustment = DateTime.Now, Acc_Id = 1, Amount = 50, Adjust_UserId = 1, Source = source, FromUserId = courier, DtmCrt = DateTime.Now };
                var bankNote = valas.TransferBalance.CreateNewAdjustment(posting(1));
                var deposit = valas.TransferBalance.CreateNewAdjustment(posting(2));
                // The code prefix is chosen by Source: 1 gives "TBP", 2 gives "BBA".
                Assert.Equal(new[] { "TBP", "BBA" }, new[] { bankNote.Adjustment_Code.Substring(0, 3), deposit.Adjustment_Code.Substring(0, 3) });
                Assert.Equal(deposit.Id, valas.TransferBalance.GetTrxMiscAdjustmentByCode(deposit.Adjustment_Code).Id);
                // Both of today's postings for this courier are found: 2 before the delete.
                Assert.Equal(2, valas.TransferBalance.GetTbpToday(courier, DateTime.Today, DateTime.Now).Count);
                // DeleteAdjustment reports success with true; one posting then remains for the
                // courier.
                Assert.True(valas.TransferBalance.DeleteAdjustment(deposit));
                Assert.Single(valas.TransferBalance.GetTbpToday(courier, DateTime.Today, DateTime.Now));
            }
        }

        [Fact]
        public void Petty_cash_is_typed_by_counterpart_and_sign_and_keeps_lines_and_return_requests()
        {
            using (var valas = new LocalValas())
            {
                // The counterpart Id is always 3; only its code changes, and with the amount's
                // sign it picks the transaction type.
                Func<string, Counter_Part_Type> cp = code => new Counter_Part_Type { Id = 3, CounterPartType_Code = code };
                Func<decimal, TrxPettyCash> entry = amount => new TrxPettyCash { AMOUNT = amount, TRX_DATE = DateTime.Now, CURR = "IDR" };
                var types = new[] { valas.PettyCash.CreateNewRequest(entry(-5000), cp("001")), valas.PettyCash.CreateNewRequest(entry(5000), cp("001")),
                    valas.PettyCash.CreateNewRequest(entry(-5), cp("003")), valas.PettyCash.CreateNewRequest(entry(0), cp("001")),
                    valas.PettyCash.CreateNewRequest_ForBiayaCabang(entry(-100), cp("002")), valas.PettyCash.CreateNewRequest_ForBiayaCabang(entry(100), cp("003")) };
                // Expected mapping: CreateNewRequest gives negative/001 → BIAYA, positive/001 →
                // PENDAPATAN, −5/003 → PEMBULATAN, zero/001 → LAIN-LAIN; the branch-cost variant
                // gives negative/002 → BIAYA CABANG, positive/003 → PROFIT SHARING.
                Assert.Equal(new[] { "BIAYA", "PENDAPATAN", "PEMBULATAN", "LAIN-LAIN", "BIAYA CABANG", "PROFIT SHARING" }, types.Select(t => t.TRX_TYPE));
                // All six numbers resolve to six rows, so each request got its own TRX_NO.
                Assert.Equal(6, valas.PettyCash.getPettyCashListByCode(types.Select(t => t.TRX_NO).ToList()).Count);

                // The line hangs off the first header (the BIAYA one) and is read back by its own
                // id.
                var line = valas.PettyCashD.Create(new TrxPettyCashD { TrxPettyCashHId = types[0].Id, TRX_DATE = DateTime.Now, COA = "6100", Debet = 5000 });
                Assert.Equal("6100", valas.PettyCashD.GetById(line.Id).COA);
                var balance = valas.PettyCashD.CreatePcBalance(new TrxPettyCashDNon { TRX_DATE = DateTime.Now, Credit = 5000 });
                // A non-zero Id shows the balance row was saved and its key filled in.
                Assert.NotEqual(0, balance.Id);

                // A day one year back, shifted by the current second (0 to 59 days); at second 15,
                // for example, it lands 15 days after the same date last year. Single then
                // requires that no other request exists on that day.
                DateTime day = DateTime.Today.AddYears(-1).AddDays(DateTime.Now.Second);
                var ret = valas.PettyCashRet.CreateNewRequest(new TrxPettyCashDRetRequest { TRX_DATE = day, Amount = 5000, Status = 1 });
                Assert.Equal(ret.Id, valas.PettyCashRet.GetRequestByDate(day, day).Single().Id);
            }
        }

        [Fact]
        public void A_cash_drawer_request_is_typed_by_sign_listed_paged_and_its_notes_found_by_request()
        {
            using (var valas = new LocalValas())
            {
                // A unique office code, so the office-filtered search sees only the two requests
                // of this fact.
                string office = LocalValas.NewCode(6);
                var cashIn = new TrxCashDrawer { ReqDt = DateTime.Now, AmountIDR = 2000000, OfficeCode = office, ReqStatus = 1, ReqByUserId = 5 };
                var cashOut = new TrxCashDrawer { ReqDt = DateTime.Now, AmountIDR = -1000000, OfficeCode = office, ReqStatus = 1, ReqByUserId = 5 };
                valas.CashDrawer.CreateNewRequest(cashIn);
                valas.CashDrawer.CreateNewRequest(cashOut);
                // CreateNewRequest sets TrxType on the objects passed in: a positive AmountIDR
                // gives 1, a negative one gives 2.
                Assert.Equal(new[] { 1, 2 }, new[] { cashIn.TrxType, cashOut.TrxType });
                // With these filters, only the cash-out request is expected back.
                Assert.Equal(cashOut.Id, valas.CashDrawer.GetCashDrawer_AllListSearch(DateTime.Now, DateTime.Now, 9, office, 1, 2, false).Single().Id);
                // Req_No was filled in by CreateNewRequest; searching for it as a keyword yields
                // exactly one record.
                PagerModel page = valas.CashDrawer.SearchReqByKeyword(new PagerDataRequest { Keyword = cashIn.Req_No, PageIndex = 1, PageSize = 10 });
                Assert.Equal(1, page.TotalRecords);

                var notes = BankNoteTests.Notes(cashOut.Id, 7);
                valas.SentRecv.CreateNewSentBankNotes(notes, (int)TrxBNSentRecvRefTypeEnum.SellCashDrawer, 0, DateTime.Now);
                var found = valas.SentRecv.GetSentRecv_AllListSearch(DateTime.Now, DateTime.Now, 5, 7, (int)TrxBNSentRecvRefTypeEnum.SellCashDrawer, 3, 1, 1);
                // Assert.Same shows that the linked request is the tracked cashOut object itself,
                // not a copy loaded again.
                Assert.Same(cashOut, found.Single(f => f.DataSentRecv.Id == notes.Id).ReqCashIDR);   // the shift is not asked for cash-drawer notes

                var estimate = new TrxPerkiraanCash { CustName = "Budi", TRX_DATE = DateTime.Now, OfficeCode = office, Debet = 10 };
                valas.CashPerkiraan.CreateCP(estimate);
                // The tracked estimate is changed in place and then saved through UpdateCP.
                estimate.Credit = 4;
                valas.CashPerkiraan.UpdateCP(estimate);
                Assert.Equal(4, valas.CashPerkiraan.GetRequest(estimate.Id).Credit);
                valas.CashPerkiraan.DeleteCP(estimate);
                // After DeleteCP, looking up the id returns null.
                Assert.Null(valas.CashPerkiraan.GetRequest(estimate.Id));
            }
        }

        [Fact]
        public void A_ticket_is_numbered_updated_and_deleted()
        {
            using (var valas = new LocalValas())
            {
                var ticket = new TrxTicketing { TrxTypeCode = "TRIP", TrxDt = DateTime.Now, OfficeCode = "JKT", Origin = "CGK", Destination = "SIN", Price = 1200000 };
                valas.Ticketing.CreateTicketing(ticket);
                // CreateTicketing fills TrxNo on the passed ticket.
                Assert.False(string.IsNullOrEmpty(ticket.TrxNo));
                ticket.IsFlown = true;
                valas.Ticketing.UpdateTicketing(ticket);
                Assert.True(valas.Ticketing.FindById(ticket.TrxLocalHId).IsFlown);
                // Deletion is by id; FindById then returns null.
                valas.Ticketing.DeleteTicketing(ticket.TrxLocalHId);
                Assert.Null(valas.Ticketing.FindById(ticket.TrxLocalHId));
            }
        }
    }
}
