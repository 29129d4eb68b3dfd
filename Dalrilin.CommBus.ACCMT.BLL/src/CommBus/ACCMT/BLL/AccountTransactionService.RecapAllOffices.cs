/*
 * Builds a foreign-currency stock recap with one StockOffice_ByStatement per selected CIF register
 * and currency code. A status-grouped mutation summary and a per-CIF trans-type recap are read
 * once up front. Then, for each CIF register, the method applies any locking filters, runs several
 * stored procedures and reads unexecuted remittance balances, fetching extra sets only when the
 * counterpart type code is "001". Each currency row adds the matching amounts into cash,
 * on-the-way, head-office, external and agent fields and a REKAP total. lockingsells, lockingbuys
 * and mutasisummary live outside the CIF loop, so values set in one iteration are still present in
 * later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Dalrilin.DomainModel;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.Exception;
using Dalrilin.BLL;
using System.Dynamic;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DomainModel.Organization;
using System.Data.SqlClient;
using System.Data;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Returns the recap rows in CIF order, and within each CIF in the order of Currencies. A
        /// null DaftarCifOffice gives an empty result. LockingExtTrans maps transaction codes to
        /// "SELL" or "BUY" and must be non-null whenever at least one CIF is processed, because its
        /// Count is read inside the loop. Rows for base_currency skip the on-the-way, head-office,
        /// external and REKAP figures but still get cash and agent figures.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_ALLQP(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans)
        {

            List<StockOffice_ByStatement> recaps = new List<StockOffice_ByStatement>();
            // Replaced only when the locking map holds sell or buy entries. Otherwise the list
            // from an earlier CIF iteration is kept.
            List<string> lockingsells = new List<string>();
            List<string> lockingbuys = new List<string>();
            // Refilled for every CIF in exactly one of the two counterpart-type blocks below, so
            // it never carries the previous CIF's rows into the currency loop.
            IList<MyOfficeTransStockAll> branchbalance = null;
            IList<MyOfficeTransStockAll> agentptcodes = null;
            IList<MyOfficeTransStockAll> rangerptcodes = null;

            // Stays empty until a sell locking set is found. It is read only when lockingsells is
            // non-empty.
            IList<MyOfficeTransStock> mutasisummary = new List<MyOfficeTransStock>();

            IList<MyOfficeTransStock> mutasibypocode = new List<MyOfficeTransStock>();
            // Runs once for the whole call. Each row carries an amount keyed by Status,
            // Currency_Code and CP_Code, and the currency loop filters these rows by the CIF's
            // counterpart code.
            string sqlstr = "exec SP_GetRekapNoWillInBN @UserName ='test', @UserOfficeCode ='officetest' ";
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                SqlCommand myCommand = new SqlCommand(sqlstr, myConnection);
                myCommand.CommandType = CommandType.Text;
                myConnection.Open();
                SqlDataReader myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    MyOfficeTransStock mos = new MyOfficeTransStock();
                    // Convert.ToDecimal throws InvalidCastException on a DBNull column, so a null
                    // amount from the procedure aborts the whole recap.
                    mos.Mutation_Account = Convert.ToDecimal(myReader["Mutation_account"]);
                    mos.Status = Convert.ToInt32(myReader["Status"]);
                    mos.Currency_Code = myReader["Currency_Code"].ToString();
                    mos.CP_Code = myReader["CP_Code"].ToString();
                    mutasibypocode.Add(mos);
                }
            }
            // All offices are loaded once and matched to each CIF through Ref_Id.
            IList<RefOffice> offices = m_RefOfficeRepository.GetRefOfficeAllList();
            List<long> selectedcifregid = new List<long>();
            // With a null list the id list stays empty, so the CIF loop is skipped and an empty
            // list is returned.
            if (DaftarCifOffice != null)
            {
                selectedcifregid = DaftarCifOffice.Select(x => x.Id).ToList();
            } 
            // Calls SP_GetRekapTransTypeNoLocking once per selected id and flattens the results
            // into one list. Each row keeps its CifRegId, which the currency loop uses to pick out
            // only the current CIF's amounts.
            IList<MyOfficeTransStockRekap> rekapotsnobn = selectedcifregid.SelectMany(id => SP_GetRekapTransTypeNoLocking(id, "001")).ToList();
            foreach (long CifRegId in selectedcifregid)
            {
                // When an id appears twice in DaftarCifOffice, the loop visits it twice and
                // produces a duplicate set of currency rows for that CIF.
                CIF_Register currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
                // If no office matches Ref_Id, currentOffice is null and the first access to
                // currentOffice.OfficeCode below throws.
                RefOffice currentOffice = offices.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();
                List<Account_Transaction> recapBN = null;
                if (LockingExtTrans.Count > 0)
                {
                    // Matching on the value is exact and case-sensitive, so only entries equal to
                    // "SELL" count as sell locks.
                    List<KeyValuePair<string, string>> locksells2 = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    {
                        if (locksells2.Count > 0)
                        {
                            lockingsells = locksells2.Select(x => x.Key).ToList();
                            // The query spans every selected CIF id, not just the current one,
                            // together with the DaftarKodeBN codes. The result is then narrowed to
                            // rows whose RefTrans_Code is among the sell lock keys.
                            IList<Account_Transaction> recapselllocks = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(selectedcifregid, "001", DaftarKodeBN, lockingsells);
                            recapBN = recapselllocks != null ? recapselllocks.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                            // Replaces the shared mutation summary with the locking-only version,
                            // which feeds LOCKING_CASH below.
                            mutasisummary = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);
                        }
                    }

                    List<KeyValuePair<string, string>> locksbuys2 = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    {
                        if (locksbuys2.Count > 0)
                        {
                            lockingbuys = locksbuys2.Select(x => x.Key).ToList();
                            IList<Account_Transaction> recapbuylocks = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(selectedcifregid, "001", DaftarKodeBN, lockingbuys);
                            // When there was no sell set, recapBN becomes the buy-lock rows minus
                            // any row whose code is a buy key. Otherwise buy keys are removed from
                            // the sell set. For example, with sells {A} and buys {B}, recapBN
                            // keeps only rows coded A.
                            if (recapBN == null)
                            {
                                recapBN = recapbuylocks != null ? recapbuylocks.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                            }
                            else
                            {
                                recapBN = recapBN != null ? recapBN.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                            }
                        }
                    }
                }
                // Stays null when neither locking branch produced rows. LOCKING_OTW then remains
                // 0.
                Dictionary<string, decimal> recapbn = recapBN != null ? RekapOfficeBN_Statements(recapBN, base_currency, Currencies, currentcif.Id) : null;

                IList<MyOfficeTransStockAll> hphocabang = new List<MyOfficeTransStockAll>();
                // Per-CIF procedure, parameterised by the CIF id. Column C2 is read as the amount
                // and C3 as the trans type code, and only codes "005" and "006" are used later,
                // for the external figure.
                sqlstr = "exec SP_GetRekapHPHoCabang @cifregid = @cifregid, @UserName ='test', @UserOfficeCode ='officetest' ";
                using (SqlConnection myConnection = new SqlConnection(connectionString))
                {
                    SqlCommand myCommand = new SqlCommand(sqlstr, myConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@cifregid", currentcif.Id);
                    
                    myConnection.Open();
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        MyOfficeTransStockAll mos = new MyOfficeTransStockAll();
                        mos.Mutation_Account = Convert.ToDecimal(myReader["C2"]);
                        mos.AccType_Code = myReader["AccType_Code"].ToString();
                        mos.Currency_Code = myReader["Currency_Code"].ToString();
                        mos.TransType_Code = myReader["C3"].ToString();
                        hphocabang.Add(mos);
                    }
                }

                IList<Remitance_Balance_Unex_QTY> rbuswbn = null;
                IList<Remitance_Balance_Unex_QTY> rbusinternal = null;

                // Counterpart type "001" loads the office's branch balance, the ranger and agent
                // sets, and both unexecuted remittance sets. Other types load only the branch
                // balance and the external remittance set, leaving rbusinternal null.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {
                    branchbalance = new List<MyOfficeTransStockAll>();
                    sqlstr = "exec SP_GetRekapAccTypeStockTrans @OfficeCode=@OfficeCode, @UserName ='test', @UserOfficeCode ='officetest' ";
                    using (SqlConnection myConnection = new SqlConnection(connectionString))
                    {
                        SqlCommand myCommand = new SqlCommand(sqlstr, myConnection);
                        myCommand.CommandType = CommandType.Text;
                        // Raises the command timeout from the ADO.NET default of 30 seconds to 60.
                        myCommand.CommandTimeout = 60;
                        // A null OfficeCode is sent as an empty string here. GetUnexecutedBalance
                        // below receives the raw value instead.
                        myCommand.Parameters.AddWithValue("@OfficeCode", currentOffice.OfficeCode ?? string.Empty);
                        myConnection.Open();
                        SqlDataReader myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            MyOfficeTransStockAll mos = new MyOfficeTransStockAll();
                            mos.Mutation_Account = Convert.ToDecimal(myReader["C2"]);
                            mos.Currency_Code = myReader["Currency_Code"].ToString();
                            branchbalance.Add(mos);
                        }
                    }
                    

                    List<MyOfficeTransStockAll> ar = new List<MyOfficeTransStockAll>();
                    // This procedure takes no office parameter, so every "001" CIF gets the same
                    // ranger rows.
                    sqlstr = "exec SP_GetRekapAccTypeCodeRanger @UserName ='test', @UserOfficeCode ='officetest' ";
                    using (SqlConnection myConnection = new SqlConnection(connectionString))
                    {
                        SqlCommand myCommand = new SqlCommand(sqlstr, myConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.CommandTimeout = 60;
                        myConnection.Open();
                        SqlDataReader myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            MyOfficeTransStockAll mos = new MyOfficeTransStockAll();
                            mos.Mutation_Account = Convert.ToDecimal(myReader["C2"]);
                            mos.Currency_Code = myReader["Currency_Code"].ToString();
                            ar.Add(mos);
                        }
                    }
                    // Kept outside the CIF loop. It is read only for "001" counterparts, which
                    // refresh it just above, so no stale rows from another type are used.
                    rangerptcodes = ar;

                    List<MyOfficeTransStockAll> at = new List<MyOfficeTransStockAll>();
                    sqlstr = "exec SP_GetRekapAccTypeCodeAgent @UserName ='test', @UserOfficeCode ='officetest' ";
                    using (SqlConnection myConnection = new SqlConnection(connectionString))
                    {
                        SqlCommand myCommand = new SqlCommand(sqlstr, myConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.CommandTimeout = 60;
                        myConnection.Open();
                        SqlDataReader myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            MyOfficeTransStockAll mos = new MyOfficeTransStockAll();
                            mos.Mutation_Account = Convert.ToDecimal(myReader["C2"]);
                            mos.Currency_Code = myReader["Currency_Code"].ToString();
                            at.Add(mos);
                        }
                    }
                    agentptcodes = at;

                    // Each remittance row supplies QTY, Exec_QTY, Trx_typeCode and Curr_Code for
                    // the unexecuted-balance figures below.
                    rbuswbn = m_TrxRemitanceDRepository.GetUnexecutedBalance(currentOffice.OfficeCode);
                    rbusinternal = m_TrxRemitanceDRepository.GetUnexecutedBalance_internal(currentOffice.OfficeCode);

                }
                // This condition is the complement of the one above, so exactly one of the two
                // blocks runs per CIF.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                {
                    
                    branchbalance = new List<MyOfficeTransStockAll>();
                    sqlstr = "exec SP_GetRekapAccTypeStockTrans @OfficeCode=@OfficeCode, @UserName ='test', @UserOfficeCode ='officetest' ";
                    using (SqlConnection myConnection = new SqlConnection(connectionString))
                    {
                        SqlCommand myCommand = new SqlCommand(sqlstr, myConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.CommandTimeout = 60;
                        myCommand.Parameters.AddWithValue("@OfficeCode", currentOffice.OfficeCode ?? string.Empty);
                        myConnection.Open();
                        SqlDataReader myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            MyOfficeTransStockAll mos = new MyOfficeTransStockAll();
                            mos.Mutation_Account = Convert.ToDecimal(myReader["C2"]);
                            mos.Currency_Code = myReader["Currency_Code"].ToString();
                            branchbalance.Add(mos);
                        }
                    }
                    

                    rbuswbn = m_TrxRemitanceDRepository.GetUnexecutedBalance(currentOffice.OfficeCode);
                }


                // Each CIF gets one row per currency. For example, 2 CIFs and 3 currencies give 6
                // rows.
                foreach (string currcode in Currencies)
                {
                    StockOffice_ByStatement recap = new StockOffice_ByStatement();
                    recap.Curr_Code = currcode;
                    recap.CIFRegId = currentcif.Id;
                    recap.CIFNumber = currentcif.CIF_Number;
                    recap.Office_Code = currentcif.CounterPart.CP_Code;

                    decimal cashbalance = 0;
                    decimal LockingCashbalance = 0;
                    string officecpcode = currentcif.CounterPart.CP_Code;
                    // mutasibypocode is initialised before the query, so this check always passes.
                    if (mutasibypocode != null)
                    {
                        // Each lookup takes the amount of the first row matching currency, status
                        // and office code, or 0 when none match. For example, status 1 = 100,
                        // status 3 = -20 and no status 4 row give CASH = 80.
                        cashbalance += mutasibypocode.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        cashbalance += mutasibypocode.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        cashbalance += mutasibypocode.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // lockingsells may have been filled during an earlier CIF iteration, in
                        // which case the locking summary from that iteration is used here.
                        if (lockingsells.Count > 0)
                        {
                            LockingCashbalance += mutasisummary.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            LockingCashbalance += mutasisummary.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            LockingCashbalance += mutasisummary.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }

                    }
                    recap.CASH = cashbalance;
                    recap.LOCKING_CASH = LockingCashbalance;
                    if (currcode != base_currency)
                    {
                        decimal China = 0;
                        decimal lockingChina = 0;

                        // OTW_STOCK adds the status-2 amount of seven trans type codes for this
                        // CIF and currency. Any code with no row contributes 0.
                        China = rekapotsnobn.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + rekapotsnobn.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + rekapotsnobn.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + rekapotsnobn.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + rekapotsnobn.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + rekapotsnobn.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    + rekapotsnobn.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        recap.OTW_STOCK = China;

                        // Adds GetRekapBN for each code in DaftarKodeBNOTW at status 2. This
                        // happens only when locking input produced recapBN, and stays 0 otherwise.
                        if (recapbn != null)
                        {
                            foreach (var ktwcode in DaftarKodeBNOTW)
                                lockingChina += GetRekapBN(recapbn, ktwcode, currentcif.Id, currcode, 2);
                        }
                        recap.LOCKING_OTW = lockingChina;


                        recap.OTW_STOCKHO = rekapotsnobn.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            recap.OTW_STOCKHO = rekapotsnobn.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                        else
                        {
                            recap.OTW_STOCKHO = rekapotsnobn.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        }

                        // Adds code "016" at statuses 1, 2, 3 and 4 and codes "005" and "006" at
                        // statuses 1 and 4, each taken as the first matching amount or 0.
                        decimal hutangHO1 = rekapotsnobn.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + rekapotsnobn.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // Comes from the per-CIF HO/branch procedure, filtered only by currency
                        // and trans type.
                        decimal hutangPiutangEksternal = hphocabang.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                                        + hphocabang.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // Works out to hutangPiutangEksternal minus hutangHO1. For example,
                        // hutangHO1 = 500 and external = 200 give (500 - 200) * -1 = -300.
                        recap.HUTANG_HO = (hutangHO1 + hutangPiutangEksternal * -1) * -1;

                        decimal hutangPiutangValas = 0;
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                            hutangPiutangValas = branchbalance.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                            hutangPiutangValas = branchbalance.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        // Taken from the first branch balance row for the currency, or 0 if there
                        // is none.
                        recap.HUTANG_PIUTANG_EKS = hutangPiutangValas;

                        // Sums the five components. For example, CASH 80, HUTANG_HO -300, EKS 50,
                        // OTW_STOCKHO 10 and OTW_STOCK 20 give REKAP -140.
                        recap.REKAP = recap.CASH + recap.HUTANG_HO + recap.HUTANG_PIUTANG_EKS + recap.OTW_STOCKHO + recap.OTW_STOCK;
                    }

                    // Unexecuted balance is the BUY quantity minus its executed quantity, plus the
                    // negated SELL remainder. For example, BUY 1000/400 and SELL 300/100 give 600
                    // + (-200) = 400. Curr_Code.Equals throws if a row has a null Curr_Code.
                    decimal isUTBBN = 0;
                    decimal isUTBFX = 0;
                    decimal isUTBValas = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        if (rbuswbn != null)
                        {

                            isUTBFX = rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                            isUTBValas = (rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * -1;
                            isUTBBN = isUTBFX + isUTBValas;
                        }
                    }
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                    {
                        if (rbuswbn != null)
                        {
                            isUTBFX = rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                            isUTBValas = (rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - rbuswbn.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * -1;
                            isUTBBN = isUTBFX + isUTBValas;
                        }
                    }

                    // Only "001" counterparts load rbusinternal, so for other types this stays 0.
                    decimal isUTB_Internal = 0;
                    decimal isUTB_InternalFX = 0;
                    decimal isUTB_InternalValas = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        if (rbusinternal != null)
                        {
                            isUTB_InternalFX = rbusinternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - rbusinternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                            isUTB_InternalValas = (rbusinternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - rbusinternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * -1;
                            isUTB_Internal = isUTB_InternalFX + isUTB_InternalValas;
                        }
                    }

                    decimal RangerBalance = 0;
                    decimal AgentBalance = 0;
                    decimal TTBalance = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        RangerBalance = rangerptcodes.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                    // The agent amount is sign-flipped before it is combined with the unexecuted
                    // balances.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        AgentBalance = agentptcodes.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() * -1;

                    recap.RANGER_BALANCE = RangerBalance;
                    // AGENT_BALANCE combines the negated agent balance with both unexecuted
                    // figures. For non-"001" counterparts only the external unexecuted figure can
                    // be non-zero.
                    recap.AGENT_BALANCE = (AgentBalance) + isUTBBN + isUTB_Internal;

                    recap.TT_BALANCE = TTBalance * -1;

                    // REKAP picks up the TT, agent and ranger balances only for end-of-day runs on
                    // "001" counterparts.
                    if (isEOD && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        recap.REKAP = recap.REKAP + recap.TT_BALANCE + recap.AGENT_BALANCE + recap.RANGER_BALANCE;
                    }

                    recaps.Add(recap);
                }
            }
            // Holds CIF count times currency count rows, or none when no CIF ids were selected.
            return recaps;
        }
    }
}
