/*
 * Exercises the local foreign-exchange deal services end to end through a LocalValas fixture,
 * which each test opens in a using block so it is disposed when the test ends. Tests build deals
 * with the Deal helper and submit them through the fixture's services. They then read the stored
 * rows back to assert number prefixes, staged status fields, derived balances and refusals.
 * CreateNewDealing takes the buy and sell deals by ref, with two flags saying which sides are
 * present, a shift value and one stamp per side. Random codes from LocalValas.NewCode and
 * tick-based ids give each test its own offices, stamps and reference ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    public class LocalTransactionTests
    {
        /// <summary>
        /// Builds a single-line USD-against-IDR deal dated three days back, so a test can check
        /// that creation moves the date to now; quantity and rate default to 100 and 15000, and the
        /// customer, source-of-funds and purpose ids are fixed at 7, 2 and 3.
        /// </summary>
        internal static TrxLocalH Deal(string type, string office, decimal qty = 100, decimal rate = 15000)
        {
            return new TrxLocalH
            {
                TrxTypeCode = type, TrxDt = DateTime.Now.AddDays(-3), OfficeCode = office, TrxOfficeCode = office,
                TrxPaymentMethod = "CASH", CustId = 7, AsalDanaId = 2, TujuanTransaksiId = 3,
                TrxLocalDs = new List<TrxLocalD> { new TrxLocalD { CurrCode = "USD", BaseCurrCode = "IDR", QTY = qty, TrxRate = rate } }
            };
        }

        [Fact]
        public void A_deal_is_numbered_staged_and_refused_when_resubmitted()
        {
            using (var valas = new LocalValas())
            {
                string office = LocalValas.NewCode(6), buyStamp = LocalValas.NewCode(20), sellStamp = LocalValas.NewCode(20);
                TrxLocalH buy = Deal(TrxLocalH.TRX_TYPE_CODE_BUY, office), sell = Deal(TrxLocalH.TRX_TYPE_CODE_SELL, office);
                // Both flags are true because both sides are submitted; 2 is the shift, and each
                // side carries its own stamp, which is what later duplicate checks match on.
                valas.Local.CreateNewDealing(ref buy, ref sell, true, true, 2, buyStamp, sellStamp);

                Assert.StartsWith("WB", buy.TrxNo);
                Assert.StartsWith("WS", sell.TrxNo);
                Assert.Equal(DateTime.Today, buy.TrxDt.Date);   // a back-dated deal is moved to now
                // A buy starts at front desk stage 1 with nothing to prepare, and carries shift 2
                // from the call.
                Assert.Equal(new[] { 1, 0, 2 }, new[] { buy.TrxLocalHStatus.FrontdeskStat, buy.TrxLocalHStatus.PrepValasStat, buy.TrxLocalHStatus.ShiftType });
                // A sell, unlike a buy, starts with preparation pending.
                Assert.Equal(1, sell.TrxLocalHStatus.PrepValasStat);
                // The purpose id 3 set on the deal is copied into the status row.
                Assert.Equal(3, sell.TrxLocalHStatus.IdTujuanTrans);
                Assert.Equal(sell.TrxLocalHId, valas.Local.GetTransactionByNo(sell.TrxNo).TrxLocalHId);

                TrxLocalH again = Deal(TrxLocalH.TRX_TYPE_CODE_BUY, office), none = null;
                // Resubmitting with the buy stamp already used must be refused, and the test
                // expects LocalValas.Refusal to return the refusal text "Duplikasi Data".
                Assert.Equal("Duplikasi Data", LocalValas.Refusal(() => valas.Local.CreateNewDealing(ref again, ref none, true, false, 2, buyStamp, null)));
            }
        }

        [Fact]
        public void The_first_preparer_takes_a_sell_deal_and_its_notes_others_are_denied_and_a_void_cascades()
        {
            using (var valas = new LocalValas())
            {
                string office = LocalValas.NewCode(6);
                TrxLocalH none = null, sell = Deal(TrxLocalH.TRX_TYPE_CODE_SELL, office);
                // Only the sell side is submitted, so the buy flag is false and its stamp is null.
                valas.Local.CreateNewDealing(ref none, ref sell, false, true, 1, null, LocalValas.NewCode(20));
                var notes = valas.SentRecv.CreateNewSentBankNotes(BankNoteTests.Notes(sell.TrxLocalHId), 9, 1, DateTime.Now);

                // User 41 takes the deal: both the deal's preparation status and the note batch's
                // status become 2, with 41 recorded as the opener on each.
                var taken = valas.Local.GetMyPrepareWeSell(sell.TrxLocalHId, 41, office, notes.Id);
                Assert.Equal(new long[] { 2, 41, 2, 41 }, new long[] { taken.TrxLocalHStatus.PrepValasStat, taken.TrxLocalHStatus.PrepValasOpenBy,
                    notes.SentRecv_Status.Status, notes.SentRecv_Status.Open_By });
                // Once user 41 holds the deal, user 42 gets null instead of the deal.
                Assert.Null(valas.Local.GetMyPrepareWeSell(sell.TrxLocalHId, 42, office, notes.Id));
                // The taken deal must still be listed as a task for its holder.
                Assert.Contains(valas.Local.GetPrepValasTasksToDo(41, office), t => t.TrxLocalHId == sell.TrxLocalHId);

                // Finishing preparation opens the next stage, so the check status becomes 1.
                valas.Local.PrepareValas(taken);
                Assert.Equal(1, valas.Local.GetTrxLocalHById(sell.TrxLocalHId).TrxLocalHStatus.CheckValasStat);

                // Setting the front desk status to 5 first gives the void a value to spread.
                taken.TrxLocalHStatus.FrontdeskStat = 5;
                valas.Local.SetAllStatusVoid(taken);
                var status = valas.Local.GetTrxLocalHById(sell.TrxLocalHId).TrxLocalHStatus;
                // The void copies 5 onto the preparation and check stages but leaves the delivery
                // stage at 0 because that stage was never reached.
                Assert.Equal(new[] { 5, 5, 5, 0 }, new[] { status.FrontdeskStat, status.PrepValasStat, status.CheckValasStat, status.PnyrhanValasStat });
            }
        }

        [Fact]
        public void A_ref_trans_deal_keeps_its_own_numbers_and_invoices_get_numbers()
        {
            using (var valas = new LocalValas())
            {
                // The ref-trans variant uses its own type and office code; its source-of-funds id
                // 4 must reach the status row.
                var buy = new TrxLocalHRefTrans { TrxTypeCode = "BUY", TrxDt = DateTime.Now, TrxOfficeCode = "RT", AsalDanaId = 4 };
                TrxLocalHRefTrans none = null;
                valas.RefTrans.CreateNewDealing(ref buy, ref none, true, false, 1, LocalValas.NewCode(20), null);
                Assert.Equal(4, valas.RefTrans.GetTransactionByNo(buy.TrxNo).TrxLocalHStatus.IdAsalDana);

                // Only plain invoices are expected to carry the "INV" prefix; the stock and
                // transfer invoices are only checked for a non-empty number.
                Assert.StartsWith("INV", valas.Invoice.CreateInvoiceTrx(new TrxLocalHInvoice()).InvNo);
                Assert.False(string.IsNullOrEmpty(valas.StockInvoice.CreateInvoiceTrx(new TrxStockInvoice()).InvNo));
                Assert.False(string.IsNullOrEmpty(valas.TransferInvoice.CreateInvoiceTrx(new TrxTransferInvoice()).InvNo));
            }
        }

        [Fact]
        public void A_quota_is_written_with_its_deal_and_the_locking_limit_runs_down_per_day()
        {
            using (var valas = new LocalValas())
            {
                string office = LocalValas.NewCode(6);
                TrxLocalH buy = Deal(TrxLocalH.TRX_TYPE_CODE_BUY, office), none = null;
                var quota = new KuotaValas { TrxKuotaValas = buy, TrxTypeCode = "BUY", CurrCode = "USD", QTY = 100 };
                // The quota list is written with the deal, and FindByRefId later finds it by the
                // deal's id.
                valas.Kuota.CreateKuotaValas(ref buy, ref none, true, false, 1, LocalValas.NewCode(20), null, new List<KuotaValas> { quota }, null);
                Assert.Equal(100, valas.Kuota.FindByRefId(buy.TrxLocalHId).QTY);

                // Limits are stored as general settings keyed by office plus currency pair; the
                // expected results show a comma as the decimal mark and dots as thousands
                // separators: "1000,50" minus 300 gives 700.50, and "1.000.000" minus 50000 gives
                // 950000.
                valas.AM.GeneralSettings.Add(new GeneralSetting { GsCode = office + "_IDRUSD_LOCK", GsValue = "1000,50" });
                valas.AM.GeneralSettings.Add(new GeneralSetting { GsCode = office + "_IDRJPY_LOCK", GsValue = "1.000.000" });
                valas.AM.SaveChanges();
                // A tick-based office id keeps this run's limit entries apart from others.
                long officeId = DateTime.Now.Ticks;
                valas.LockingLimit.UsingLockLimit(DateTime.Today, new Dictionary<string, decimal> { { "USD", 300 }, { "JPY", 50000 } }, buy.TrxLocalHId, office, officeId);
                Assert.Equal(700.50m, valas.LockingLimit.getLastLockLimitByDate(DateTime.Today, "IDR", "USD", 0, officeId));
                Assert.Equal(950000m, valas.LockingLimit.getLastLockLimitByDate(DateTime.Today, "IDR", "JPY", 0, officeId));
                // Deleting by the deal id removes the day's usage entries for it, so the lookup
                // below falls back to the default passed in, 5.
                valas.LockingLimit.DeleteLockLimitByRefId(buy.TrxLocalHId);
                Assert.Equal(5m, valas.LockingLimit.getLastLockLimitByDate(DateTime.Today, "IDR", "USD", 5, officeId));
            }
        }

        [Fact]
        public void Notes_checklists_fees_and_misc_adjustments_are_kept_with_their_codes()
        {
            using (var valas = new LocalValas())
            {
                var note = new TrxNoteMulti { TrxDate = DateTime.Now, CustName = "Ani", bs = "B", CurrCode = "USD", Amount = 10, Rate = 15000, Total = 150000 };
                valas.MultiNotes.CreateTrxNotes(note);
                Assert.Equal("Ani", valas.MultiNotes.GetTrxNoteMulti(note.Id).CustName);
                // After deletion the note can no longer be fetched.
                valas.MultiNotes.DeleteTrxNotes(note);
                Assert.Null(valas.MultiNotes.GetTrxNoteMulti(note.Id));

                long trxId = DateTime.Now.Ticks;
                // A checklist is keyed by the deal id together with a source code.
                valas.Checklist.CreateTrxChecklist(new TransactionChecklist { RefTrxLocalHId = trxId, IS_CHECK = true, SOURCE = "LOCAL" });
                Assert.True(valas.Checklist.FindByLocalHIdSource(trxId, "LOCAL").IS_CHECK);

                // Creation assigns the fee its own trx code, and the fee is then found both by
                // that code and by its parent code.
                var fee = valas.Fee.CreateFee(new Trx_Fee { Curr_Code = "IDR", Amount = 25000, Parent_Code = "WB-" + trxId });
                Assert.Equal(fee.Id, valas.Fee.GetAllFeeByTrxCode(fee.Trx_Code).Id);
                Assert.Equal(fee.Id, valas.Fee.GetFeeByParentTrxCode("WB-" + trxId).Id);

                // Creation assigns an adjustment code; looking up that one code must return
                // exactly one row, and deletion reports true.
                var adjust = valas.MiscAdjustment.CreateNewAdjustment(new TrxMiscAdjustment { Curr_Code = "USD", Tgl_Adjustment = DateTime.Now, Acc_Id = 1, Amount = 5, Adjust_UserId = 1, Source = 1 });
                Assert.Equal(adjust.Id, valas.MiscAdjustment.GetAdjustmentListByCode(new List<string> { adjust.Adjustment_Code }).Single().Id);
                Assert.True(valas.MiscAdjustment.DeleteAdjustment(adjust));
                Assert.Null(valas.MiscAdjustment.GetTrxMiscAdjustment(adjust.Id));
            }
        }

        [Fact]
        public void A_mobile_request_is_logged_once_with_its_lines_and_its_outcome()
        {
            using (var valas = new LocalValas())
            {
                long reqNo = DateTime.Now.Ticks;
                var log = new Trx_MLocal_H { RequestNumber = reqNo, ReqDate = DateTime.Now };
                valas.MobileLog.CreateLog_ReqMobile(log, new List<Trx_MLocal_D> { new Trx_MLocal_D { CurrCode = "USD" } });
                // A request number already logged counts as a duplicate, while the next number
                // does not.
                Assert.True(valas.MobileLog.CheckDuplicateRequest(reqNo));
                Assert.False(valas.MobileLog.CheckDuplicateRequest(reqNo + 1));

                // The last argument is the booking code stored on the log row.
                valas.MobileLog.UpdateLog_ReqMobile(log.Id, "00", "OK", "", "BK1");
                Assert.Equal("BK1", valas.Context.TrxMLocalHs.Find(log.Id).BookingCode);
            }
        }

        [Fact]
        public void A_local_task_assignment_is_numbered_and_marks_its_deals_assigned()
        {
            using (var valas = new LocalValas())
            {
                TrxLocalH buy = Deal(TrxLocalH.TRX_TYPE_CODE_BUY, "TA"), none = null;
                valas.Local.CreateNewDealing(ref buy, ref none, true, false, 1, LocalValas.NewCode(20), null);
                long carrier = DateTime.Now.Ticks;
                var task = new Trx_Local_TaskAssignment
                {
                    Tgl_Berangkat = DateTime.Now, Tgl_Kembali = DateTime.Now.AddDays(1), Carrier_Id = carrier,
                    TrxLocalTaskAssignmentDs = new List<Trx_Local_TaskAssignment_D> { new Trx_Local_TaskAssignment_D { TrxLocalHId = buy.TrxLocalHId, CurrCode = "USD", QTY_IN = 100 } }
                };
                // Creating the task numbers it and marks every deal named in its lines as
                // assigned.
                valas.TaskAssignment.CreateNewTaskAssignment(task);

                Assert.False(string.IsNullOrEmpty(task.TaskAssignment_Number));
                Assert.Equal(1, valas.Local.GetTrxLocalHById(buy.TrxLocalHId).IsAssigned);
                // The task is found again by carrier and by a date range covering its departure.
                Assert.Equal(task.Id, valas.TaskAssignment.GetTaskAssignment_ListByCarrierNDate(carrier, DateTime.Today, DateTime.Today.AddDays(1)).Single().Id);
            }
        }
    }
}
