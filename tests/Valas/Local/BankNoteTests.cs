/*
 * Tests the local bank-note services reached through LocalValas: drops between head office and a
 * branch, loans, office buys and sells, sent and received notes, and adjustments. Each fact uses
 * one LocalValas and a ticks-based office id, so lists filtered by office hold that run's
 * requests. The facts share a pattern: a request is created with a coded number and opened by a
 * user, who becomes its Open_By. Anyone else is refused with the NotOwner text, and the opener's
 * approval moves the status to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    public class BankNoteTests
    {
        /// <summary>
        /// Builds one send or receive record for a parent id and office, with a single USD line of
        /// 100. The office defaults to 1, and the method is internal, so other test classes in the
        /// assembly can call it.
        /// </summary>
        internal static TrxBN_SentReceive Notes(long parentId, long officeId = 1)
        {
            return new TrxBN_SentReceive
            {
                Ref_Parent_Id = parentId, SentRecv_OfficeId = officeId, DtmCrt = DateTime.Now,
                TrxBN_SentRecvD = new List<TrxBN_SentReceiveD> { new TrxBN_SentReceiveD { Curr_Code = "USD", Amount_SentRecv = 100 } }
            };
        }

        /// <summary>
        /// The refusal texts are compared exactly, and NotOwner includes its trailing space.
        /// </summary>
        private const string NotOwner = "Pengajuan ini, bukan milik user ", NotOpen = "Status pada Pengajuan ini belum di OPEN";

        [Fact]
        public void A_drop_runs_between_head_office_and_a_branch_and_only_its_opener_approves_it_once()
        {
            using (var valas = new LocalValas())
            {
                long branch = DateTime.Now.Ticks;
                // With B1 to B2 and HO as the third argument, neither end is head office, so the
                // drop is refused.
                Assert.Equal("mutasi harus dari pusat ke cabang atau cabang ke pusat.",
                    LocalValas.Refusal(() => valas.Drop.CreateNewRequest(new TrxBNDrop(), "B1", "B2", "HO")));
                // A drop from HO to B1 is accepted and gets an RD-prefixed code.
                var drop = valas.Drop.CreateNewRequest(new TrxBNDrop { Office_From_Id = 1, Office_To_Id = branch, Ref_Office_Id = branch }, "HO", "B1", "HO");
                Assert.StartsWith("RD", drop.RequestDropBN_Code);
                Assert.Contains(valas.Drop.GetMyReqBNDropApproval_List(99, branch), d => d.Id == drop.Id);

                // Opening as user 51 sets status 2 and Open_By 51, after which user 52 gets null
                // for the same drop.
                var opened = valas.Drop.GetMyDropBNRequest(drop.Id, 51, branch);
                Assert.Equal(new long[] { 2, 51 }, new[] { opened.TrxBNDropStatus.Trx_Status, opened.TrxBNDropStatus.Open_By });
                Assert.Null(valas.Drop.GetMyDropBNRequest(drop.Id, 52, branch));
                // Approval by a user other than the opener is refused; approval by 51 moves the
                // stored status to 3.
                Assert.Equal(NotOwner, LocalValas.Refusal(() => valas.DropStatus.ApprovalDropBN(opened, 1, 0, 52)));
                valas.DropStatus.ApprovalDropBN(opened, 1, 0, 51);
                Assert.Equal(3, valas.DropStatus.GetDropBNStatus(drop.Id).Trx_Status);
                // The standby-team approval needs the OPEN status, so it is refused once the drop
                // has been approved.
                Assert.Equal(NotOpen, LocalValas.Refusal(() => valas.DropStatus.ApprovalDropBNForStandbyTeam(opened, 1, 0, 51)));

                // Notes sent with the drop as parent appear in the sent list paired with the very
                // drop instance created above.
                var sent = valas.SentRecv.CreateNewSentBankNotes(Notes(drop.Id, branch), 1, 1, DateTime.Now);
                Assert.Same(drop, valas.SentRecv.GetMyDropBNSent_List(51, branch, 1).Single(s => s.DataSentRecv.Id == sent.Id).ReqDropBN);
                // The reject is passed StatusRequest 9 and is read back with 1.
                var reject = valas.DropReject.CreateNewRequest(new TrxBNDropRequestReject { DropBN_Code = drop.RequestDropBN_Code, StatusRequest = 9 });
                Assert.Equal(1, valas.DropReject.GetRejectByBNDropCode(drop.RequestDropBN_Code).StatusRequest);
                Assert.Equal(reject.Id, valas.DropReject.GetBNDropReqCode(reject.DropBNRequestReject_Code).Id);
                valas.DropHistory.CreateNewRequest(new TrxBNDropReceiveHistory { DropBN_Code = drop.RequestDropBN_Code, AmountReceive = 90, AmountReject = 10 });
                Assert.Equal(10, valas.DropHistory.GetHistoryByBnCode(drop.RequestDropBN_Code).AmountReject);
            }
        }

        [Fact]
        public void A_loan_is_claimed_by_its_first_opener_in_the_receiving_office_and_approved_by_them()
        {
            using (var valas = new LocalValas())
            {
                long office = DateTime.Now.Ticks;
                // Creation sets Status, SentRecv_Status and Is_LentHO all to 1.
                var loan = valas.Lent.CreateNewRequest(new TrxBN_Lent { Office_From_Id = 1, Office_To_Id = office, Curr_Code = "USD", Amount = 500, Lent_Type = 1 }, 2, 1);
                Assert.Equal(new[] { 1, 1, 1 }, new[] { loan.TrxBNLentStatus.Status, loan.TrxBNLentStatus.SentRecv_Status, loan.TrxBNLentStatus.Is_LentHO });
                Assert.Contains(valas.Lent.GetMyReqBNLoanApproval_List(99, office, 1), l => l.Id == loan.Id);

                // User 61 opens the loan from office 1 with the flag true. With the flag false,
                // the lookup succeeds only from the receiving office.
                Assert.Equal(61, valas.Lent.GetMyLentBNRequest(loan.Id, 61, 1, true).TrxBNLentStatus.Open_By);
                Assert.Null(valas.Lent.GetMyLentBNRequest(loan.Id, 61, 1, false));   // another office, not a customer
                Assert.NotNull(valas.Lent.GetMyLentBNRequest(loan.Id, 61, office, false));
                // Approval by 62 is refused; approval by 61 sets status 3, approval status 2 and
                // Approve_By 61.
                Assert.Equal(NotOwner, LocalValas.Refusal(() => valas.LentStatus.ApprovalBNLoan(loan, 2, 62)));
                valas.LentStatus.ApprovalBNLoan(loan, 2, 61);
                var status = valas.LentStatus.GetBNSLentStatus(loan.Id);
                Assert.Equal(new long[] { 3, 2, 61 }, new[] { status.Status, status.Approval_Status, status.Approve_By });
            }
        }

        [Fact]
        public void An_office_buy_and_sell_are_typed_claimed_and_approved()
        {
            using (var valas = new LocalValas())
            {
                long office = DateTime.Now.Ticks;
                // A factory gives buy and sell separate objects, each with status 1 and one SGD
                // line of 300.
                Func<TrxBN_Office> request = () => new TrxBN_Office
                {
                    Office_From_Id = 1, Office_To_Id = office, TrxBN_OFCStatus = new TrxBN_OfficeStatus { Status = 1, SentRecv_Opt = 2 },
                    TrxBN_OFCD = new List<TrxBN_OfficeD> { new TrxBN_OfficeD { Curr_Code = "SGD", Amount = 300 } }
                };
                TrxBN_Office buy = request(), sell = request();
                // Both requests are passed by ref and typed 1 for the buy and 2 for the sell, and
                // the sell's SentRecv_Status is set to 1.
                valas.OfcTrans.CreateNewRequest(ref buy, ref sell);
                Assert.Equal(new[] { 1, 2, 1 }, new[] { buy.Office_Trans_Type, sell.Office_Trans_Type, sell.TrxBN_OFCStatus.SentRecv_Status });
                Assert.Equal(2, valas.OfcTrans.GetTrxBNOfficeListByCode(new List<string> { buy.TrxBN_OFC_Code, sell.TrxBN_OFC_Code }).Count);
                // Only the sell shows in the receiving office's approval list.
                Assert.Equal(sell.Id, valas.OfcTrans.GetMyReqBNSellApproval_List(99, office).Single().Id);

                var opened = valas.OfcTrans.GetMyOFCTransBNRequest(sell.Id, 71, office);
                Assert.Null(valas.OfcTrans.GetMyOFCTransBNRequest(sell.Id, 72, office));
                Assert.Equal(NotOwner, LocalValas.Refusal(() => valas.OfcTransStatus.ApprovalBNOFCTrans(opened, 1, 72)));
                valas.OfcTransStatus.ApprovalBNOFCTrans(opened, 1, 71);
                Assert.Equal(3, valas.OfcTransStatus.GetBNOfcTransStatus(sell.Id).Status);
                // Approval without validation accepts the buy, which was never opened, and records
                // 73 as its Open_By.
                valas.OfcTransStatus.ApprovalBNOFCTrans_withoutValidation(buy, 1, 73);
                Assert.Equal(73, valas.OfcTransStatus.GetBNOfcTransStatus(buy.Id).Open_By);
            }
        }

        [Fact]
        public void Sent_notes_carry_their_code_get_a_delivery_order_close_with_the_amount_received_and_receipts_cancel_or_delete()
        {
            using (var valas = new LocalValas())
            {
                long office = DateTime.Now.Ticks;
                // Sent notes get type 1 and status 1, and their code is copied onto the detail
                // line.
                var sent = valas.SentRecv.CreateNewSentBankNotes(Notes(5, office), 3, 1, DateTime.Now);
                Assert.Equal(new object[] { 1, 1, sent.SentRecv_Code }, new object[] { sent.SentRecv_Type, sent.SentRecv_Status.Status, sent.TrxBN_SentRecvD[0].SentRecv_Code });
                Assert.Equal(81, valas.SentRecv.GetMySentRecvBN(sent.Id, 81, office).SentRecv_Status.Open_By);
                Assert.Null(valas.SentRecv.GetMySentRecvBN(sent.Id, 82, office));
                // The delivery-order refusal text has no trailing space, so NotOwner cannot be
                // used for it.
                Assert.Equal("Pengajuan ini, bukan milik user", LocalValas.Refusal(() => valas.SentRecv.CreateDO(sent.Id, 82, 9)));
                // The delivery-order number is SJ followed by the sent code without its first two
                // characters.
                Assert.Equal("SJ" + sent.SentRecv_Code.Substring(2), valas.SentRecv.CreateDO(sent.Id, 81, 9).DO_Number);
                // Closing with 95 received sets status 3 and overwrites the line's amount from 100
                // to 95.
                var closed = valas.SentRecv.GetMyRecvNClose(sent.Id, 95, 81);
                Assert.Equal(new[] { 3m, 95m }, new[] { closed.SentRecv_Status.Status, closed.TrxBN_SentRecvD[0].Amount_SentRecv });

                // Received notes get type 2. Cancelling by code with a reason gives status 4, and
                // after deletion the code finds nothing.
                var received = valas.SentRecv.CreateNewReceiveBankNotes(Notes(5, office), 3, 1, DateTime.Now);
                Assert.Equal(2, received.SentRecv_Type);
                Assert.Equal(4, valas.SentRecv.GetMySentRecvBNAndCancel(received.SentRecv_Code, "batal").SentRecv_Status.Status);
                valas.SentRecv.DeleteBNSentRecv(received);
                Assert.Empty(valas.SentRecv.GetSentRecvByCode(received.SentRecv_Code));
                // Every run uses parent 5, so the office filter singles out this run's sent
                // record.
                Assert.Equal(sent.Id, valas.SentRecv.GetSentRecvByParentID_List(3, new List<long> { 5 }).Single(s => s.SentRecv_OfficeId == office).Id);
            }
        }

        [Fact]
        public void Adjustments_and_open_adjustments_draw_codes_from_one_sequence()
        {
            using (var valas = new LocalValas())
            {
                // A fresh CIF keeps the lookups by CIF to this run's adjustments.
                string cif = LocalValas.NewCode();
                var made = valas.Adjustment.CreateNewAdjustment(new TrxBN_Adjustment { Curr_Code = "IDR", AccTypeCode = "001", SubAccTypeCode = "000", Reason = "selisih", CIFNumber = cif, Amount = -3, DtmCrt = DateTime.Now });
                var open = valas.Adjustment.CreateNewAdjustmentIsOpen(new TrxBN_AdjustmentIsOpen { Curr_Code = "USD", AccTypeCode = "001", SubAccTypeCode = "000", Reason = "buka", CIFNumber = cif });
                // A plain adjustment and an open adjustment both get ABN-prefixed codes.
                Assert.Equal(new[] { "ABN", "ABN" }, new[] { made.Adjustment_Code.Substring(0, 3), open.Adjustment_Code.Substring(0, 3) });
                // Only the open adjustment is found by CIF, even though both carry it.
                Assert.Equal(open.Id, valas.Adjustment.GetBNAdjustment_ListByCif(cif).Single().Id);
                Assert.Equal(made.Id, valas.Adjustment.GetBNAdjustment_List_BY_ADJCODE(new List<string> { made.Adjustment_Code }).Single().Id);
                // The IDR search spans a day either side of today for this CIF and finds only the
                // plain IDR adjustment.
                Assert.Equal(made.Id, valas.Adjustment.SearchAdjustment_ListIdr(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), cif).Single().Id);
            }
        }
    }
}
