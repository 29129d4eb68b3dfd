/*
 * Builds a stock recap with one row for each office CIF and each currency, taken from the QP stock
 * and transaction queries. Data used by every CIF is loaded once before the loop: counterpart
 * types, office stock rows, non-locking recap rows and reference offices. For each CIF the method
 * then builds the locking transaction set, loads that CIF's stock rows and, when its counterpart
 * type code is "001", the mutation rows and unexecuted remittance balances. A nested loop over
 * Currencies then fills one StockOffice_ByStatement per currency. The lists lockingsells and
 * returnDataStockAll are declared outside the loops, so their values carry from one CIF to the
 * next.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface;
using Dalrilin.DomainModel.Organization;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Returns rows in CIF order, with the currencies in the order of Currencies inside each
        /// CIF. A null or empty DaftarCifOffice gives an empty list. LockingExtTrans must not be
        /// null, because Where is called on it before any check, and its values are matched against
        /// "BUY" and "SELL". isEOD is read only when adding balances into REKAP.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_HeadOffice_QP(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans)
        {
            List<StockOffice_ByStatement> retValue = new List<StockOffice_ByStatement>();

            // These are looked up by code once and used later: cpRanger and cpAgent supply the
            // CP_Code filters for the mutation rows; cpKantorBN is not read again in this method.
            Counter_Part_Type cpRanger = m_CounterPartTypeRepository.GetCounterPartTypeByCode("006");
            Counter_Part_Type cpAgent = m_CounterPartTypeRepository.GetCounterPartTypeByCode("004");
            Counter_Part_Type cpKantorBN = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");

            // These start empty and are replaced only when LockingExtTrans has SELL or BUY
            // entries. The locking cash sum checks lockingsells.Count, so it is skipped when there
            // are no SELL keys.
            List<string> lockingsells = new List<string>();
            List<string> lockingbuys = new List<string>();

            // ambil semua transstock nya qp
            IList<MyOfficeTransStock> returnDataStockAll = new List<MyOfficeTransStock>();
            // Stock rows for all offices, loaded once. Each CIF's rows are later picked out by
            // CP_Code and Status. If this is null, CASH and LOCKING_CASH stay 0 for every row.
            IList<MyOfficeTransStock> returnCurrStockAll = m_ACCTransRepository.GetOfficeTransStock_QP();
            // Starting from an empty list means a null DaftarCifOffice skips the main loop, and
            // the method returns an empty list.
            List<long> cifIDs = new List<long>();
            if (DaftarCifOffice != null)
            {
                cifIDs = DaftarCifOffice.Select(x => x.Id).ToList();
            }

            // The keys of the BUY entries are the reference codes passed below to the non-locking
            // recap query.
            List<KeyValuePair<string, string>> DaftarRefTransDentaLocking_BUY = LockingExtTrans.Where(x => x.Value == "BUY").ToList();

            // One recap query covers all CIFs. Later lookups filter its rows by CifRegId,
            // TransType_Code, Currency_Code and Status, so there is no query per CIF.
            IList<MyOfficeTransStockRekap> returnDataStockRekap = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP(cifIDs, "001", DaftarKodeBN, DaftarRefTransDentaLocking_BUY.Select(x => x.Key).ToList());

            // Reference offices are loaded once. Each CIF's office is matched on Ref_Id, and its
            // OfficeCode is needed only for the unexecuted remittance query.
            IList<RefOffice> returnRefOffices = m_RefOfficeRepository.GetRefOfficeAllList();

            RefOffice office;
            List<Account_Transaction> transdatas;
            Dictionary<string, decimal> rekapOfficeBN;
            List<string> CIFTypeDalamNegeri;
            List<string> CIFTypeLuarNegeri;
            IList<MyOfficeTransStockAll> transStockAlls;
            IList<MyOfficeTransStockAll> transStockMutation;
            IList<MyOfficeTransStock> transStocks;
            IList<MyOfficeTransStock> trxStockLocking;
            IList<MyOfficeTransStockRekap> trxStockOTW;
            IList<Remitance_Balance_Exec_QTY> remitanceBalanceExecQTY;
            IList<Trx_Remitance_D> trxRemitances;
            IList<Remitance_Balance_Unex_QTY> unexecutedRemi;

            decimal qtybuy;
            decimal qtysell;
            StockOffice_ByStatement tmpStock;


            // The ids come from DaftarCifOffice itself, so the lookup below always finds a CIF. A
            // duplicate id gives a second set of identical rows, because FirstOrDefault returns
            // the same CIF again.
            foreach (long CifRegId in cifIDs)
            {
                //ambil cif officenya
                CIF_Register currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
                // office stays null when no RefOffice has a matching id. It is dereferenced only
                // on the counterpart type "001" branch, so such a CIF needs a matching office.
                office = returnRefOffices.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();

                //ambil data cif transaksinya masing-masing recordnya
                transdatas = null;


                // transdatas is reset for each CIF. If LockingExtTrans is empty, transdatas stays
                // null, rekapOfficeBN stays null and LOCKING_OTW from that source is 0.
                if (LockingExtTrans.Count > 0)
                {
                    // The SELL locking transactions are fetched for the whole cifIDs list, not
                    // only the current CIF. Only rows whose RefTrans_Code is one of the SELL keys
                    // are kept.
                    List<KeyValuePair<string, string>> DaftarRefTransDentaLocking_SELL = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    if (DaftarRefTransDentaLocking_SELL.Count > 0)
                    {
                        lockingsells = DaftarRefTransDentaLocking_SELL.Select(x => x.Key).ToList();
                        var resLockingSell = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(cifIDs, "001", DaftarKodeBN, lockingsells);
                        transdatas = resLockingSell != null ? resLockingSell.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                        // This replaces the shared returnDataStockAll. The locking cash lookups
                        // read its rows for the current CP_Code.
                        returnDataStockAll = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);
                    }

                    List<KeyValuePair<string, string>> DaftarRefTransDentaLocking_BUYBUYAN = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (DaftarRefTransDentaLocking_BUYBUYAN.Count > 0)
                    {
                        lockingbuys = DaftarRefTransDentaLocking_BUYBUYAN.Select(x => x.Key).ToList();
                        var resLockingBuy = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(cifIDs, "001", DaftarKodeBN, lockingbuys);
                        // With no SELL result, transdatas becomes the BUY locking rows whose codes
                        // are not BUY keys. Otherwise the SELL rows are filtered to drop any BUY
                        // key codes. Example: with SELL key A and BUY key B, a SELL row coded A
                        // survives and a row coded B is removed.
                        if (transdatas == null) transdatas = resLockingBuy != null ? resLockingBuy.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        else transdatas = transdatas != null ? transdatas.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                    }
                }
                // This is only built when locking transactions exist. The GetRekapBN calls below
                // read it for the current CIF id.
                rekapOfficeBN = transdatas != null ? RekapOfficeBN_Statements(transdatas, base_currency, Currencies, currentcif.Id) : null;

                CIFTypeDalamNegeri = new List<string>() { "001", "003", "005" };
                CIFTypeLuarNegeri = new List<string>() { "006", "005", "018", "017" };
                // These are all the stock rows for the current CIF. They later supply OtwStockAll
                // and the HUTANG_PIUTANG_EKS sum.
                transStockAlls = m_ACCTransRepository.GetTransAllAccTypeCode_ByCifRegId_QP(CIFTypeDalamNegeri, currentcif.Id, CIFTypeLuarNegeri);

                // hn data stocknya
                transStockMutation = null;
                // All of these are cleared for each CIF, so data from the previous CIF is never
                // reused. Only transStockMutation and unexecutedRemi are filled below.
                transStocks = null;
                trxStockLocking = null;
                trxStockOTW = null;
                remitanceBalanceExecQTY = null;
                trxRemitances = null;
                unexecutedRemi = null;

                //ambil data mymofficestock untuk RANGER - AGENT
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {
                    // These two lists are the account-type and counterpart-type filters for the
                    // mutation query. The second list takes the codes of the "006" and "004"
                    // counterpart types looked up earlier.
                    List<string> CIFTypeDalamNegeriRANGER = new List<string>() { "001", "003", "005" };
                    List<string> CIFTypesLuarNegeri = new List<string>() { cpRanger.CounterPartType_Code, cpAgent.CounterPartType_Code };


                    // This query takes no CIF id. The ranger, agent and TT balances below separate
                    // its rows by CP_Code and AccType_Code.
                    transStockMutation = m_ACCTransRepository.GetTransAllAccTypeCode_QP(CIFTypeDalamNegeriRANGER, CIFTypesLuarNegeri);


                    // Loaded per office, this is used for the qtybuy and qtysell adjustments in
                    // AGENT_BALANCE.
                    unexecutedRemi = m_TrxRemitanceDRepository.GetUnexecutedBalance(office.OfficeCode);
                }



                // buat stockholder sementara
                decimal qty = 0;
                decimal locking = 0;
                tmpStock = null;
                // A new row is made for each currency. Its identity fields come from the CIF and
                // its counterpart.
                foreach (string currcode in Currencies)
                {
                    tmpStock = new StockOffice_ByStatement();
                    tmpStock.Curr_Code = currcode;
                    tmpStock.CIFRegId = currentcif.Id;
                    tmpStock.CIFNumber = currentcif.CIF_Number;
                    tmpStock.Office_Code = currentcif.CounterPart.CP_Code;

                    // Every lookup in this method uses
                    // Where(...).Select(...).DefaultIfEmpty(0).FirstOrDefault(). It takes the
                    // first matching row's amount, or 0 when no row matches. It does not sum
                    // several matching rows.
                    qty = 0;
                    locking = 0;
                    string officecpcode = currentcif.CounterPart.CP_Code;
                    if (returnCurrStockAll != null)
                    {
                        // CASH is the office amount for this currency at status 1, plus the amount
                        // at status 3, plus the amount at status 4. Example: amounts 100, 20 and
                        // none give 120.
                        qty =
                            returnCurrStockAll.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnCurrStockAll.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                        + returnCurrStockAll.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();



                        // Locking cash uses the same three statuses, but reads returnDataStockAll,
                        // which holds the SELL locking rows.
                        if (lockingsells.Count > 0)
                        {
                            locking += returnDataStockAll.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            locking += returnDataStockAll.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            locking += returnDataStockAll.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                    }
                    tmpStock.CASH = qty;
                    tmpStock.LOCKING_CASH = locking;

                    // The base currency skips this whole block, so its OTW, HUTANG, WILL_OUT_STOCK
                    // and REKAP fields are not set here.
                    if (currcode != base_currency)
                    {
                        //OTW_STOCK data
                        decimal OTW_STOCK_QTY = 0;

                        // The status 2 amounts for the seven transaction types listed are added
                        // together for this CIF and currency.
                        OTW_STOCK_QTY =
                          returnDataStockRekap.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                          + returnDataStockRekap.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                          + returnDataStockRekap.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                          + returnDataStockRekap.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                          + returnDataStockRekap.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                          + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                          + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        //rekapOfficeBN
                        decimal LOCKING_OTW = 0;
                        // The result is the sum of GetRekapBN over each code in DaftarKodeBNOTW,
                        // called with status 2. It is stored in LOCKING_OTW on the row before the
                        // local variable is reused below.
                        if (rekapOfficeBN != null)
                        {
                            foreach (string kodebn in DaftarKodeBNOTW)
                            {
                                LOCKING_OTW += GetRekapBN(rekapOfficeBN, kodebn, currentcif.Id, currcode, 2);
                            }
                        }

                        tmpStock.OTW_STOCK = OTW_STOCK_QTY;
                        tmpStock.LOCKING_OTW = LOCKING_OTW;


                        tmpStock.OTW_STOCKHO =
                        returnDataStockRekap.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                         + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                         + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                         + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                         + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                         + returnDataStockRekap.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();


                        // Both branches give the same result. OTW_STOCKHO ends as the status 2
                        // amount for TransType_Code "016" on this CIF and currency.
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            tmpStock.OTW_STOCKHO = returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                        else
                        {
                            tmpStock.OTW_STOCKHO = returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }


                        // This recomputes the local LOCKING_OTW from recap rows: types "016",
                        // "005" and "006" at statuses 1 and 4, plus "016" at statuses 2 and 3. It
                        // feeds only HUTANG_HO, not the LOCKING_OTW field already set.
                        LOCKING_OTW = returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();


                        // These are the CIF's own amounts for types "005" and "006" in this
                        // currency, taken from transStockAlls.
                        decimal OtwStockAll = transStockAlls.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + transStockAlls.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // The formula simplifies to OtwStockAll minus LOCKING_OTW. Example:
                        // LOCKING_OTW 50 and OtwStockAll 200 give (50 - 200) * -1 = 150.
                        tmpStock.HUTANG_HO = (LOCKING_OTW + OtwStockAll * -1) * -1;
                        decimal hutangpiutangeks = 0;
                        // This adds the first amount for each type code in DaftarKodeHPEKS. The
                        // total is stored with its sign flipped.
                        foreach (string tipekode in DaftarKodeHPEKS)
                        {
                            hutangpiutangeks +=
                            transStockAlls.Where(x => x.Currency_Code == currcode && x.TransType_Code == tipekode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }


                        tmpStock.HUTANG_PIUTANG_EKS = hutangpiutangeks * -1;
                        // Absolute values are used, so negative status 3 amounts for "016", "002"
                        // and "018" still add up as positive quantities.
                        tmpStock.WILL_OUT_STOCK =
                           Math.Abs(returnDataStockRekap.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault())
                            + Math.Abs(returnDataStockRekap.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault())
                            + Math.Abs(returnDataStockRekap.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault());

                        decimal qtyAllTrx
                            = returnDataStockRekap.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnDataStockRekap.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnDataStockRekap.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnDataStockRekap.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnDataStockRekap.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                            + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                       + returnDataStockRekap.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // REKAP is set only here and adds five of the fields on the row. For CIFs
                        // of counterpart type "001", the end-of-day step below may add more
                        // balances on top.
                        tmpStock.REKAP = tmpStock.CASH + tmpStock.HUTANG_HO + tmpStock.HUTANG_PIUTANG_EKS + tmpStock.OTW_STOCKHO + tmpStock.OTW_STOCK;
                    }


                    // These are reset for each currency. They stay 0 unless the CIF is of
                    // counterpart type "001" and unexecuted remittance data exists.
                    qtybuy = 0;
                    qtysell = 0;

                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        if (unexecutedRemi != null)
                        {
                            // The open BUY quantity is the first BUY row's QTY minus its Exec_QTY.
                            // Example: QTY 100 and Exec_QTY 40 give 60.
                            qtybuy = unexecutedRemi.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - unexecutedRemi.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                            // The open SELL quantity is worked out the same way and then negated.
                            // Example: QTY 30 and Exec_QTY 10 give -20.
                            qtysell = (unexecutedRemi.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - unexecutedRemi.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * -1;
                        }
                    }

                    // transStockMutation is read only under the same "001" check that loaded it,
                    // so other CIFs keep all three balances at 0.
                    decimal rangerBalance = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        rangerBalance = transStockMutation.Where(x => x.Currency_Code == currcode && x.CP_Code == cpRanger.CounterPartType_Code && x.AccType_Code == "001").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                    tmpStock.RANGER_BALANCE = rangerBalance;
                    decimal agentBalance = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        agentBalance = transStockMutation.Where(x => x.Currency_Code == currcode && x.CP_Code == cpAgent.CounterPartType_Code && x.AccType_Code == "003").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                    // The agent amount is negated and the open remittance quantities are added.
                    // Example: agentBalance 500, qtybuy 60 and qtysell -20 give -460.
                    tmpStock.AGENT_BALANCE = (agentBalance) * -1 + qtybuy + qtysell;
                    decimal trREmiBalIDR = 0;

                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        trREmiBalIDR = transStockMutation.Where(x => x.Currency_Code == currcode && x.CP_Code == cpAgent.CounterPartType_Code && x.AccType_Code == "005").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                    // The compound assignment negates trREmiBalIDR and stores that negated value
                    // in TT_BALANCE.
                    tmpStock.TT_BALANCE = trREmiBalIDR *= -1;

                    // This runs only at end of day for CIFs of counterpart type "001". It also
                    // runs for the base currency, so the balances are added to whatever REKAP
                    // holds before this line.
                    if (isEOD && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        tmpStock.REKAP += tmpStock.TT_BALANCE + tmpStock.AGENT_BALANCE + tmpStock.RANGER_BALANCE;
                    }

                    // Every currency adds exactly one row, so each CIF contributes
                    // Currencies.Count rows.
                    retValue.Add(tmpStock);
                }
            }

            return retValue;
        }
    }
}
