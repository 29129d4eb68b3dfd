/*
 * Builds a per-currency foreign-currency balance recap for every CIF register of a single office
 * and returns one StockOffice_ByStatement row per CIF and currency. Office stock and reference
 * offices are loaded once. Then, for each CIF, on-the-way transactions are split using the
 * external locking map and aggregated through RekapOfficeBN_Statements. For each currency, cash
 * comes from office stock, on-the-way and payable figures come from GetRekapBN, and ranger, agent
 * and TT balances are computed for counterpart type "001" only. The method relies on the class's
 * repositories and on its code lists DaftarKodeBN, DaftarKodeBNOTW and DaftarKodeHPEKS.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.ACCMT.DomainModel.Helper.Financial;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// isEOD decides whether the ranger, agent and TT balances are added into REKAP.
        /// LockingExtTrans maps a transaction reference code to "SELL" or "BUY" and is compared
        /// against Account_Transaction.RefTrans_Code. Rows come out grouped by CIF in list order
        /// and then by currency in the order of Currencies.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_SingleOffice_QP(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans)
        {
            var reskap = new List<StockOffice_ByStatement>();
            // These counterpart types are resolved once, before the CIF loop. Their
            // CounterPartType_Code values are matched later against the CP_Code of rows in the
            // all-account stock list.
            var cpRanger = m_CounterPartTypeRepository.GetCounterPartTypeByCode("006");
            var cpAgent = m_CounterPartTypeRepository.GetCounterPartTypeByCode("004");
            var cpEks = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");
            // The office stock query is keyed by the counterpart code of the first CIF only. If
            // DaftarCifOffice is empty or null, this line throws, so callers must pass at least
            // one CIF.
            var cp_cp_type_code = DaftarCifOffice.FirstOrDefault().CounterPart.CP_Code;

            var offstocks = m_ACCTransRepository.GetOfficeTransStock_SingleOffice_QP(cp_cp_type_code);

            // These start empty rather than null so the later Count checks and the
            // lockingsells.Count test inside the currency loop work when nothing is locked.
            var lockingsells = new List<string>();
            var lockingbuys = new List<string>();
            IList<MyOfficeTransStock> lockingstocks = new List<MyOfficeTransStock>();

            List<long> cif_ids = new List<long>();
            if (DaftarCifOffice != null)
            {
                cif_ids = DaftarCifOffice.Select(x => x.Id).ToList();
            }
            // All reference offices are read once and matched in memory for each CIF by
            // RefOfficeId.
            var refoffices = m_RefOfficeRepository.GetRefOfficeAllList();
            foreach(var CifRegId in cif_ids)
            {
                var currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();

            
            var currentoffice = refoffices.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();

            // The query takes the whole cif_ids list with account type "001" and the DaftarKodeBN
            // codes, so every iteration gets the on-the-way transactions of all CIFs in the
            // office. Per-CIF separation happens later, when currentcif.Id is passed to the
            // aggregation calls.
            var onTheWayTransaction = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2(cif_ids, "001", DaftarKodeBN);
            IList<Account_Transaction> lockingdetailstocks = null;

            // Locked sells stay in onTheWayTransaction and are also copied into
            // lockingdetailstocks. Locked buys are removed from both. For example, with OTW codes
            // A, B, C and the map {A: SELL, B: BUY}, lockingdetailstocks becomes {A} and OTW
            // becomes {A, C}. With only {B: BUY}, both become {A, C}.
            if (LockingExtTrans.Count > 0)
            {
                var lockingsells7 = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                if (lockingsells7.Count > 0)
                {
                    lockingsells = lockingsells7.Select(x => x.Key).ToList();
                    lockingdetailstocks = (onTheWayTransaction != null) ? onTheWayTransaction.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                    // Stock rows for the locked sell codes feed LOCKING_CASH below, but only while
                    // lockingsells is non-empty.
                    lockingstocks = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);
                }

                var lockingbuys8 = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                if (lockingbuys8.Count > 0)
                {
                    lockingbuys = lockingbuys8.Select(x => x.Key).ToList();
                    // If no sells were locked, the locking subset starts from the full on-the-way
                    // list instead of the sell subset.
                    if (lockingdetailstocks == null)
                    {
                        lockingdetailstocks = (onTheWayTransaction != null) ? onTheWayTransaction.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                    }
                    else
                    {
                        lockingdetailstocks = (lockingdetailstocks != null) ? lockingdetailstocks.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                    }
                    onTheWayTransaction = (onTheWayTransaction != null) ? onTheWayTransaction.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                }
            }

            // Locking aggregates stay null when there is no locking detail. The LOCKING_OTW loop
            // checks for this and leaves that figure at 0.
            var OTWbybns = RekapOfficeBN_Statements(onTheWayTransaction, base_currency, Currencies, currentcif.Id);
            var lockingbybns = (lockingdetailstocks != null) ? RekapOfficeBN_Statements(lockingdetailstocks, base_currency, Currencies, currentcif.Id) : null;

                var Stocks = new List<string>()
                {
                    "001", "003", "005"
                };

                var CP_Types = new List<string>()
                {
                    "006", "005", "018", "017"
                };

                // Unlike the on-the-way data, this stock query is specific to the current CIF. It
                // supplies the trans type "005"/"006" rows for HUTANG_HO and the DaftarKodeHPEKS
                // rows below.
                var myStocks = m_ACCTransRepository.GetTransAllAccTypeCode_ByCifRegId_QP(Stocks, currentcif.Id, CP_Types);
                // cif and OTWbybnsRemitance are filled only for counterpart type "001". Every
                // later read of cif is behind the same type check, so the null value is never
                // dereferenced.
                IList<MyOfficeTransStockAll> cif = null;
                List<Remitance_Balance_Unex_QTY> OTWbybnsRemitance = null;

                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {
                    var Stock_byCifTypes = new List<string>()
                {
                    "001", "003", "005"
                };

                    var CP_Types2 = new List<string>()
                {
                    cpRanger.CounterPartType_Code, cpAgent.CounterPartType_Code
                };

                    // This list spans all CIFs of the ranger and agent counterpart types, not only
                    // the current one. The per-currency filters below then pick rows by CP_Code
                    // and AccType_Code.
                    cif = m_ACCTransRepository.GetTransAllAccTypeCode_QP(Stock_byCifTypes, CP_Types2);

                    var remexecqty = m_TrxRemitanceExecRepository.GetRemitance_Unex_QTY();

                    var remdetail_group_byofficecode = m_TrxRemitanceDRepository.GetRemitanceDetailGroupByCurr(currentoffice.OfficeCode);
                    // A left join keeps every remittance detail for the office, even when no
                    // execution row exists. Exec_QTY is then 0, so the whole QTY counts as
                    // unexecuted.
                    OTWbybnsRemitance = (from detail in remdetail_group_byofficecode
                                             join exec in remexecqty on detail.Id equals exec.RemitanceDId into grp
                                             from exec in grp.DefaultIfEmpty()
                                             select new Remitance_Balance_Unex_QTY
                                            {
                                                Trx_typeCode = detail.TrxRemitance.Trx_TypeCode,
                                                Curr_Code = detail.Currency_Code,
                                                QTY = detail.QTY,
                                                Exec_QTY = exec == null ? 0 : exec.Exec_QTY
                                            }).ToList();
                }

                // These are reset at the start of each currency, so amounts never carry over from
                // one currency to the next.
                decimal mycashanmount = 0;
                decimal lockingmycashanmount = 0;
                StockOffice_ByStatement EquityBalance;

                foreach (var currcode in Currencies)
                {
                    EquityBalance = new StockOffice_ByStatement();
                    EquityBalance.Curr_Code = currcode;
                    EquityBalance.CIFRegId = currentcif.Id;
                    EquityBalance.CIFNumber = currentcif.CIF_Number;
                    EquityBalance.Office_Code = currentcif.CounterPart.CP_Code;
                    mycashanmount = 0;
                    lockingmycashanmount = 0;
                    var officecpcode = currentcif.CounterPart.CP_Code;

                    if (offstocks != null)
                    {
                        // Each status contributes only the Mutation_Account of its first matching
                        // row, or 0 if none matches, so one row per currency, status and office
                        // code is expected. For example, NonUsed 100 with OnProgress 20 and no
                        // Used row gives CASH 120.
                        mycashanmount = offstocks.Where(x => x.Currency_Code == currcode && x.Status == (int)CashHelper.IsStockStatus.NonUsed && x.CP_Code == officecpcode)
                            .Select(x => x.Mutation_Account)
                            .DefaultIfEmpty(0)
                            .FirstOrDefault() +
                            offstocks.Where(x => x.Currency_Code == currcode && x.Status == (int)CashHelper.IsStockStatus.OnProgress && x.CP_Code == officecpcode)
                            .Select(x => x.Mutation_Account)
                            .DefaultIfEmpty(0)
                            .FirstOrDefault() +
                            offstocks.Where(x => x.Currency_Code == currcode && x.Status == (int)CashHelper.IsStockStatus.Used && x.CP_Code == officecpcode)
                            .Select(x => x.Mutation_Account)
                            .DefaultIfEmpty(0)
                            .FirstOrDefault();

                    // KALO ADA YANG DI LOCKING TAMBAHIN LAGI CASHNYA
                        if (lockingsells.Count > 0)
                        {
                            // The same three-status sum is taken from the locked-sell stock rows
                            // and is kept separately as LOCKING_CASH, not added into CASH.
                            lockingmycashanmount += lockingstocks.Where(x => x.Currency_Code == currcode && x.Status == (int)CashHelper.IsStockStatus.NonUsed && x.CP_Code == officecpcode)
                            .Select(x => x.Mutation_Account)
                            .DefaultIfEmpty(0)
                            .FirstOrDefault();

                            lockingmycashanmount += lockingstocks.Where(x => x.Currency_Code == currcode && x.Status == (int)CashHelper.IsStockStatus.OnProgress && x.CP_Code == officecpcode)
                            .Select(x => x.Mutation_Account)
                            .DefaultIfEmpty(0)
                            .FirstOrDefault();

                            lockingmycashanmount += lockingstocks.Where(x => x.Currency_Code == currcode && x.Status == (int)CashHelper.IsStockStatus.Used && x.CP_Code == officecpcode)
                            .Select(x => x.Mutation_Account)
                            .DefaultIfEmpty(0)
                            .FirstOrDefault();
                        }

                    }
                    EquityBalance.CASH = mycashanmount;
                    EquityBalance.LOCKING_CASH = lockingmycashanmount;

                    // Only non-base currencies get OTW_STOCK, LOCKING_OTW, OTW_STOCKHO, HUTANG_HO,
                    // HUTANG_PIUTANG_EKS and REKAP set here. For the base currency, these keep
                    // whatever the new object holds.
                    if (currcode != base_currency)
                    {
                      decimal OTWsToLocalStock = 0;
                      decimal OTWsToLocalStockLocking = 0;


                        foreach (var bnotw in DaftarKodeBNOTW)
                        {

                            // Every code in DaftarKodeBNOTW is summed with the last argument 2,
                            // for the current CIF and currency.
                            OTWsToLocalStock += GetRekapBN(OTWbybns, bnotw, currentcif.Id, currcode, 2);
                        }

                        EquityBalance.OTW_STOCK = OTWsToLocalStock;

                        if (lockingbybns != null)
                        {
                            foreach (var bnotw in DaftarKodeBNOTW)
                            {
                                OTWsToLocalStockLocking += GetRekapBN(lockingbybns, bnotw, currentcif.Id, currcode, 2);
                            }
                        }

                        EquityBalance.LOCKING_OTW = OTWsToLocalStockLocking;

                        EquityBalance.OTW_STOCKHO = GetRekapBN(OTWbybns, "018", currentcif.Id, currcode, 2) +
                        GetRekapBN(OTWbybns, "005", currentcif.Id, currcode, 2) +
                        GetRekapBN(OTWbybns, "006", currentcif.Id, currcode, 2) +
                        GetRekapBN(OTWbybns, "005", currentcif.Id, currcode, 3) +
                        GetRekapBN(OTWbybns, "006", currentcif.Id, currcode, 3) +
                        GetRekapBN(OTWbybns, "018", currentcif.Id, currcode, 3);

                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            EquityBalance.OTW_STOCKHO = GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 2);
                        }
                        else
                        {
                            EquityBalance.OTW_STOCKHO = GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 3);  // khusus cp type kantor, OTW UNTUK BN_PRIVATE
                            EquityBalance.OTW_STOCKHO = GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 2);  // khusus cp type kantor, OTW UNTUK BN_PRIVATE
                        }

                        // This sums codes "016", "005" and "006" with last arguments 1 and 4, then
                        // adds "016" with 2 and 3.
                        decimal OTWsHutangHO = GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 1) +
                        GetRekapBN(OTWbybns, "005", currentcif.Id, currcode, 1) +
                        GetRekapBN(OTWbybns, "006", currentcif.Id, currcode, 1) +
                        GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 4) +
                        GetRekapBN(OTWbybns, "005", currentcif.Id, currcode, 4) +
                        GetRekapBN(OTWbybns, "006", currentcif.Id, currcode, 4);
                        OTWsHutangHO += GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 2);
                        OTWsHutangHO += GetRekapBN(OTWbybns, "016", currentcif.Id, currcode, 3);

                        // Trans types "005" and "006" each contribute the first matching
                        // Mutation_Account, or 0 if there is none.
                        decimal StockHutangHO = myStocks.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005")
                                                        .Select(x => x.Mutation_Account)
                                                        .DefaultIfEmpty(0)
                                                        .FirstOrDefault() +
                                                myStocks.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006")
                                                        .Select(x => x.Mutation_Account)
                                                        .DefaultIfEmpty(0)
                                                        .FirstOrDefault();

                        // This reduces to StockHutangHO minus OTWsHutangHO. For example, an
                        // on-the-way figure of 30 with a stock of 100 gives (30 - 100) * -1 = 70.
                        EquityBalance.HUTANG_HO = (OTWsHutangHO + StockHutangHO * -1) * -1;

                        // Each code in DaftarKodeHPEKS contributes its first matching mutation or
                        // 0, and the sum is negated. For example, 50 and -20 sum to 30, giving
                        // -30.
                        EquityBalance.HUTANG_PIUTANG_EKS = (from tipekode in DaftarKodeHPEKS
                                                            select (myStocks.Where(x => x.Currency_Code == currcode && x.TransType_Code == tipekode)
                                                                    .Select(x => x.Mutation_Account)
                                                                    .DefaultIfEmpty(0)
                                                                    .FirstOrDefault())).Sum() * -1;

                        // REKAP adds cash, both payables and both on-the-way figures. LOCKING_CASH
                        // and LOCKING_OTW are not included.
                        EquityBalance.REKAP = EquityBalance.CASH + EquityBalance.HUTANG_HO + EquityBalance.HUTANG_PIUTANG_EKS + EquityBalance.OTW_STOCKHO + EquityBalance.OTW_STOCK;

                    }


                    var TransitUnex = (decimal)0;
                    var TransitUnexBUY = (decimal)0;
                    var TransitUnexSELL = (decimal)0;

                    if ((currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") && (OTWbybnsRemitance != null))
                    {
                        // The unexecuted buy quantity minus the unexecuted sell quantity. For
                        // example, BUY QTY 100 with 40 executed gives 60, and SELL QTY 30 with 10
                        // executed gives -20, so TransitUnex is 40.
                        TransitUnexBUY = OTWbybnsRemitance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Sum(x => x.QTY) - OTWbybnsRemitance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Sum(x => x.Exec_QTY);
                        TransitUnexSELL = (OTWbybnsRemitance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Sum(x => x.QTY) - OTWbybnsRemitance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Sum(x => x.Exec_QTY)) * -1;
                        TransitUnex = TransitUnexBUY + TransitUnexSELL;
                    }


                    var RangerBalance = (decimal)0;
                    // Ranger balance is the first account type "001" mutation of ranger-type rows
                    // in this currency. It is 0 for other counterpart types.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        RangerBalance = (cif.Where(x => x.Currency_Code == currcode && x.CP_Code == cpRanger.CounterPartType_Code && x.AccType_Code == "001")
                                                                      .Select(x => x.Mutation_Account)
                                                                      .DefaultIfEmpty(0)
                                                                      .FirstOrDefault());
                    EquityBalance.RANGER_BALANCE = RangerBalance;

                    var AgentBalance = (decimal)0;
                    // Agent balance is the negated first account type "003" mutation of agent-type
                    // rows, plus the unexecuted remittance quantity computed above.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        AgentBalance = ((cif.Where(x => x.Currency_Code == currcode && x.CP_Code == cpAgent.CounterPartType_Code && x.AccType_Code == "003")
                                                                      .Select(x => x.Mutation_Account)
                                                                      .DefaultIfEmpty(0)
                                                                      .FirstOrDefault()) * -1) + TransitUnex;
                    EquityBalance.AGENT_BALANCE = AgentBalance;

                    var eksTT = (decimal)0;
                    // TT balance uses the agent-type rows as well, but with account type "005",
                    // negated.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        eksTT = ((cif.Where(x => x.Currency_Code == currcode && x.CP_Code == cpAgent.CounterPartType_Code && x.AccType_Code == "005")
                                                                      .Select(x => x.Mutation_Account)
                                                                      .DefaultIfEmpty(0)
                                                                      .FirstOrDefault()) * -1);
                    EquityBalance.TT_BALANCE = eksTT;

                    // Only at end of day, and only for counterpart type "001", are the three
                    // balances folded into REKAP. Otherwise they are reported in their own fields
                    // only.
                    if (isEOD && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        EquityBalance.REKAP = EquityBalance.REKAP + EquityBalance.TT_BALANCE + EquityBalance.AGENT_BALANCE + EquityBalance.RANGER_BALANCE;
                    }

                    // A row is added for every currency, including the base currency, whether or
                    // not any amounts were found.
                    reskap.Add(EquityBalance);
                }
            }
            // The result is empty only when the CIF list yields no ids or Currencies is empty.
            return reskap;
        }
    }
}
