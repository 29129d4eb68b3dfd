/*
 * Tests the ACCMT posting services through the Accmt helper. Each test opens its own Accmt in a
 * using block and creates fresh CIFs, master accounts and transaction codes ending in Kyc.NewId(),
 * so rows left by earlier tests in the run's database do not match its queries. Postings are
 * booked through AccountTrans methods. They are then checked through the services' own reporting
 * queries or through Account_Transactions rows filtered by RefTrans_Code. The Collection attribute
 * places the class in the xUnit "ACCMT" collection, so its tests run one at a time with the other
 * tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.DBContext;
using Dalrilin.DomainModel.Organization;
using Dalrilin.Tests.KYC;
using Xunit;

namespace Dalrilin.Tests.ACCMT
{
    [Collection("ACCMT")]
    public class PostingTests
    {
        /// <summary>
        /// Booking numbers are counted separately for each transaction code, and each booking is
        /// keyed by the Guid passed with it.
        /// </summary>
        [Fact]
        public void Booking_numbers_run_per_transaction_code()
        {
            using (var accmt = new Accmt())
            {
                // Kyc.NewId() gives 16 hex characters of a fresh GUID, so this code has no
                // bookings yet and its count starts at 1.
                string code = "TRX" + Kyc.NewId();
                Assert.Equal(1, accmt.BookTransNo.CreateNewBookTransNo(code, Guid.NewGuid()).AccTrans_No);
                // The Guid of the second booking is kept so that this booking can be deleted by it
                // below.
                var ticket = Guid.NewGuid();
                Assert.Equal(2, accmt.BookTransNo.CreateNewBookTransNo(code, ticket).AccTrans_No);
                // Appending "B" makes a different code, whose count starts again at 1 even though
                // the code above has reached 2.
                Assert.Equal(1, accmt.BookTransNo.CreateNewBookTransNo(code + "B", Guid.NewGuid()).AccTrans_No);

                accmt.BookTransNo.DeleteBookTransNo(ticket);
                // With booking 2 deleted, the next booking for the code gets 2 again, not 3.
                Assert.Equal(2, accmt.BookTransNo.CreateNewBookTransNo(code, Guid.NewGuid()).AccTrans_No);
            }
        }

        [Fact]
        public void A_bank_note_sale_is_posted_handed_over_and_counted_in_the_office_stock()
        {
            using (var accmt = new Accmt())
            {
                var office = accmt.NewCif(Status_CP_Type.Office, "Kantor");
                var customer = accmt.NewCif(Status_CP_Type.Customer, "Dewi");
                var officeUsd = accmt.MasterAccount.GetMasterAccountForBankNote(office, "USD", "000", 2);
                var customerUsd = accmt.MasterAccount.GetMasterAccountForBankNote(customer, "USD", "000", 1);
                string officeCode = office.CounterPart.CP_Code, trx = "WS" + Kyc.NewId();
                // The customer's USD bank note account gains 100 and the office's loses 100, so
                // the office sells 100 USD of notes.
                var sale = new Pairing_Master_Account { Account_Currency_From = customerUsd, Mutation_Account_From = 100, Account_Currency_To = officeUsd, Mutation_Account_To = -100 };

                // The sale pairing goes in the second list, and the first list is empty.
                accmt.AccountTrans.Trans_WeSellBankNotes(new List<Pairing_Master_Account>(), new List<Pairing_Master_Account> { sale },
                    new Pairing_Master_Account { AccNo_From = "" }, null, "Kantor", "Dewi", trx, officeCode);
                // Reads the rows of trx with AccTrans_No 1 as "mutation:status". Ordering by a
                // bool puts false first, so the customer's leg always comes before the office's.
                Func<string> statuses = () => string.Join(" ", accmt.AccountTrans.GetAccTransactionByNumber(trx, 1)
                    .OrderBy(t => t.MS_Account_Id == officeUsd.Id).Select(t => t.Mutation_Account.ToString("0") + ":" + t.Status));
                // Balance, will-in and will-out figures of an account.
                Func<Master_Account, string> figures = account =>
                {
                    // Prints the balance, the will-in and the will-out figures, rounded to whole
                    // units, e.g. "0 100 0".
                    var f = accmt.AccountTrans.GetMyOfficeStockNTransaction(account, "IDR");
                    return string.Join(" ", new[] { f.Current_Balance, f.Will_In_Current_Balance, f.Will_Out_Current_Balance }.Select(d => d.ToString("0")));
                };
                // Right after posting, the customer's +100 leg has status 2 and the office's -100
                // leg has status 3.
                Assert.Equal("100:2 -100:3", statuses());
                // The customer's 100 is still only will-in, and its balance stays 0.
                Assert.Equal("0 100 0", figures(customerUsd));
                // The office balance already shows the -100, which is also listed as will-out.
                Assert.Equal("-100 0 -100", figures(officeUsd));
                // The office's USD stock including will-in counts the -100 as soon as the sale is
                // posted.
                Assert.Equal(-100, accmt.AccountTrans.GetStock_WithWillIn(new List<string> { "USD" }, officeCode, DateTime.Now).Single().CASH);

                // The handover moves the customer's leg from will-in to in stock and the office's
                // from will-out to out of stock; the office stock stays the same. Its H/P legs
                // each name the other's account and CIF as counterpart.
                var officeHP = accmt.MasterAccount.GetMasterAccountForHutangPiutang(office, "IDR", "000", 2);
                var customerHP = accmt.MasterAccount.GetMasterAccountForHutangPiutang(customer, "IDR", "000", 1);
                // This is the rupiah side of the sale: 1,500,000 IDR onto the office's H/P account
                // and off the customer's.
                var hp = new Pairing_Master_Account { Account_Currency_From = officeHP, Mutation_Account_From = 1500000, Account_Currency_To = customerHP, Mutation_Account_To = -1500000 };
                // The handover gets the H/P pairing together with the same sale pairing and the
                // same trx code as the sale.
                accmt.AccountTrans.Trans_WeSellPenyerahanBankNotes(new List<Pairing_Master_Account> { hp }, new List<Pairing_Master_Account> { sale },
                    "Kantor", "Dewi", trx, officeCode);
                // Ordered by Id, the office's H/P row comes before the customer's. ToList() runs
                // the query first, so the string building happens in memory and not inside the
                // database query.
                Assert.Equal(new[] { officeHP.Id + ">" + customerHP.Id + " " + office.CIF_Number + ">" + customer.CIF_Number,
                    customerHP.Id + ">" + officeHP.Id + " " + customer.CIF_Number + ">" + office.CIF_Number },
                    accmt.Context.Account_Transactions.Where(t => t.RefTrans_Code == trx && (t.MS_Account_Id == officeHP.Id || t.MS_Account_Id == customerHP.Id)).OrderBy(t => t.Id).ToList()
                    .Select(t => t.MS_Account_Id + ">" + t.MS_AccountTo_Id + " " + t.CIFNumberFrom + ">" + t.CIFNumberTo));
                // After the handover, the customer's leg has status 1 and the office's leg has
                // status 4.
                Assert.Equal("100:1 -100:4", statuses());
                // The customer's 100 has moved from will-in into the balance: "0 100 0" becomes
                // "100 0 0".
                Assert.Equal("100 0 0", figures(customerUsd));
                // The office's will-out is cleared, and its balance stays -100.
                Assert.Equal("-100 0 0", figures(officeUsd));
                Assert.Equal(-100, accmt.AccountTrans.GetStock_WithWillIn(new List<string> { "USD" }, officeCode, DateTime.Now).Single().CASH);
            }
        }

        /// <summary>
        /// An office-to-office sale goes through three calls in order: request, sent, then receive.
        /// </summary>
        [Fact]
        public void An_office_bank_note_sale_moves_each_balance_once_on_receipt()
        {
            using (var accmt = new Accmt())
            {
                var seller = accmt.NewCif(Status_CP_Type.Office, "Kantor A");
                var buyer = accmt.NewCif(Status_CP_Type.Office, "Kantor B");
                var sellerUsd = accmt.MasterAccount.GetMasterAccountForBankNote(seller, "USD", "000", 2);
                var buyerUsd = accmt.MasterAccount.GetMasterAccountForBankNote(buyer, "USD", "000", 2);
                string trx = "OS" + Kyc.NewId();
                // The selling office's USD account loses 100 and the buying office's gains 100.
                var sale = new Pairing_Master_Account { Account_Currency_From = sellerUsd, Mutation_Account_From = -100, Account_Currency_To = buyerUsd, Mutation_Account_To = 100 };

                // For an office sale, the bank note pairing goes in the first list, unlike the
                // customer sale above.
                accmt.AccountTrans.ReqTrans_OfficeSellBankNotes(new List<Pairing_Master_Account> { sale }, new List<Pairing_Master_Account>(), "Kantor A", "Kantor B", trx, seller.CounterPart.CP_Code);
                // Both the sent and receive steps name the posting by AccTrans_No 1 and the trx
                // code.
                accmt.AccountTrans.Trans_Sent_OfficeSellBankNotes(1, trx, new RecvAccList());
                accmt.AccountTrans.Trans_Receive_OfficeSellBankNotes(1, trx, new RecvAccList(), "IDR");

                // After receipt, the seller's leg has status 4 and the buyer's has status 1, the
                // same pair of statuses as after a handover.
                Assert.Equal(new[] { "-100:4", "100:1" }, accmt.Context.Account_Transactions.Where(t => t.RefTrans_Code == trx).OrderBy(t => t.Id).ToList()
                    .Select(t => t.Mutation_Account.ToString("0") + ":" + t.Status));
                // The balances are read from the Master_Account instances that were fetched before
                // the postings.
                Assert.Equal(0, sellerUsd.System_Balance);
                Assert.Equal(100, buyerUsd.System_Balance);
            }
        }

        [Fact]
        public void A_sent_bank_note_loan_moves_each_system_sub_account_as_its_master_account()
        {
            using (var accmt = new Accmt())
            {
                var office = accmt.NewCif(Status_CP_Type.Office, "Kantor A");
                var other = accmt.NewCif(Status_CP_Type.Office, "Kantor B");
                var customer = accmt.NewCif(Status_CP_Type.Customer, "Fajar");
                var officeUsd = accmt.MasterAccount.GetMasterAccountForBankNote(office, "USD", "000", 2);
                var otherUsd = accmt.MasterAccount.GetMasterAccountForBankNote(other, "USD", "000", 2);
                var customerUsd = accmt.MasterAccount.GetMasterAccountForBankNote(customer, "USD", "000", 1);
                // The loan side posts 1,500,000 IDR from the office's H/P account to the
                // customer's.
                var loan = new Pairing_Master_Account { Account_Currency_From = accmt.MasterAccount.GetMasterAccountForHutangPiutang(office, "IDR", "000", 2), Mutation_Account_From = 1500000,
                    Account_Currency_To = accmt.MasterAccount.GetMasterAccountForHutangPiutang(customer, "IDR", "000", 1), Mutation_Account_To = -1500000 };
                // Formats an account as "system balance/balance of its "000" sub-account", e.g.
                // "-100/-100".
                Func<Master_Account, string> balances = account => account.System_Balance.ToString("0") + "/"
                    + accmt.Context.SubAccount_Types.Single(s => s.Master_Account_Id == account.Id && s.SubAccType_Code == "000").Balance.ToString("0");

                // The office lends 100 USD of notes to the customer, with the IDR loan pairing
                // attached.
                accmt.AccountTrans.Trans_ReqLoanBankNotes(new Pairing_Master_Account { Account_Currency_From = officeUsd, Mutation_Account_From = -100, Account_Currency_To = customerUsd, Mutation_Account_To = 100 },
                    loan, "LC" + Kyc.NewId(), true, true, office.CounterPart.CP_Code, false, 1);
                // Each master account and its "000" sub-account move by the same amount.
                Assert.Equal(new[] { "-100/-100", "100/100" }, new[] { balances(officeUsd), balances(customerUsd) });

                // The second posting has no loan pairing and passes false as its fourth argument.
                // It moves 50 from the office to the other office.
                accmt.AccountTrans.Trans_ReqLoanBankNotes(new Pairing_Master_Account { Account_Currency_From = otherUsd, Mutation_Account_From = 50, Account_Currency_To = officeUsd, Mutation_Account_To = -50 },
                    null, "LO" + Kyc.NewId(), true, false, office.CounterPart.CP_Code, false, 1);
                // The office account accumulates the two postings, -100 + -50 = -150, in both
                // figures.
                Assert.Equal(new[] { "-150/-150", "50/50" }, new[] { balances(officeUsd), balances(otherUsd) });
            }
        }

        [Fact]
        public void A_petty_cash_posting_is_saved_and_one_that_cannot_be_saved_is_reported()
        {
            using (var accmt = new Accmt())
            {
                var office = accmt.NewCif(Status_CP_Type.Office, "Kantor");
                var cash = accmt.MasterAccount.GetMasterAccountForBankNote(office, "IDR", "000", 2);
                string trx = "PC" + Kyc.NewId(), code = office.CounterPart.CP_Code;

                // Posts 25,000 IDR to the office's IDR bank note account. The last two arguments
                // are both the office's CP_Code.
                accmt.AccountTrans.Trans_PettyCash(cash, 25000, "IDR", "Kantor", trx, 1, "001", "Bank Notes", null, code, code);
                // Single() also checks that exactly one row carries this trx code.
                Assert.Equal(25000, accmt.Context.Account_Transactions.Single(t => t.RefTrans_Code == trx).Mutation_Account);
                // The reference office takes a code of at most 8 characters, not an office name.
                Assert.ThrowsAny<System.Exception>(() => accmt.AccountTrans.Trans_PettyCash(cash, 5000, "IDR", "Kantor", trx, 1, "001", "Bank Notes", null, code, "Kantor Pusat Jakarta"));
            }
        }

        [Fact]
        public void The_in_transit_report_names_a_carrier_user_who_receives_a_branchs_notes()
        {
            using (var accmt = new Accmt())
            {
                // The current tick count serves as a reference office id that no other test of the
                // run uses.
                long refOfficeId = DateTime.Now.Ticks;
                // The branch code is "B" followed by the last five digits of the id, e.g. id
                // 1234567 gives "B34567".
                var branch = new RefOffice { RefOfficeId = refOfficeId, OfficeCode = "B" + refOfficeId % 100000 };
                // The office CIF is tied to the same reference office id, which links it to the
                // branch.
                var office = accmt.NewCif(Status_CP_Type.Office, "Kantor", refOfficeId);
                var carrier = accmt.NewCif(Status_CP_Type.UserCarrier, "Kurir", 1);   // the seed's user1
                var officeUsd = accmt.MasterAccount.GetMasterAccountForBankNote(office, "USD", "000", 2);
                // The in-transit row is written directly: -100 at status 2 from the office's USD
                // account to the carrier's, with the CIF numbers set the same way round.
                accmt.Context.Account_Transactions.Add(new Account_Transaction { RefTrans_Code = "OT" + Kyc.NewId(), AccTrans_No = 1, MS_Account = officeUsd, Mutation_Account = -100, Status = 2,
                    Trans_TypeCode = "004", MS_AccountTo_Id = accmt.MasterAccount.GetMasterAccountForBankNote(carrier, "USD", "000", 2).Id, CIFNumberFrom = office.CIF_Number, CIFNumberTo = carrier.CIF_Number });
                accmt.Context.SaveChanges();

                // The second RefOffice uses id + 1 and the code "HO", so it is not the branch.
                var row = accmt.AccountTrans.GetDetailOTWStockOfficeBN_v2("USD", "IDR", branch, new RefOffice { RefOfficeId = refOfficeId + 1, OfficeCode = "HO" }).Single();
                // The row names the carrier's seeded user and carries the -100 still in transit.
                Assert.Equal("Sample Employee -100", row.Nama + " " + row.Balance.ToString("0"));
            }
        }

        [Fact]
        public void A_remittance_sale_books_both_legs_of_each_order()
        {
            using (var accmt = new Accmt())
            {
                var office = accmt.NewCif(Status_CP_Type.Office, "Kantor");
                var customer = accmt.NewCif(Status_CP_Type.Customer, "Eko");
                var officeHP = accmt.MasterAccount.GetMasterAccountForHutangPiutang(office, "USD", "000", 2);
                var customerHP = accmt.MasterAccount.GetMasterAccountForHutangPiutang(customer, "USD", "000", 1);
                string trx = "RM" + Kyc.NewId();
                // The same order object is passed in both lists.
                var order = new Pairing_Master_Account { ref_transno = trx, Account_Currency_From = customerHP, Mutation_Account_From = 500, Account_Currency_To = officeHP, Mutation_Account_To = -500 };

                accmt.AccountTrans.Remitance_NewOrder_Sell(new List<Pairing_Master_Account> { order }, new List<Pairing_Master_Account> { order }, "Eko", trx, office.CounterPart.CP_Code);

                // Exactly two rows are expected: the customer's +500 followed by the office's
                // -500. Passing the order in both lists yields one pair of legs, not two.
                Assert.Equal(new[] { customerHP.Id + ":500", officeHP.Id + ":-500" }, accmt.Context.Account_Transactions.Where(t => t.RefTrans_Code == trx).OrderBy(t => t.Id).ToList()
                    .Select(t => t.MS_Account_Id + ":" + t.Mutation_Account.ToString("0")));
            }
        }

        [Fact]
        public void The_EOD_recap_of_a_day_gives_the_currencies_recapped_that_day()
        {
            using (var accmt = new Accmt())
            {
                // CreateEODRekapValas reads the last recap with a query the stand-in can't run
                // (README), so the recaps are stored through the repository.
                string office = "E" + Kyc.NewId().Substring(0, 6);
                var repository = new EODRekapValasRepository(accmt.Context);
                // Each recap sets REKAP and LAST_REKAP to the same value and both date strings to
                // the same day.
                Action<string, DateTime, decimal> recap = (curr, day, value) => repository.Create(new EOD_RekapValas
                {
                    CIF_Number = "0000001", Curr_Code = curr, Office_Code = office, REKAP = value, LAST_REKAP = value,
                    FormatDate_Rekap = day.ToString("yyyyMMdd"), FormatDate_LastRekap = day.ToString("yyyyMMdd"), DtmCrt = day, DtmUpd = day
                });
                // USD is recapped two days ago and today, SGD yesterday, and IDR today.
                recap("USD", DateTime.Today.AddDays(-2), 10);
                recap("USD", DateTime.Today, 30);
                recap("SGD", DateTime.Today.AddDays(-1), 7);
                recap("IDR", DateTime.Today, 5000);
                repository.Save();

                // Today's result holds only USD 30. It leaves out the older USD 10, and also IDR
                // even though IDR was recapped today.
                Assert.Equal(new Dictionary<string, decimal> { { "USD", 30 } }, accmt.EODRekapValas.GetEODRekapValasByDate(DateTime.Today, office));
                // Yesterday's result holds SGD 7 alone.
                Assert.Equal(new Dictionary<string, decimal> { { "SGD", 7 } }, accmt.EODRekapValas.GetEODRekapValasByDate(DateTime.Today.AddDays(-1), office));
            }
        }

        [Fact]
        public void Office_opening_stock_goes_to_the_office_CIF_and_opening_assets_are_totalled()
        {
            using (var accmt = new Accmt())
            using (var am = new AMContext())
            {
                var branch = accmt.NewCif(Status_CP_Type.Office, "Cabang");
                string refCode = "INIT" + Kyc.NewId();
                accmt.OfficeBNStockInit.CreateNewStock_Init(branch, "CIDENG", 250, DateTime.Today);
                // Stock passed with a reference code can be read back by that code.
                accmt.OfficeBNStockInit.CreateNewStock_Init_WithTransrefCode(branch, "CIDENG", 100, DateTime.Today, refCode);
                // Both opening stocks land on the branch CIF: 250 + 100 = 350.
                Assert.Equal(350, accmt.OfficeBNStockInit.GetBalanceStock_Init(branch.CIF_Number));
                Assert.Equal(100, accmt.OfficeBNStockInit.GetBankNoteStock_InitByRefCode(refCode).Balance);

                // Once the office has its own CIF, opening stock of the office goes there.
                var cideng = accmt.NewCif(Status_CP_Type.Office, "CIDENG HO", am.RefOffices.Single(o => o.OfficeCode == "CIDENG").RefOfficeId);
                // The same call as the first one now books the 40 to the CIDENG CIF, and the
                // branch stays at 350.
                accmt.OfficeBNStockInit.CreateNewStock_Init(branch, "CIDENG", 40, DateTime.Today);
                Assert.Equal(350, accmt.OfficeBNStockInit.GetBalanceStock_Init(branch.CIF_Number));
                Assert.Equal(40, accmt.OfficeBNStockInit.GetBalanceStock_Init(cideng.CIF_Number));

                // The total is taken first because assets stored by other tests also count toward
                // it.
                decimal total = accmt.OfficeAssetInit.GetTotalAsset();
                var asset = new OfficeAsset_Init { CurrCode = "USD", Qty = 10, Rate_US = 1, Total_US = 10, IsActive = true };
                accmt.OfficeAssetInit.CreateNewAsset_Init(asset);
                // The SGD asset is created inactive.
                accmt.OfficeAssetInit.CreateNewAsset_Init(new OfficeAsset_Init { CurrCode = "SGD", Qty = 5, Rate_US = 0.7m, Total_US = 3.5m, IsActive = false });
                asset.Total_US = 25;
                accmt.OfficeAssetInit.UpdateAsset(asset);
                // Only the active USD asset counts, at its updated 25. The inactive SGD asset's
                // 3.5 is left out of the total.
                Assert.Equal(total + 25, accmt.OfficeAssetInit.GetTotalAsset());
                // The inactive asset is also missing from the asset list.
                Assert.DoesNotContain(accmt.OfficeAssetInit.GetAssetAllList(), a => a.CurrCode == "SGD");

                accmt.OfficeAssetInit.DeleteAsset(asset);
                // Deleting the USD asset brings the total back to what it was before.
                Assert.Equal(total, accmt.OfficeAssetInit.GetTotalAsset());
            }
        }
    }
}
