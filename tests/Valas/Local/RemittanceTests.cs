using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    [Collection(LocalValas.Collection)]
    public class RemittanceTests
    {
        private static Trx_Remitance Order(long customer, decimal qty)
        {
            return new Trx_Remitance
            {
                Trx_TypeCode = Trx_Remitance.TRX_TYPE_CODE_SELL, CustId = customer, Req_OfficeId = 1, Req_OfficeCode = "JKT",
                Req_UserId = 1, Req_UserName = "teller", Req_RoleId = 1, Req_RoleName = "TELLER",
                TrxRemitanceDetails = new List<Trx_Remitance_D> { new Trx_Remitance_D { Currency_Code = "USD", QTY = qty, Rates = 15000 } }
            };
        }

        private static Trx_Remitance_Execution Execution(Trx_Remitance order, decimal qty)
        {
            return new Trx_Remitance_Execution { Exec_QTY = qty, TrxRemitanceD = order.TrxRemitanceDetails.Single(), Remitance_Id = order.Id,
                Req_OfficeCode = "JKT", Req_UserName = "teller", Req_RoleName = "TELLER" };
        }

        private static Trx_Remitance_Execution_YY ExecutionYY(Trx_Remitance order, decimal qty)
        {
            return new Trx_Remitance_Execution_YY { Exec_QTY = qty, TrxRemitanceD = order.TrxRemitanceDetails.Single(), Remitance_Id = order.Id,
                Req_OfficeCode = "JKT", Req_UserName = "teller", Req_RoleName = "TELLER" };
        }

        [Fact]
        public void An_order_is_numbered_opened_with_its_detail_numbers_and_voided_once()
        {
            using (var valas = new LocalValas())
            {
                long customer = DateTime.Now.Ticks;
                var order = Order(customer, 100);
                valas.Remitance.CreateNewTransRemitance(order);
                Assert.StartsWith("RT", order.Remitance_No);
                Assert.Equal(new[] { 1, 0, 0 }, new[] { order.TrxRemitance_Status.Status, order.TrxRemitance_Status.IsExecute, order.TrxRemitance_Status.IsVoid });
                Assert.True(Guid.TryParse(order.TrxRemitanceDetails.Single().Remitance_Trans_No, out _));
                Assert.Equal(order.Id, valas.Remitance.GetRemitances_ByCust(customer).Single().Id);
                Assert.Contains(valas.RemitanceD.GetRemitanceDetailsSearchBy_StatusConfirm(new List<long> { customer }, DateTime.Today, DateTime.Today, false),
                    d => d.TrxRemitance.Id == order.Id);

                valas.Remitance.VoidRemitanceOrder(order.Id, 9);
                Assert.Equal("Transaksi Remitance sudah void", LocalValas.Refusal(() => valas.Remitance.VoidRemitanceOrder(order.Id, 9)));
                Assert.Empty(valas.Remitance.GetRemitances_ByCust(customer));
            }
        }

        [Fact]
        public void A_full_execution_confirmed_closes_the_order_and_unconfirming_reopens_it()
        {
            using (var valas = new LocalValas())
            {
                var order = valas.Remitance.CreateNewTransRemitanceWithData(Order(1, 100));
                var exec = Execution(order, 100);
                valas.RemitanceExec.CreateNewExecution(exec, 5, 6, 7);
                Assert.Equal(new long[] { 1, 5 }, new[] { order.TrxRemitance_Status.IsExecute, order.TrxRemitance_Status.OpenBy_UserId });

                valas.RemitanceExec.ConfirmOrder(exec.Id, 5, 6, 7);
                Assert.Equal(new long[] { 3, 1, 5 }, new[] { order.TrxRemitance_Status.Status, order.TrxRemitance_Status.HasConfirm, order.TrxRemitance_Status.CloseBy_UserId });
                Assert.Equal("Execution has confirm, cannot confirm again.", LocalValas.Refusal(() => valas.RemitanceExec.ConfirmOrder(exec.Id, 5, 6, 7)));
                Assert.Equal("Execution has confirm, cannot update.", LocalValas.Refusal(() => valas.RemitanceExec.UpdateExecution(exec)));
                Assert.Equal("Transaksi Remitance sudah close", LocalValas.Refusal(() => valas.Remitance.VoidRemitanceOrder(order.Id, 9)));

                valas.RemitanceExec.UnConfirmOrder(exec.Id);
                Assert.Equal(2, valas.Remitance.GetTransRemitanceByNo(order.Remitance_No).TrxRemitance_Status.Status);
                valas.RemitanceExec.VoidExecution(exec.Id, 9);
                Assert.Equal("Execution has void, failed to confirm.", LocalValas.Refusal(() => valas.RemitanceExec.ConfirmOrder(exec.Id, 5, 6, 7)));
                Assert.Empty(valas.RemitanceExec.GetRemitanceExec_ListByRemitance(order.Id));
            }
        }

        [Fact]
        public void A_YY_order_closes_only_when_confirmed_executions_cover_its_quantity()
        {
            using (var valas = new LocalValas())
            {
                var order = valas.Remitance.CreateNewTransRemitanceWithData(Order(1, 100));
                var part = ExecutionYY(order, 40);
                valas.RemitanceExecYY.CreateNewExecution(part, 5, 6, 7);
                valas.RemitanceExecYY.ConfirmOrder(part.Id, 5, 6, 7);
                Assert.Equal(1, order.TrxRemitance_Status.Status);

                var rest = ExecutionYY(order, 60);
                valas.RemitanceExecYY.CreateNewExecution(rest, 5, 6, 7);
                valas.RemitanceExecYY.ConfirmOrder(rest.Id, 5, 6, 7);
                Assert.Equal(new[] { 3, 1 }, new[] { order.TrxRemitance_Status.Status, order.TrxRemitance_Status.HasConfirm });
                valas.RemitanceExecYY.UnConfirmOrder(rest.Id);
                Assert.Equal(new[] { 2, 0 }, new[] { order.TrxRemitance_Status.Status, order.TrxRemitance_Status.HasConfirm });
            }
        }

        [Fact]
        public void Execution_requests_are_numbered_per_order_and_slips_kept_by_order_number()
        {
            using (var valas = new LocalValas())
            {
                var order = valas.Remitance.CreateNewTransRemitanceWithData(Order(1, 100));
                var request = new Trx_Remitance_Request { RemitanceId = order.Id, Currency_Code = "USD", QTY = 100, Status = 1, DtmCrt = DateTime.Now };
                valas.RemitanceRequest.CreateNewRequest(request);
                Assert.False(string.IsNullOrEmpty(request.RemitanceRequest_Trans_No));
                Assert.Equal(request.Id, valas.RemitanceRequest.GetRequestByRemitanceId(order.Id).Id);
                Assert.Contains(valas.RemitanceRequest.GetRequestListByDate(DateTime.Today, DateTime.Today), r => r.Id == request.Id);

                valas.RemitanceSlip.CreateSlip(new Trx_Remitance_Slip { Remitance_No = order.Remitance_No, remitanceId = order.Id, fileName = "slip.pdf" });
                var slip = valas.RemitanceSlip.GetRemitanceSlipList(order.Remitance_No).Single();
                valas.RemitanceSlip.DeleteSlipById(slip.Id);
                Assert.Empty(valas.RemitanceSlip.GetRemitanceSlipList(order.Remitance_No));
            }
        }
    }
}
