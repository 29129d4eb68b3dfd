/*
 * Builds a one-day currency stock recap for every office CIF and every requested currency, and
 * returns one StockOffice_ByStatement for each pair. Data shared by all CIFs is loaded once before
 * the loop: office stock transactions for the date, the office list and the in-transit
 * transactions for all CIF ids. Data for each CIF is loaded inside the loop, and the counterpart
 * type code "001" decides which agent and unexecuted-balance lists are fetched. For each currency
 * the figures are built by taking the first matching row's amount, or 0 when no row matches, and
 * adding these together. Non-base currencies get the in-transit, HUTANG and REKAP breakdown, and
 * an end-of-day run adds agent-side balances into REKAP for "001" counterparts.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.DAL.Interface;
using Dalrilin.DomainModel.Organization;
using Dalrilin.Valas.DAL.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// LockingExtTrans maps transaction codes to "SELL" or "BUY" and drives the locking
        /// lookups. isEOD is read only at the final REKAP adjustment. A null DaftarCifOffice leaves
        /// CifRegIds empty, so the loop never runs and an empty list is returned.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_ALLQP_OneDay(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans, DateTime DataDate)
        {
            // Receives one entry per CIF and currency, in CIF order and then in the order of
            // Currencies.
            List<StockOffice_ByStatement> lscur_stock = new List<StockOffice_ByStatement>();
            List<string> lockingsells = new List<string>(), lockingbuys = new List<string>();
            IList<MyOfficeTransStockAll> MyOfficeTransStockALL_AgentsBuySell = null, MyOfficeTransStockALL_AgentsBuySellRanger = null, MyOfficeTransStockALL_AgentsBuySellPribadi = null;
            IList<MyOfficeTransStock> Locking_StockTrans = new List<MyOfficeTransStock>();
            // Loaded once for the whole date and filtered per currency by CP_Code below, so it is
            // not tied to a single CIF.
            IList<MyOfficeTransStock> MyOfficeTransStockALL = m_ACCTransRepository.GetOfficeTransStock_NoWillIn_QP_OneDay(DataDate);

            // The full office list, searched in each iteration to match the current CIF's Ref_Id
            // to an office and its OfficeCode.
            IList<RefOffice> cabang_cp = m_RefOfficeRepository.GetRefOfficeAllList();
            List<long> CifRegIds = new List<long>();
            if (DaftarCifOffice != null)
                CifRegIds = DaftarCifOffice.Select(x => x.Id).ToList();
            // Only the keys tagged "BUY" are passed on to the in-transit query, together with the
            // "001" argument, DaftarKodeBN and the date.
            List<KeyValuePair<string, string>> keyvals = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
            // One query for all CIF ids. Each currency filters this list by CifRegId,
            // TransType_Code and Status to get the in-transit and head-office figures.
            IList<MyOfficeTransStockRekap> MyOfficeTransStockALL_OTW = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP_OneDay(CifRegIds, "001", DaftarKodeBN, keyvals.Select(x => x.Key).ToList(), DataDate);
            foreach (long CifRegId in CifRegIds)
            {
                // Finds the register entry again by Id. Its CounterPart data supplies the office
                // code and the type code "001" that chooses the branches below.
                var currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
                
                RefOffice cif = cabang_cp.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();
                // Stays null when LockingExtTrans is empty. In that case no BN dictionary is built
                // and LOCKING_OTW stays 0.
                List<Account_Transaction> lsLockingExt = null;
                if (LockingExtTrans.Count > 0)
                {
                    List<KeyValuePair<string, string>> LockingSell = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    if (LockingSell.Count > 0)
                    {
                        lockingsells = LockingSell.Select(x => x.Key).ToList();
                        IList<Account_Transaction> LockingsSellsStockQP = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking_OneDay(CifRegIds, "001", DaftarKodeBN, lockingsells, DataDate);
                        // Keeps only the locking rows whose RefTrans_Code is one of the SELL keys.
                        // The same keys also load Locking_StockTrans, which is read for
                        // LOCKING_CASH.
                        lsLockingExt = LockingsSellsStockQP != null ? LockingsSellsStockQP.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                        Locking_StockTrans = m_ACCTransRepository.GetOfficeTransStock_Locking_QP_OneDay(lockingsells, DataDate);
                    }
                    List<KeyValuePair<string, string>> LockingBuy = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (LockingBuy.Count > 0)
                    {
                        lockingbuys = LockingBuy.Select(x => x.Key).ToList();
                        IList<Account_Transaction> LockingBuysStockQP = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking_OneDay(CifRegIds, "001", DaftarKodeBN, lockingbuys, DataDate);
                        // With no SELL rows, the BUY query result minus any row whose
                        // RefTrans_Code is a BUY key becomes the locking list. Otherwise the BUY
                        // codes are removed from the SELL-filtered list.
                        if (lsLockingExt == null)
                            lsLockingExt = LockingBuysStockQP != null ? LockingBuysStockQP.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        else
                            lsLockingExt = lsLockingExt != null ? lsLockingExt.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                    }
                }
                // RekapOfficeBN_Statements turns the locking rows into a string-to-amount
                // dictionary for this CIF, which GetRekapBN reads per code when building
                // LOCKING_OTW.
                Dictionary<string, decimal> MyOfficeTransStockALL_OTWBN = lsLockingExt != null ? RekapOfficeBN_Statements(lsLockingExt, base_currency, Currencies, currentcif.Id) : null;
                List<string> AccountTypeCode = new List<string>() { "001", "003", "005" };
                List<string> tts = new List<string> { "006", "005", "018", "017" };
                // Account transactions of this CIF for account types 001/003/005 and transaction
                // types 006/005/018/017. Only the 005 and 006 rows are read, for HUTANG_AGEN_HO.
                IList<MyOfficeTransStockAll> MyOfficeTransStockALL_ByCifRegId = m_ACCTransRepository.GetTransAllAccTypeCode_ByCifRegId_QP_OneDay(AccountTypeCode, currentcif.Id, tts, DataDate);

                IList<Remitance_Balance_Unex_QTY> MyUnExecutedBalances = null;
                IList<Remitance_Balance_Unex_QTY> MyUnExecutedBalancesInternal = null;
                // Counterpart type "001" loads the stock-trans, Ranger and Pribadi lists and both
                // unexecuted-balance lists. Every other type loads only the stock-trans list and
                // the non-internal unexecuted balances.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {
                    // Uses cif.OfficeCode, the office matched from the RefOffice list. The Ranger
                    // and Pribadi lists below take only the date.
                    MyOfficeTransStockALL_AgentsBuySell = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_StockTrans_QP_OneDay(cif.OfficeCode, DataDate);
                    MyOfficeTransStockALL_AgentsBuySellRanger = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_Ranger_QP_OneDay(DataDate);
                    MyOfficeTransStockALL_AgentsBuySellPribadi = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_Agent_QP_OneDay(DataDate);
                    MyUnExecutedBalances = m_TrxRemitanceDRepository.GetUnexecutedBalance_OneDay(cif.OfficeCode, DataDate);
                    MyUnExecutedBalancesInternal = m_TrxRemitanceDRepository.GetUnexecutedBalance_internal_OneDay(cif.OfficeCode,DataDate);
                }

                // The Ranger, Pribadi and internal lists are not loaded here. Later reads of them
                // are guarded by the same type "001" check.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                {
                    MyOfficeTransStockALL_AgentsBuySell = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_StockTrans_QP_OneDay(cif.OfficeCode, DataDate);
                    MyUnExecutedBalances = m_TrxRemitanceDRepository.GetUnexecutedBalance_OneDay(cif.OfficeCode, DataDate);
                }


                decimal CASH, LOCKING_CASH;
                StockOffice_ByStatement cur_stock = null;
                foreach (string currcode in Currencies)
                {
                    // A new object for each currency, filled with identity fields taken from the
                    // current CIF.
                    cur_stock = new StockOffice_ByStatement();
                    cur_stock.Curr_Code = currcode;
                    cur_stock.CIFRegId = currentcif.Id;
                    cur_stock.CIFNumber = currentcif.CIF_Number;
                    cur_stock.Office_Code = currentcif.CounterPart.CP_Code;
                    CASH = 0;
                    LOCKING_CASH = 0;

                    string officecpcode = currentcif.CounterPart.CP_Code;
                    if (MyOfficeTransStockALL != null)
                    {
                        // Adds the first matching amounts for statuses 1, 3 and 4 of this currency
                        // and office. Example: status 1 gives 100, status 3 gives -20 and no
                        // status 4 row exists, so CASH = 100 - 20 + 0 = 80.
                        CASH = MyOfficeTransStockALL.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                               + MyOfficeTransStockALL.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                               + MyOfficeTransStockALL.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        // LOCKING_CASH is computed the same way from Locking_StockTrans, but only
                        // once SELL locking keys have been collected.
                        if (lockingsells.Count > 0)
                        {
                            LOCKING_CASH += Locking_StockTrans.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                            + Locking_StockTrans.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                            + Locking_StockTrans.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                    }
                    cur_stock.CASH = CASH;
                    cur_stock.LOCKING_CASH = LOCKING_CASH;

                    // The base currency skips this block, so its OTW, HUTANG and EKS fields and
                    // REKAP are not assigned here.
                    if (currcode != base_currency)
                    {
                        decimal OTW_STOCK = 0, LOCKING_OTW = 0;
                        // In-transit stock is the status 2 amount for each of seven transaction
                        // types (013, 001, 002, 017, 004, 005, 006) of this CIF and currency,
                        // added together.
                        OTW_STOCK = MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        cur_stock.OTW_STOCK = OTW_STOCK;

                        if (MyOfficeTransStockALL_OTWBN != null)
                        {
                            foreach (string kode in DaftarKodeBNOTW)
                            {
                                // Adds the status 2 figure that GetRekapBN reads from the BN
                                // dictionary for each code in DaftarKodeBNOTW.
                                LOCKING_OTW += GetRekapBN(MyOfficeTransStockALL_OTWBN, kode, currentcif.Id, currcode, 2);
                            }
                        }
                        cur_stock.LOCKING_OTW = LOCKING_OTW;


                        cur_stock.OTW_STOCKHO = MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            cur_stock.OTW_STOCKHO = MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                        else
                        {
                            cur_stock.OTW_STOCKHO = MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }

                        // Adds up the amounts for type 016 in statuses 1, 2, 3 and 4 and for types
                        // 005 and 006 in statuses 1 and 4. The result feeds HUTANG_HO.
                        decimal InOTW_STOCKHO = MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + MyOfficeTransStockALL_OTW.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // This CIF's own 005 and 006 account transactions in this currency.
                        decimal HUTANG_AGEN_HO = MyOfficeTransStockALL_ByCifRegId.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                               + MyOfficeTransStockALL_ByCifRegId.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        // Equals HUTANG_AGEN_HO - InOTW_STOCKHO. Example: InOTW_STOCKHO = 300 and
                        // HUTANG_AGEN_HO = 500 give (300 - 500) * -1 = 200.
                        cur_stock.HUTANG_HO = (InOTW_STOCKHO + HUTANG_AGEN_HO * (-1)) * (-1);



                        decimal HUTANG_PIUTANG_EKS = 0;
                        // Both counterpart types read the stock-trans list for this CIF's office,
                        // which was loaded for both types above.
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                            HUTANG_PIUTANG_EKS = MyOfficeTransStockALL_AgentsBuySell.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                            HUTANG_PIUTANG_EKS = MyOfficeTransStockALL_AgentsBuySell.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        cur_stock.HUTANG_PIUTANG_EKS = HUTANG_PIUTANG_EKS;

                        // REKAP adds CASH, HUTANG_HO, HUTANG_PIUTANG_EKS, OTW_STOCKHO and
                        // OTW_STOCK. The LOCKING_CASH and LOCKING_OTW figures are stored but not
                        // added.
                        cur_stock.REKAP = cur_stock.CASH + cur_stock.HUTANG_HO + cur_stock.HUTANG_PIUTANG_EKS + cur_stock.OTW_STOCKHO + cur_stock.OTW_STOCK;
                    }

                    decimal UnExecuted_Agents = 0;
                    decimal UnExecuted_Agents_Buy = 0, UnExecuted_Agents_Sell = 0;
                    // The open quantity is QTY - Exec_QTY of the first matching row. BUY counts as
                    // positive and SELL as negative. Example: BUY 1000 with 400 executed gives
                    // 600, SELL 500 with 100 executed gives -400, so the net is 200.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && MyUnExecutedBalances != null)
                    {
                        UnExecuted_Agents_Buy = MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault()
                                      - MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        decimal UnExecuted_Agents_Sell_temp = MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault()
                                      - MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        UnExecuted_Agents_Sell = UnExecuted_Agents_Sell_temp * (-1);


                        UnExecuted_Agents = UnExecuted_Agents_Buy + UnExecuted_Agents_Sell;
                    }
                    // Same calculation for the other counterpart types, using the unexecuted
                    // balances loaded for them.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001" && MyUnExecutedBalances != null)
                    {
                        UnExecuted_Agents_Buy = MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault()
                                      - MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        decimal UnExecuted_Agents_Sell_temp = MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault()
                                      - MyUnExecutedBalances.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        UnExecuted_Agents_Sell = UnExecuted_Agents_Sell_temp * (-1);

                        UnExecuted_Agents = UnExecuted_Agents_Buy + UnExecuted_Agents_Sell;
                    }

                    decimal UnExecuted_Internal_Buy = 0, UnExecuted_Internal_Sell = 0;
                    decimal UnExecuted_Internal_Sell_temp = 0;
                    decimal UnExecuted_Internal = 0;
                    // Internal unexecuted balances exist only for "001" counterparts, so for other
                    // types UnExecuted_Internal stays 0.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && MyUnExecutedBalancesInternal != null)
                    {
                        UnExecuted_Internal_Buy = MyUnExecutedBalancesInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault()
                                      - MyUnExecutedBalancesInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        UnExecuted_Internal_Sell_temp = MyUnExecutedBalancesInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault()
                                      - MyUnExecutedBalancesInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        UnExecuted_Internal_Sell = UnExecuted_Internal_Sell_temp * (-1);


                        UnExecuted_Internal = UnExecuted_Internal_Buy + UnExecuted_Internal_Sell;
                    }


                    decimal RANGER_BALANCE = 0;
                    // Ranger and Pribadi balances are read only for "001", the only type that
                    // loads those lists. For other types both stay 0.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        RANGER_BALANCE = MyOfficeTransStockALL_AgentsBuySellRanger.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    cur_stock.RANGER_BALANCE = RANGER_BALANCE;

                    decimal PRIBADI_BALANCE = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        PRIBADI_BALANCE = MyOfficeTransStockALL_AgentsBuySellPribadi.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();


                    // The Pribadi balance is negated and the agent and internal open quantities
                    // are added. Example: Pribadi 50, agents 200 and internal -30 give -50 + 170 =
                    // 120.
                    cur_stock.AGENT_BALANCE = ((PRIBADI_BALANCE * -1) + (UnExecuted_Agents + UnExecuted_Internal));

                    decimal TT_TAKEN_BALANCE = 0, TT_BALANCE = 0;
                    TT_BALANCE = TT_TAKEN_BALANCE * -1;
                    cur_stock.TT_BALANCE = TT_BALANCE;
                    // Only an end-of-day run for a "001" counterpart adds TT, AGENT and RANGER
                    // balances into REKAP. For the base currency this adds onto whatever REKAP the
                    // new object already holds, since REKAP was not set above.
                    if (isEOD && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        cur_stock.REKAP = cur_stock.REKAP + cur_stock.TT_BALANCE + cur_stock.AGENT_BALANCE + cur_stock.RANGER_BALANCE;
                    }

                    // Each currency adds exactly one entry, so the result holds CIF count times
                    // Currencies count entries.
                    lscur_stock.Add(cur_stock);
                }
            }
            return lscur_stock;
        }
    }
}
