/*
 * Drives remittance orders through creation, execution, confirmation, un-confirmation and voiding,
 * plus their requests, slips and detail searches, using the ValasRequest services and its NewId
 * and Refusal helpers. Order and Execution build minimal entities. Execution reads the order id
 * through the detail's TrxRemitance, so it needs a detail of an order that already has its id, as
 * after CreateNewTransRemitance. Facts that span several using blocks carry only ids between
 * blocks and reload entities, so later assertions check saved state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Xunit;
using static Dalrilin.Tests.Valas.ValasRequest;

namespace Dalrilin.Tests.Valas
{
    /// <summary>
    /// Remittance orders, their executions (both kinds), requests, slips and detail searches through
    /// the real remittance services on ValasContext; each using block is one request.
    /// </summary>
    public class RemittanceTests
    {
        /// <summary>
        /// One USD detail per quantity, e.g. Order(cust, 100, 50) gives two details ordering 100
        /// and 50, as a buy.
        /// </summary>
        private static Trx_Remitance Order(long cust, params decimal[] qtys)
        {
            return new Trx_Remitance { CustId = cust, Trx_TypeCode = Trx_Remitance.TRX_TYPE_CODE_BUY, Trx_Office_Code = "HO", Req_OfficeId = 1,
                Req_OfficeCode = "HO", Req_UserId = 1, Req_UserName = "user", Req_RoleId = 1, Req_RoleName = "role",
                TrxRemitanceDetails = qtys.Select(q => new Trx_Remitance_D { Currency_Code = "USD", QTY = q }).ToList() };
        }

        private static Trx_Remitance_Execution Execution(Trx_Remitance_D detail, decimal qty)
        {
            // The fee is fixed at 12, which is what the fee-by-detail lookup later expects.
            return new Trx_Remitance_Execution { TrxRemitanceD = detail, Remitance_Id = detail.TrxRemitance.Id, Exec_QTY = qty, Exec_FEE = 12,
                Req_OfficeId = 1, Req_OfficeCode = "HO", Req_UserId = 1, Req_UserName = "user", Req_RoleId = 1, Req_RoleName = "role" };
        }

        [Fact]
        public void An_order_gets_its_numbers_and_status_and_is_voided_once()
        {
            long cust = NewId();
            using (var r = new ValasRequest())
            {
                var order = Order(cust, 100, 50);
                // Presetting the last detail's transaction number shows that creation keeps a
                // given number and fills only the empty ones.
                order.TrxRemitanceDetails.Last().Remitance_Trans_No = "kept" + cust;
                r.Remitance.CreateNewTransRemitance(order);

                Assert.StartsWith("RT", order.Remitance_No);
                var status = order.TrxRemitance_Status;
                // A new order is expected at status 1, neither executed nor void; the first detail
                // got a GUID string as its number.
                Assert.Equal(new[] { 1, 0, 0 }, new[] { status.Status, status.IsExecute, status.IsVoid });
                Assert.True(Guid.TryParse(order.TrxRemitanceDetails.First().Remitance_Trans_No, out _));
                Assert.Equal("kept" + cust, order.TrxRemitanceDetails.Last().Remitance_Trans_No);
                Assert.Equal(order.Id, r.Remitance.GetRemitances_ByCust(cust).Single().Id);
                // Invoice numbers are expected to start with "R".
                Assert.StartsWith("R", r.Remitance.GetInvRemitanceNo());

                r.Remitance.VoidRemitanceOrder(order.Id, 7);
                // Voiding as user 7 sets status 5, IsVoid 1 and VoidBy 7 on the status object this
                // context tracks.
                Assert.Equal(new long[] { 5, 1, 7 }, new long[] { status.Status, status.IsVoid, status.VoidBy });
                Assert.Equal("Transaksi Remitance sudah void", Refusal(() => r.Remitance.VoidRemitanceOrder(order.Id, 7)));
                // A voided order no longer appears in the customer's list.
                Assert.Empty(r.Remitance.GetRemitances_ByCust(cust));
            }
        }

        [Fact]
        public void Confirming_the_last_execution_that_covers_the_ordered_quantity_closes_the_order()
        {
            long cust = NewId(), orderId, first, second;
            using (var r = new ValasRequest())
            {
                var order = Order(cust, 100, 50);
                r.Remitance.CreateNewTransRemitance(order);
                orderId = order.Id;
                var executions = r.RemitanceExecution;
                var e1 = Execution(order.TrxRemitanceDetails.First(), 100);
                executions.CreateNewExecution(e1, 7, 8, 9);
                var e2 = Execution(order.TrxRemitanceDetails.Last(), 50);
                executions.CreateNewExecution(e2, 70, 80, 90);
                first = e1.Id;
                second = e2.Id;
                Assert.StartsWith("RE", e1.Exec_Trans_No);
                // The status is marked executed, and OpenBy_UserId stays 7 from the first
                // execution even though the second call passed 70.
                Assert.Equal(new long[] { 1, 7 }, new long[] { order.TrxRemitance_Status.IsExecute, order.TrxRemitance_Status.OpenBy_UserId });
            }
            using (var r = new ValasRequest())
            {
                var executions = r.RemitanceExecution;
                executions.ConfirmOrder(first, 7, 8, 9);
                // Confirming the first execution covers 100 of the 150 ordered, so the order stays
                // at status 1.
                Assert.Equal(1, r.Remitance.GetTransRemitance(orderId).TrxRemitance_Status.Status);
                Assert.Equal("Execution has confirm, cannot confirm again.", Refusal(() => executions.ConfirmOrder(first, 7, 8, 9)));
                // After a confirm, both a repeat confirm and an update are refused with their own
                // messages.
                Assert.Equal("Execution has confirm, cannot update.", Refusal(() => executions.UpdateExecution(executions.GetTransExecution(first))));

                executions.ConfirmOrder(second, 7, 8, 9);
                var status = r.Remitance.GetTransRemitance(orderId).TrxRemitance_Status;
                // The second confirm brings the confirmed quantity to 100 + 50 = 150, the full
                // order, so the order closes: status 3, HasConfirm 1, CloseBy 7.
                Assert.Equal(new long[] { 3, 1, 7 }, new long[] { status.Status, status.HasConfirm, status.CloseBy_UserId });
                // A closed order can no longer be voided.
                Assert.Equal("Transaksi Remitance sudah close", Refusal(() => r.Remitance.VoidRemitanceOrder(orderId, 7)));
            }
            using (var r = new ValasRequest())
            {
                var executions = r.RemitanceExecution;
                executions.UnConfirmOrder(second);
                var status = r.Remitance.GetTransRemitance(orderId).TrxRemitance_Status;
                // Un-confirming the closing execution reopens the order at status 2 and clears
                // CloseBy_UserId to 0.
                Assert.Equal(new long[] { 2, 0 }, new long[] { status.Status, status.CloseBy_UserId });

                executions.VoidExecution(second, 7);
                Assert.Equal("Execution has void, cannot update.", Refusal(() => executions.VoidExecution(second, 7)));
                // After the void, only the first execution is listed for the order.
                Assert.Equal(new[] { first }, executions.GetRemitanceExec_ListByRemitance(orderId).Select(x => x.Id));
                var detailId = executions.GetTransExecution(first).TrxRemitanceD.Id;
                // The fee is looked up by detail id and equals the 12 set by Execution.
                Assert.Equal(12, executions.GetExecutedFeeRupiahById(detailId));
            }
        }

        [Fact]
        public void A_YY_execution_closes_its_order_on_confirm_and_reopens_it_on_unconfirm()
        {
            long orderId, execId;
            using (var r = new ValasRequest())
            {
                var order = Order(NewId(), 30);
                r.Remitance.CreateNewTransRemitance(order);
                orderId = order.Id;
                var detail = order.TrxRemitanceDetails.Single();
                // This kind of execution carries a rupiah fee (25000) and a foreign-currency fee
                // (2).
                var exec = new Trx_Remitance_Execution_YY { TrxRemitanceD = detail, Remitance_Id = orderId, Exec_QTY = 30, Exec_FEE = 25000, Exec_FEE_Valas = 2, Req_OfficeId = 1,
                    Req_OfficeCode = "HO", Req_UserId = 1, Req_UserName = "user", Req_RoleId = 1, Req_RoleName = "role" };
                r.RemitanceExecutionYY.CreateNewExecution(exec, 7, 8, 9);
                execId = exec.Id;
                Assert.Equal(1, order.TrxRemitance_Status.IsExecute);
            }
            using (var r = new ValasRequest())
            {
                long detailId = r.RemitanceExecutionYY.GetTransExecution(execId).TrxRemitanceD.Id;
                // Both fees are read back per detail from a fresh request.
                Assert.Equal(new[] { 25000m, 2m }, new[] { r.RemitanceExecutionYY.GetExecutedFeeRupiahById(detailId), r.RemitanceExecutionYY.GetExecutedFeeValasById(detailId) });
                r.RemitanceExecutionYY.ConfirmOrder(execId, 7, 8, 9);
                // The single detail of 30 is fully executed, so one confirm closes the order at
                // status 3.
                Assert.Equal(3, r.Remitance.GetTransRemitance(orderId).TrxRemitance_Status.Status);
                r.RemitanceExecutionYY.UnConfirmOrder(execId);
                var status = r.Remitance.GetTransRemitance(orderId).TrxRemitance_Status;
                // Un-confirming reopens it at status 2 and clears HasConfirm.
                Assert.Equal(new[] { 2, 0 }, new[] { status.Status, status.HasConfirm });
                r.RemitanceExecutionYY.VoidExecution(execId, 7);
                // Once voided, even the after-confirm update is refused.
                Assert.Equal("Execution has void, cannot update.", Refusal(() => r.RemitanceExecutionYY.Update_Execution_AfterConfirm(
                    r.RemitanceExecutionYY.GetTransExecution(execId))));
            }
        }

        [Fact]
        public void Requests_slips_and_details_of_an_order_are_found_by_it()
        {
            long cust = NewId();
            using (var r = new ValasRequest())
            {
                var order = Order(cust, 10);
                r.Remitance.CreateNewTransRemitance(order);

                var request = new Trx_Remitance_Request { RemitanceId = order.Id, TrxRemitance = order, Currency_Code = "USD", QTY = 10, DtmCrt = DateTime.Now };
                r.RemitanceRequest.CreateNewRequest(request);
                // Request numbers are expected to start with "RER".
                Assert.StartsWith("RER", request.RemitanceRequest_Trans_No);
                Assert.Equal(request.Id, r.RemitanceRequest.GetRequestByRemitanceId(order.Id).Id);
                Assert.Contains(r.RemitanceRequest.GetRequestListByDate(DateTime.Today, DateTime.Today), x => x.Id == request.Id);

                r.RemitanceSlip.CreateSlip(new Trx_Remitance_Slip { Remitance_No = order.Remitance_No, fileName = "slip.pdf", remitanceId = order.Id });
                var slip = r.RemitanceSlip.GetRemitanceSlipList(order.Remitance_No).Single();
                // Slips are found by the order's number but deleted by id; the list is then empty.
                r.RemitanceSlip.DeleteSlipById(slip.Id);
                Assert.Empty(r.RemitanceSlip.GetRemitanceSlipList(order.Remitance_No));

                // Searched by a one-customer list for today; the unique customer from NewId means
                // the only match is this order's single detail.
                var details = r.RemitanceD.GetRemitanceDetailsSearchBy_StatusConfirm(new List<long> { cust }, DateTime.Today, DateTime.Today, false);
                Assert.Equal(order.TrxRemitanceDetails.Single().Id, details.Single().Id);
            }
        }
    }
}
