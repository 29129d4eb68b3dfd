/*
 * Tests the international services reached through ValasRequest: task assignments, transfers
 * between couriers, agents' overseas trips, bank confirmations and numbered records. Each fact
 * takes fresh keys from NewId, acts in one request and reads the stored outcome back in a later
 * one. Assignment and Line build the unsaved entities that the facts share, and Home is the start
 * country passed with every new assignment. A refusal is checked by comparing the exact text
 * Refusal yields for a call, so any change to a service's message wording breaks these assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DomainModel.Enums;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Xunit;
using static Dalrilin.Tests.Valas.ValasRequest;

namespace Dalrilin.Tests.Valas
{
    /// <summary>
    /// Couriers' overseas work through the real international services on ValasContext: task
    /// assignments with their route and check-in, transfers between couriers, agents' overseas
    /// trips and bank confirmations, and the numbered records. Each using block is one request.
    /// </summary>
    public class InternationalTests
    {
        /// <summary>
        /// The start country passed with each new assignment. The route test expects it as the
        /// first leg, coded ID and flagged IsStartCountry, ahead of the assigned countries.
        /// </summary>
        private static readonly RefCountry Home = new RefCountry { RefCountryId = 1, CountryCode = "ID", CountryName = "Indonesia" };

        /// <summary>
        /// Builds an unsaved assignment for the carrier, requested by user, role and office 1. Each
        /// country becomes a route country with Ref_CountryId equal to 100 plus its position, so SG
        /// gets 100 and MY gets 101. With no countries the list is empty, which is the form the
        /// first fact uses for its final create.
        /// </summary>
        private static Trx_International_TaskAssignment Assignment(long carrier, params string[] countries)
        {
            // Departure is an hour ago and return is three days ahead, so the trip window covers
            // the moment the test runs.
            return new Trx_International_TaskAssignment { Carrier_Id = carrier, ReqBy_UserId = 1, ReqBy_RoleId = 1, ReqBy_OfficeId = 1,
                Tgl_Berangkat = DateTime.Now.AddHours(-1), Tgl_Kembali = DateTime.Now.AddDays(3),
                TrxInternationalTaskAssignmentCountries = countries.Select((c, i) => new Trx_International_TaskAssignment_Countries
                    { Ref_CountryId = 100 + i, Country_Code = c, Country_Name = c }).ToList() };
        }

        /// <summary>
        /// Builds one USD detail line with Currency_Id 1 and the trans code stored both as a number
        /// and as the name "code N". Total and Balance are stored as given, so each caller does the
        /// arithmetic itself: a buy of 10 at rate 2 passes total 20 and, as the first line, balance
        /// 20. The note "line" is what the void test later expects to see prefixed.
        /// </summary>
        private static Trx_Overseas_D Line(International_Trans_Code code, decimal qty, decimal rate, decimal total, decimal balance)
        {
            return new Trx_Overseas_D { Overseas_TransCode = (int)code, Overseas_TransCode_Name = "code " + (int)code, Currency_Id = 1,
                Currency_Code = "USD", QTY = qty, Rates = rate, Total = total, Balance = balance, Note = "line", DtmCrt = DateTime.Now };
        }

        [Fact]
        public void A_courier_takes_one_assignment_at_a_time_boards_and_lands_on_its_route_and_is_free_after_check_in()
        {
            // id holds the saved assignment's key so that the later requests can reach it.
            long carrier = NewId(), id;
            using (var r = new ValasRequest())
            {
                var task = Assignment(carrier, "SG", "MY");
                // Creation fills in the Id, an IA-prefixed number and the Processing status on the
                // same object that was passed in.
                r.TaskAssignment.CreateNewTaskAssignment(task, Home);
                id = task.Id;
                Assert.StartsWith("IA", task.TaskAssignment_Number);
                Assert.Equal((int)TaskAssignmentStatus.Processing, task.TrxInternationalTaskAssignmentStatus.Status);
                // A second assignment for the same carrier, made before any check-in, is refused
                // with this exact text.
                Assert.Equal("Ranger sedang aktif, pada Assigment sebelumnya. Lakukan Check In untuk Ranger ini terlebih dahulu.",
                    Refusal(() => r.TaskAssignment.CreateNewTaskAssignment(Assignment(carrier, "SG"), Home)));
            }
            using (var r = new ValasRequest())
            {
                // Ordered by Id, the route is the Home leg first and then the assigned countries
                // in the order given, so ID, SG, MY, with only the first flagged as the start.
                var route = r.TaskAssignment.FlightRoute_Carrier(carrier).OrderBy(x => x.Id).ToList();
                Assert.Equal(new[] { "ID", "SG", "MY" }, route.Select(x => x.Country_Code));
                Assert.Equal(new[] { true, false, false }, route.Select(x => x.IsStartCountry));
                // The carrier's open assignment puts it in the list of active carriers across all
                // countries.
                Assert.Contains(carrier, r.TaskAssignment.CarrierActiveList_ByAllCountry());

                // Boarding SG a second time is refused, and landing in JP, which is not on the
                // route, is refused as an unknown country. Landing in SG after boarding succeeds.
                r.TaskAssignment.RangerBoarding("SG", id);
                Assert.Equal("Ranger sudah boarding pada negara ini.", Refusal(() => r.TaskAssignment.RangerBoarding("SG", id)));
                Assert.Equal("Data Negara Ranger tidak ditemukan.", Refusal(() => r.TaskAssignment.RangerLanding("JP", id)));
                r.TaskAssignment.RangerLanding("SG", id);
            }
            using (var r = new ValasRequest())
            {
                var task = r.TaskAssignment.GetTaskAssignment(id);
                // Exactly one SG leg now carries both the boarding flag and the landing flag.
                Assert.Single(task.TaskAssignment_RouteFlights, x => x.Country_Code == "SG" && x.HasBoarding && x.HasLanding);

                // The check-in names the assignment by both id and number and holds one USD detail
                // of 100, received in full. The detail search below matches on this QTY.
                var checkIn = new Trx_CheckIn { Ref_TaskAssignmentId = id, TaskAssignment_Number = task.TaskAssignment_Number, Ref_Carrier_Id = carrier,
                    ReqBy_UserId = 1, ReqBy_RoleId = 1, ReqBy_OfficeId = 1,
                    TrxCheckInDetails = new List<Trx_CheckIn_D> { new Trx_CheckIn_D { CurrCode = "USD", QTY = 100, Recv_QTY = 100 } } };
                // Creating the check-in gives it a CH-prefixed number and status 1.
                r.CheckIn.CreateNewCheckIn(checkIn, task);
                Assert.StartsWith("CH", checkIn.CheckIn_Number);
                Assert.Equal(1, checkIn.TrxCheckIn_Status.Status);
            }
            using (var r = new ValasRequest())
            {
                // After check-in, the assignment reads HasCarrierCheckIn and GetCheckOutTask
                // returns null for the carrier.
                Assert.True(r.TaskAssignment.GetTaskAssignment(id).HasCarrierCheckIn);
                Assert.Null(r.TaskAssignment.GetCheckOutTask(carrier));
                // Both date searches are bounded by today at each end, so they pick up records
                // created during this run.
                Assert.Contains(r.CheckIn.GetCheckIn_AllListSearchByDate(DateTime.Today, DateTime.Today), c => c.Ref_Carrier_Id == carrier);
                Assert.Contains(r.CheckInDetail.GetCheckInDetail_AllListSearchByDate(DateTime.Today, DateTime.Today),
                    d => d.TrxCheckIn.Ref_Carrier_Id == carrier && d.QTY == 100);
                // Unlike the refused attempt in the first request, this new assignment for the
                // same carrier is accepted now that the carrier has checked in.
                r.TaskAssignment.CreateNewTaskAssignment(Assignment(carrier), Home);
            }
        }

        [Fact]
        public void A_transfer_needs_the_senders_open_task_and_balance_and_only_its_receiver_closes_it()
        {
            // Only the sender gets an assignment. The receiver is just a fresh id that the close
            // and the received-list lookup must match.
            long from = NewId(), to = NewId(), transferId;
            using (var r = new ValasRequest())
            {
                var task = Assignment(from, "SG");
                r.TaskAssignment.CreateNewTaskAssignment(task, Home);
                var transfer = new Trx_International_TaskAssignment_Transfer { Trx_TaskAssignment_Id_From = task.Id, CarrierId_From = from,
                    CarrierId_To = to, Curr_Code = "USD", QTY = 100, DtmCrt = DateTime.Now };
                // The second argument is measured against the transfer's QTY of 100: with 99 the
                // call is refused as short of USD, while 100 is accepted below.
                Assert.Equal("Ranger dengan valas USD tidak mencukupi.", Refusal(() => r.Transfer.CreateNewTransfer(transfer, 99)));
                // A task id of -1 matches no assignment, so the call is refused for the missing
                // task even though 1000 is passed.
                Assert.Equal("Task Assignment / Checkout Ranger tidak ditemukan.", Refusal(() => r.Transfer.CreateNewTransfer(
                    new Trx_International_TaskAssignment_Transfer { Trx_TaskAssignment_Id_From = -1 }, 1000)));

                // Creation fills the transfer's Id and gives it an IT-prefixed number.
                r.Transfer.CreateNewTransfer(transfer, 100);
                transferId = transfer.Id;
                Assert.StartsWith("IT", transfer.TransferNo);
                // Closing is refused when the closer is the sender; only CarrierId_To may close
                // it.
                Assert.Equal("Invalid Ranger Request.", Refusal(() => r.Transfer.CloseTransfer(transfer, 100, from)));
                r.Transfer.CloseTransfer(transfer, 100, to);
            }
            using (var r = new ValasRequest())
            {
                // Filtering the received list by today, the receiver and 3 finds exactly this
                // transfer, with the receiver recorded in CloseBy.
                var closed = r.Transfer.GetTransferRecvList(DateTime.Today, DateTime.Today, to, 3).Single();
                Assert.Equal(to, closed.CloseBy);
                // Un-closing puts the stored transfer back to status 0.
                r.Transfer.UnCloseTransfer(closed, to);
                Assert.Equal(0, r.Transfer.GetTransfer(transferId).Status);

                // Marking the sender's assignment as checked in and saving directly makes the next
                // close attempt fail with the checked-in refusal.
                var task = r.TaskAssignment.GetTaskAssignment(closed.Trx_TaskAssignment_Id_From);
                task.HasCarrierCheckIn = true;
                r.Context.SaveChanges();
                Assert.Equal("Task Assignment / Checkout Ranger sudah melakukan checkin.", Refusal(() => r.Transfer.CloseTransfer(closed, 100, to)));
            }
        }

        [Fact]
        public void An_agents_trip_is_one_header_a_day_whose_lines_carry_a_running_balance_through_rate_changes_and_voids()
        {
            // buyId and sellNo carry the two lines into the later requests.
            long agent = NewId(), buyId;
            string sellNo;
            using (var r = new ValasRequest())
            {
                // The first line is a buy of 10 at rate 2, giving total 20 and a running balance
                // of 20.
                var buy = Line(International_Trans_Code.Buy_Foreign_Bankotes_On_Account, 10, 2, 20, 20);
                var trip = new Trx_Overseas { Req_OfficeId = 1, Req_OfficeCode = "HO", Req_UserId = 1, Req_UserName = "user", Req_RoleId = 1,
                    Req_RoleName = "role", Agent_Id = agent, Agent_Name = "Agent", Country_Id = 2, Country_Code = "SG",
                    TrxOverseasDetails = new List<Trx_Overseas_D> { buy } };
                // The call returns the first detail's OVD-prefixed number, while the header
                // receives an OT number and status 1.
                Assert.StartsWith("OVD", r.Overseas.CreateNewTransOverseas(trip));
                Assert.StartsWith("OT", trip.TrxOverseas_No);
                Assert.Equal(1, trip.TrxOverseas_Status.Status);
                buyId = buy.Id;

                // Today's header exists: nothing is created.
                Assert.Equal("", r.Overseas.CreateNewTransOverseas(new Trx_Overseas { Agent_Id = agent }));
                // The sell of 5 at 2 is passed with total -10 and balance 20 - 10 = 10. It joins
                // the agent's header for today, and its returned number resolves back to that
                // header.
                sellNo = r.Overseas.AddNewTransOverseasDetail(Line(International_Trans_Code.Sell_Foreign_Bankotes_On_Account, 5, 2, -10, 10), agent);
                Assert.Equal(trip.Id, r.Overseas.GetOverseasDetailByNo(sellNo).TrxOverseas.Id);
            }
            using (var r = new ValasRequest())
            {
                // Changing the buy's rate to 3 recomputes its total as 10 × 3 = 30 and reruns the
                // balances in line order: 30, then 30 - 10 = 20. The sell's total of -10 is left
                // alone.
                var lines = r.Overseas.ChangeOverseasRate(buyId, 1, 3m).TrxOverseasDetails.ToList();
                Assert.Equal(new[] { 30m, -10m }, lines.Select(x => x.Total));
                Assert.Equal(new[] { 30m, 20m }, lines.Select(x => x.Balance));

                // Records an IDR rate of 15000 against the buy line; the next request reads it
                // back as LastIDRRate.
                r.Overseas.AddNewOverseasChangeRate(new Trx_Overseas_ChangeRate { IDRRates = 15000, Req_OfficeCode = "HO", Req_UserName = "user",
                    Req_RoleName = "role", TrxOverseasDetail = lines[0] }, lines[0]);
            }
            using (var r = new ValasRequest())
            {
                Assert.Equal(15000, r.Overseas.GetOverseasDetail(buyId).LastIDRRate);
                // Voids the sell by its number, with the agent, user, role and office supplied as
                // explicit objects.
                r.Overseas.CancelOverseasDetail(sellNo, 0, new CustAgent { CustAgentId = agent, CustName = "Agent" },
                    new RefUser { RefUserId = 1, UserName = "user" }, new RefRole { RefRoleId = 1, RoleName = "role" },
                    new RefOffice { RefOfficeId = 1, OfficeCode = "HO" });
            }
            using (var r = new ValasRequest())
            {
                // The void line reverses the sell on top of the newest balance: 20 + 10.
                var voided = r.Overseas.GetTodayOverseasByAgent(agent).TrxOverseasDetails.OrderBy(x => x.Id).Last();
                // The void line negates the sell's QTY of 5 and its total of -10, and copies its
                // note with a [VOID] prefix.
                Assert.Equal(new object[] { -5m, 10m, 30m, "[VOID] line" }, new object[] { voided.QTY, voided.Total, voided.Balance, voided.Note });
            }
        }

        [Fact]
        public void A_rate_change_starts_the_running_balance_from_the_first_line_that_carries_one()
        {
            long outstandingAgent = NewId(), receiptAgent = NewId();
            // Builds the same header as the trip fact for any agent and list of lines. Separate
            // agents keep the two cases in separate daily headers.
            Func<long, Trx_Overseas_D[], Trx_Overseas> trip = (agent, lines) => new Trx_Overseas { Req_OfficeId = 1, Req_OfficeCode = "HO",
                Req_UserId = 1, Req_UserName = "user", Req_RoleId = 1, Req_RoleName = "role", Agent_Id = agent, Agent_Name = "Agent",
                Country_Id = 2, Country_Code = "SG", TrxOverseasDetails = lines.ToList() };
            // The outstanding line has total 0 but its own balance of 10, and the buy after it
            // stores 10 + 20 = 30.
            var outstanding = new[] { Line(International_Trans_Code.Buy_Outstanding_USD_Payment, 10, 1, 0, 10),
                Line(International_Trans_Code.Buy_Foreign_Bankotes_On_Account, 10, 2, 20, 30) };
            // The receipt line has total and balance 0, while the buy after it stores 50, a figure
            // that does not follow from the earlier lines; recomputing from it shows where the
            // running balance starts.
            var receipt = new[] { Line(International_Trans_Code.Pay_Off_From_Customer_Receipt, 1, 1, 0, 0),
                Line(International_Trans_Code.Buy_Foreign_Bankotes_On_Account, 10, 2, 20, 50) };
            using (var r = new ValasRequest())
            {
                r.Overseas.CreateNewTransOverseas(trip(outstandingAgent, outstanding));
                r.Overseas.CreateNewTransOverseas(trip(receiptAgent, receipt));
            }
            // Both rate changes raise the buy's total from 20 to 10 × 3 = 30.
            using (var r = new ValasRequest())
            {
                // An outstanding line keeps its own balance; the next line goes on from it.
                Assert.Equal(new[] { 10m, 40m }, r.Overseas.ChangeOverseasRate(outstanding[1].Id, 1, 3m).TrxOverseasDetails.Select(x => x.Balance));
                // A receipt carries none, so the next line recovers its own: 50 - 20 + 30.
                Assert.Equal(new[] { 0m, 60m }, r.Overseas.ChangeOverseasRate(receipt[1].Id, 1, 3m).TrxOverseasDetails.Select(x => x.Balance));
            }
        }

        [Fact]
        public void A_bank_confirmation_gets_its_number_and_its_executions_are_found_by_it()
        {
            string bcNo, execNo;
            using (var r = new ValasRequest())
            {
                // A bank confirmation of 10 USD for a fresh agent; creation returns its
                // BC-prefixed number.
                var bc = new Trx_Overseas_BC { TRX_TYPE_CODE = System_TrxType_Code.BC, AGENT_ID = NewId(), CURRENCY_CODE = "USD", QTY = 10 };
                bcNo = r.Overseas.CreateNewTransOverseasBC(bc);
                Assert.StartsWith("BC", bcNo);

                // The execution names its confirmation by both number and object and arrives with
                // IsVoid 1. Creation gives it a BCE number and sets IsVoid back to 0.
                var exec = new Trx_BC_Execution { TransBCNo = bcNo, Exec_QTY = 10, Req_OfficeId = 1, Req_OfficeCode = "HO", Req_UserId = 1,
                    Req_UserName = "user", Req_RoleId = 1, Req_RoleName = "role", IsVoid = 1, Trx_Overseas_BC = bc };
                r.BCExecution.CreateNewExecution(exec);
                execNo = exec.Exec_Trans_No;
                Assert.StartsWith("BCE", execNo);
                Assert.Equal(0, exec.IsVoid);
            }
            using (var r = new ValasRequest())
            {
                // GetTransExecutionByNo is called with the confirmation's number, not the
                // execution's, and the confirmation holds exactly this one execution.
                var exec = r.BCExecution.GetTransExecutionByNo(bcNo);
                Assert.Equal(execNo, r.BCExecution.GetTransBcByNo(bcNo).Trx_BC_Executions.Single().Exec_Trans_No);
                // Has_Confirm is set on the loaded execution and written through
                // UpdateExecutionExe, and the list lookup by confirmation number then reads it as
                // true.
                exec.Has_Confirm = true;
                r.BCExecution.UpdateExecutionExe(exec);
                Assert.True(r.BCExecution.GetListTransExecutionByNo(bcNo).Single().Has_Confirm);
            }
        }

        [Fact]
        public void Conversions_fee_barters_real_amounts_and_stock_details_get_their_numbers_and_are_found_by_them()
        {
            // parent and type come from NewId, with type cast to int. The Single calls and the
            // lookups by parent and type depend on no other record sharing them.
            string parent = "P" + NewId();
            int type = (int)NewId();
            using (var r = new ValasRequest())
            {
                var conversion = new Trx_CurrencyConversion { CURR_FROM = "USD", CURR_TO = "SGD", QTY = 10, RATE = 1.3m };
                // The conversion is passed by ref, so its number and Id are read from the same
                // variable afterwards.
                r.CurrencyConversion.CreateCurrencyConversion(ref conversion);
                Assert.StartsWith("CCN", conversion.TRX_NO);
                Assert.Equal(conversion.Id, r.CurrencyConversion.GetTransByTrxNo(conversion.TRX_NO).Id);

                var barter = new Trx_FeeBarter { ParentTrxNo = parent, Currency_Code = "USD", QTY = 1 };
                r.FeeBarter.CreateFeeBarter(barter);
                Assert.StartsWith("FB", barter.FeeBarter_Trans_No);
                Assert.Equal(barter.FeeBarter_Trans_No, r.FeeBarter.GetFeeBarterByParentTrxNo(parent).FeeBarter_Trans_No);

                // The real amount is linked to the same parent number as the barter, so it can be
                // found both by Type and by that reference.
                var real = new Trx_RcAmountReal { Curr_Code = "USD", AmountReal = 5, Type = type, RefTRxOverseas = parent };
                r.AmountReal.CreateAmountReal(real);
                Assert.StartsWith("AMR", real.Trx_Code);
                Assert.Equal(real.Trx_Code, r.AmountReal.GetAmountReal(type).Single().Trx_Code);
                Assert.Equal(real.Id, r.AmountReal.GetAmountRealByRefOverseas(parent).Id);

                // Insert replaces the supplied number "given" with an ST-prefixed one, whereas
                // InsertWithData keeps the number it is given, here parent.
                var stock = new Trx_StockD { Stock_Trans_No = "given", Currency_Code = "USD", QTY = 3, ParentCrossRateId = type };
                r.StockD.Insert(stock);
                Assert.StartsWith("ST", stock.Stock_Trans_No);
                var kept = r.StockD.InsertWithData(new Trx_StockD { Stock_Trans_No = parent, Currency_Code = "USD", QTY = 4 });
                Assert.Equal(parent, kept.Stock_Trans_No);
                // Looking up both numbers returns the two stock rows created here.
                Assert.Equal(2, r.StockD.GetListTrxStockByTrxNo(new List<string> { stock.Stock_Trans_No, parent }).Count);
                Assert.Equal(stock.Id, r.StockD.GetTrxStockByParentId(type).Id);
                // An unknown number yields an object with Id 0 rather than null.
                Assert.Equal(0, r.StockD.GetTrxStockByTrxNo("none").Id);
            }
        }
    }
}
