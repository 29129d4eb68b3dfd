/*
 * Builds one stock recap row for each CIF and currency pair, for the office of the logged-in user,
 * by combining SQL Server procedure results with repository data. Two sources are read once,
 * before the CIF loop: a query scoped to the user that supplies cash figures, and the head-office
 * mutations for all CIFs. For each CIF, the method then filters locking transactions out of
 * LockingExtTrans and reads the office's HP totals and stock. CIFs whose counterparty type is
 * "001" also load ranger, agent and internal unexecuted data. An inner loop over Currencies takes
 * the first matching row (or 0) from each source and sums these into the CASH, OTW, HUTANG and
 * balance fields. The balances are added to REKAP only at end of day, and only for type "001".
 * Several lists are declared outside the CIF loop and keep their contents between CIFs.
 */
using Unity;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.Valas.DAL.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using Dalrilin.Exception;

using Dalrilin.DomainModel.Organization;
using Dalrilin.Valas.DomainModel.InternationalTrans;


namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : Dalrilin.BLL.PagingService, Dalrilin.CommBus.ACCMT.BLL.Interface.IAccountTransService
    {

        /// <summary>
        /// Returns Count(CIFs) × Count(Currencies) rows, ordered by CIF and then by currency. For
        /// example, 3 CIFs and 4 currencies give 12 rows. LockingExtTrans must not be null, because
        /// its Count is read for every CIF. Every CIF must have CounterPart and CounterPart_Type
        /// set. A null DaftarCifOffice yields an empty list.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_ALLQP_LoginOffice(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans, string user_officecode, string user_name)
        {
            List<StockOffice_ByStatement> result = new List<StockOffice_ByStatement>();
            // The sell and buy key lists live outside the CIF loop and are rebuilt from the same
            // dictionary on each pass. They stay empty when no entry has the matching value. An
            // empty lockingsells turns off the locking cash sums.
            List<string> lockingsells = new List<string>();
            List<string> lockingbuys = new List<string>();

            // rangerStock and agentStock are assigned only for type "001" CIFs, and they are read
            // only under that same condition. As a result, a value left over from an earlier CIF
            // is never used.
            IList<MyOfficeTransStockAll> stockTrans = null, rangerStock = null, agentStock = null;

            // data starts empty and is replaced only when sell locks exist. It is read only when
            // lockingsells is non-empty.
            IList<MyOfficeTransStock> data = new List<MyOfficeTransStock>();


            // All offices are loaded once and matched to each CIF through Ref_Id.
            IList<RefOffice> refoffices = m_RefOfficeRepository.GetRefOfficeAllList();

            IList<MyOfficeTransStock> listBNInformalOffice = new List<MyOfficeTransStock>();


            // Runs once, scoped only by user name and user office code. The same rows therefore
            // supply CASH for every CIF. A null name or code is sent as an empty string.
            string cmdtext = "exec SP_GetRekapNoWillInBN_wCPCode @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
            using (SqlConnection cmddbconn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand(cmdtext, cmddbconn);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                cmd.Parameters.AddWithValue("@UserOfficeCode", user_officecode ?? string.Empty);
                cmddbconn.Open();
                // Convert.ToDecimal throws on a DBNull, so a NULL Mutation_account stops the whole
                // method. A NULL Currency_Code becomes an empty string.
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    MyOfficeTransStock item = new MyOfficeTransStock();
                    item.Mutation_Account = Convert.ToDecimal(dr["Mutation_account"]);
                    item.Currency_Code = dr["Currency_Code"].ToString();

                    listBNInformalOffice.Add(item);
                }
            }

            // Without a CIF list, this stays empty. The head-office read and the CIF loop then do
            // nothing, and an empty result is returned.
            List<long> CifRegIds = new List<long>();
            if (DaftarCifOffice != null)
            {
                CifRegIds = DaftarCifOffice.Select(x => x.Id).ToList();

            }

            // Head-office mutations are read once for every CIF. Each currency lookup below
            // filters them again by CifRegId.
            IList<MyOfficeTransStockRekap> mutationBNInformalHO = CifRegIds.SelectMany(id => SP_GetRekapTransTypeNoLocking(id, "001")).ToList();

            // Duplicate ids in DaftarCifOffice produce duplicate rows, each built from the first
            // CIF with that id.
            foreach(long CifRegId in  CifRegIds)
            {

                CIF_Register currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();

                // The queries below dereference refoffice.OfficeCode. Each CIF's Ref_Id therefore
                // needs a matching RefOffice.
                RefOffice refoffice = refoffices.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();


                IList<Account_Transaction> datamutationsByOffices = null;




                // Keys are transaction codes and values are "SELL" or "BUY". Any other value is
                // ignored by both filters below.
                if (LockingExtTrans.Count> 0)
                {
                    // The sell pass runs first and sets datamutationsByOffices. The buy pass then
                    // only removes rows from it.
                    List<KeyValuePair<string, string>> lockingsellsvalues = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    if (lockingsellsvalues.Count > 0)
                    {
                        lockingsells = lockingsellsvalues.Select(x => x.Key).ToList();
                        // The query receives every CifRegId, not only the current CIF's, and the
                        // same call is repeated for each CIF. The filter keeps only rows whose
                        // RefTrans_Code is a sell key.
                        IList<Account_Transaction> datamutations = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(CifRegIds, "001", DaftarKodeBN, lockingsells);
                        datamutationsByOffices = datamutations != null ? datamutations.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                        //ini data locking sell 

                         data = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);

                    }



                    // Example: with sells {A, B} and buys {B}, the sell pass keeps rows coded A
                    // and B, and this pass drops B, leaving only A.
                    List<KeyValuePair<string, string>> lockingbuysvalues = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (lockingbuysvalues.Count > 0)
                    {
                        lockingbuys = lockingbuysvalues.Select(x => x.Key).ToList();
                        IList<Account_Transaction> datamutations2 = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(CifRegIds, "001", DaftarKodeBN, lockingbuys);
                        // When there were no sell keys, the buy query's rows are used directly,
                        // minus any row whose code is a buy key.
                        if (datamutationsByOffices == null )
                        {
                 
                            datamutationsByOffices = datamutations2 != null ? datamutations2.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        }
                        else
                        {
                            datamutationsByOffices = datamutationsByOffices != null ? datamutationsByOffices.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        }

                       

                    }

                }


                // Null when LockingExtTrans is empty or both queries returned null. LOCKING_OTW
                // then stays 0 for this CIF.
                var mutations = datamutationsByOffices != null ? RekapOfficeBN_Statements(datamutationsByOffices,base_currency,Currencies, currentcif.Id ) : null;


                IList<MyOfficeTransStockAll> dataHPHoCabang = new List<MyOfficeTransStockAll>();

                // Read once per CIF. Column C2 holds the amount. AccType_Code is stored, but the
                // lookup below matches on currency alone.
                string HpsBNComptype = "exec SP_GetRekapHPHoCabangBSSum @cifregid = @cifregid, @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
                using (SqlConnection cmddbconn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand(HpsBNComptype, cmddbconn);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@cifregid", currentcif.Id);
                    cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                    cmd.Parameters.AddWithValue("@UserOfficeCode", user_officecode ?? string.Empty);
                    cmddbconn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        MyOfficeTransStockAll item = new MyOfficeTransStockAll();
                        item.Mutation_Account = Convert.ToDecimal(dr["C2"]);
                        item.AccType_Code = dr["AccType_Code"].ToString();
                        item.Currency_Code = dr["Currency_Code"].ToString();

                        dataHPHoCabang.Add(item);
                    }
                }


                List<Remitance_Balance_Unex_QTY> dataUnexecuted = new List<Remitance_Balance_Unex_QTY>();


                List<Remitance_Balance_Unex_QTY> dataUnexecutedInternal = new List<Remitance_Balance_Unex_QTY>();




                // Type "001" loads five datasets: office stock, ranger, agent, unexecuted and
                // internal unexecuted. Other types load only office stock and unexecuted.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
               {

                    stockTrans = new List<MyOfficeTransStockAll>();

                    string BN_BGColumn = "exec SP_GetRekapAccTypeStockTrans @OfficeCode = @OfficeCode, @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
                
                    using (SqlConnection cmddb = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand(BN_BGColumn, cmddb);
                        cmd.CommandType = System.Data.CommandType.Text;
                        // The three stock queries allow 60 seconds. The unexecuted queries keep
                        // SqlCommand's default timeout.
                        cmd.CommandTimeout = 60;
                        cmd.Parameters.AddWithValue("@OfficeCode", refoffice.OfficeCode ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserOfficeCode", user_officecode ?? string.Empty);
                        cmddb.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            MyOfficeTransStockAll item = new MyOfficeTransStockAll();
                            item.Mutation_Account = Convert.ToDecimal(dr["C2"]);
                            item.Currency_Code = dr["Currency_Code"].ToString();

                            stockTrans.Add(item);
                        }
                    }


                    // rangerStock is rebuilt on each type "001" pass. It is not filtered by office
                    // here, only by the user parameters.
                    rangerStock = new List<MyOfficeTransStockAll>();
                    string OTW_BNTTOFTransaksi = "exec SP_GetRekapAccTypeCodeRanger @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
           
                    using (SqlConnection cmddbconn = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand(OTW_BNTTOFTransaksi, cmddbconn);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandTimeout = 60;
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserOfficeCode", user_officecode ?? string.Empty);
                        cmddbconn.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            MyOfficeTransStockAll item = new MyOfficeTransStockAll();
                            item.Mutation_Account = Convert.ToDecimal(dr["C2"]);
                            item.Currency_Code = dr["Currency_Code"].ToString();

                            rangerStock.Add(item);
                        }
                    }


                    agentStock = new List<MyOfficeTransStockAll>();

                    string BNGS_BNTTOFTransaksi = "exec SP_GetRekapAccTypeCodeAgent @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";

                    using (SqlConnection cmddbconn = new SqlConnection(connectionString))
                    {

                        SqlCommand cmd = new SqlCommand(BNGS_BNTTOFTransaksi, cmddbconn);
 
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandTimeout = 60;
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserOfficeCode", user_officecode ?? string.Empty);
                        cmddbconn.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            MyOfficeTransStockAll item = new MyOfficeTransStockAll();
                            item.Mutation_Account = Convert.ToDecimal(dr["C2"]);
                            item.Currency_Code = dr["Currency_Code"].ToString();

                            agentStock.Add(item);
                        }
                    }

                    // Open BUY and SELL quantities for each currency. C1 is read as the executed
                    // quantity.
                    string cmdtextpreexc = "exec SP_GetRekapUnexecutedTT @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
                    using (SqlConnection cmddb = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand(cmdtextpreexc, cmddb);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        // This passes the CIF's office code as @UserOfficeCode, not the user's
                        // office code.
                        cmd.Parameters.AddWithValue("@UserOfficeCode", refoffice.OfficeCode ?? string.Empty);
                        cmddb.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            Remitance_Balance_Unex_QTY item = new Remitance_Balance_Unex_QTY();
                            item.Trx_typeCode = dr["Trx_TypeCode"].ToString();
                            item.Curr_Code = dr["Currency_Code"].ToString();
                            item.QTY = Convert.ToDecimal(dr["QTY"]);
                            item.Exec_QTY = Convert.ToDecimal(dr["C1"]);
                            

                            dataUnexecuted.Add(item);
                        }
                    }

                    // The internal variant fills a separate list, which only type "001" CIFs read.
                    string cmdtextpreexc2 = "exec SP_GetRekapUnexecutedTT_Internal @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
                    using (SqlConnection cmddb = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand(cmdtextpreexc2, cmddb);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserOfficeCode", refoffice.OfficeCode ?? string.Empty);
                        cmddb.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            Remitance_Balance_Unex_QTY item = new Remitance_Balance_Unex_QTY();
                            item.Trx_typeCode = dr["Trx_TypeCode"].ToString();
                            item.Curr_Code = dr["Currency_Code"].ToString();
                            item.QTY = Convert.ToDecimal(dr["QTY"]);
                            item.Exec_QTY = Convert.ToDecimal(dr["C1"]);


                            dataUnexecutedInternal.Add(item);
                        }
                    }
                }

                // A separate test, exclusive with the one above. For these CIFs,
                // dataUnexecutedInternal stays empty and the ranger and agent lists are not
                // reloaded.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                {
                    stockTrans = new List<MyOfficeTransStockAll>();

                    string BN_BGColumnNo = "exec SP_GetRekapAccTypeStockTrans @OfficeCode = @OfficeCode, @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
               
                    using (SqlConnection cmddb = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand(BN_BGColumnNo, cmddb);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandTimeout = 60;
                        cmd.Parameters.AddWithValue("@OfficeCode", refoffice.OfficeCode ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        cmd.Parameters.AddWithValue("@UserOfficeCode", user_officecode ?? string.Empty);
                        cmddb.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            MyOfficeTransStockAll item = new MyOfficeTransStockAll();
                            item.Mutation_Account = Convert.ToDecimal(dr["C2"]);
                            item.Currency_Code = dr["Currency_Code"].ToString();

                            stockTrans.Add(item);
                        }
                    }

                    string cmdtextpreexc = "exec SP_GetRekapUnexecutedTT @UserName = @UserName, @UserOfficeCode = @UserOfficeCode";
                    using (SqlConnection cmddb = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand(cmdtextpreexc, cmddb);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.AddWithValue("@UserName", user_name ?? string.Empty);
                        // Same as the type "001" call: the CIF's office code is passed as
                        // @UserOfficeCode.
                        cmd.Parameters.AddWithValue("@UserOfficeCode", refoffice.OfficeCode ?? string.Empty);
                        cmddb.Open();
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            Remitance_Balance_Unex_QTY item = new Remitance_Balance_Unex_QTY();
                            item.Trx_typeCode = dr["Trx_TypeCode"].ToString();
                            item.Curr_Code = dr["Currency_Code"].ToString();
                            item.QTY = Convert.ToDecimal(dr["QTY"]);
                            item.Exec_QTY = Convert.ToDecimal(dr["C1"]);

                            dataUnexecuted.Add(item);
                        }
                    }

                 }


                                // Declared outside the currency loop. cash, locking_cash and
                                // locking_otw are reset for each currency before use.
                                decimal cash, locking_otw, locking_cash;

                                decimal exc10;

                                StockOffice_ByStatement stockoffice;
                                cash = locking_otw = locking_cash = 0;
                                exc10 = 0;


                // One row per entry in Currencies, appended in that order.
                foreach (string currcode in Currencies)
                {
                    stockoffice = new StockOffice_ByStatement();
                    stockoffice.Curr_Code = currcode;
                    stockoffice.CIFRegId = currentcif.Id;
                    stockoffice.CIFNumber = currentcif.CIF_Number;
                    // The counterparty CP_Code is both the row's Office_Code and the filter for
                    // the locking rows below.
                    stockoffice.Office_Code = currentcif.CounterPart.CP_Code;

                    cash = 0;
                    locking_cash = 0;



                    string officecpcode = currentcif.CounterPart.CP_Code;
                    // listBNInformalOffice is always a list here, so this block always runs.
                    if (listBNInformalOffice != null)
                    {
                    

                        // DefaultIfEmpty(0).FirstOrDefault() takes the first matching row only.
                        // Further rows for the same currency are ignored, and no match gives 0.
                        cash += listBNInformalOffice.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        //adding to already booked locking
                        if (lockingsells.Count > 0)
                        {
                            // Statuses 1, 3 and 4 each add their first matching row. For example,
                            // status 1 at 100, no status 3 row and status 4 at 50 give a
                            // locking_cash of 150.
                            locking_cash += data.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            locking_cash += data.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            locking_cash += data.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }

                    }

                    stockoffice.CASH = cash;
                    stockoffice.LOCKING_CASH = locking_cash;

                    // Base-currency rows skip the OTW, HUTANG and first REKAP steps. Those fields
                    // keep the values the new StockOffice_ByStatement starts with.
                    if (currcode != base_currency)
                    {
                        decimal mutVFnew = 0;
                        decimal mutVCnv = 0;
                        decimal mutHPHo = 0;
                        decimal mutVTO = 0;


                        // Each lookup filters by CifRegId as well as currency, because
                        // mutationBNInformalHO holds rows for every CIF. OTW_STOCK adds the first
                        // status-2 row of types 013, 001, 002, 017, 004, 005 and 006.
                        mutVFnew = mutationBNInformalHO.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id
                  && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        mutVFnew += mutationBNInformalHO.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVFnew += mutationBNInformalHO.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVFnew += mutationBNInformalHO.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id
                   && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVFnew += mutationBNInformalHO.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVFnew += mutationBNInformalHO.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVFnew += mutationBNInformalHO.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        stockoffice.OTW_STOCK = mutVFnew;


                        locking_otw = 0;
                        if (mutations != null)
                        {
                            // Adds GetRekapBN at status 2 for every code in DaftarKodeBNOTW. The
                            // total is stored as LOCKING_OTW and is not added to REKAP.
                            foreach (string trxcode in DaftarKodeBNOTW)
                            {
                                locking_otw = locking_otw + GetRekapBN(mutations, trxcode, currentcif.Id, currcode, 2);
                            }

                        }


                        stockoffice.LOCKING_OTW = locking_otw;


                        //Untuk stock/nominal OTW
                        stockoffice.OTW_STOCKHO = mutationBNInformalHO.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id
                     && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        stockoffice.OTW_STOCKHO += mutationBNInformalHO.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id
                          && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        stockoffice.OTW_STOCKHO += mutationBNInformalHO.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id
                        && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        stockoffice.OTW_STOCKHO += mutationBNInformalHO.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        stockoffice.OTW_STOCKHO += mutationBNInformalHO.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id
                             && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        stockoffice.OTW_STOCKHO += mutationBNInformalHO.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id
                            && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();


                        // OTW_STOCKHO is set here from the first type-016, status-2 row. The query
                        // is the same in both branches, and this is the value REKAP uses.
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            stockoffice.OTW_STOCKHO = mutationBNInformalHO.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id
                            && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                        else
                        {
                            stockoffice.OTW_STOCKHO = mutationBNInformalHO.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id
                           && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }


                        // mutVCnv adds the first row of types 016, 005 and 006 at statuses 1 and
                        // 4, plus type 016 at statuses 2 and 3.
                        mutVCnv = mutationBNInformalHO.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id
                    && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id
                    && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id
                  && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id
                  && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id
                    && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id
                   && x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id
                  && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        mutVCnv += mutationBNInformalHO.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id
                  && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // Takes the first HP row for the currency, whatever its AccType_Code.
                        mutHPHo = dataHPHoCabang.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // Equal to mutHPHo − mutVCnv. For example, mutVCnv 500 and mutHPHo 200
                        // give (500 − 200) × −1 = −300.
                        stockoffice.HUTANG_HO = (mutVCnv + mutHPHo * -1) * -1;

                        // Both branches read stockTrans the same way. stockTrans is reloaded for
                        // every CIF above, so it always belongs to the current CIF.
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                            mutVTO = stockTrans.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                            mutVTO = stockTrans.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        stockoffice.HUTANG_PIUTANG_EKS = mutVTO;

                        // Example: CASH 1000, HUTANG_HO −300, HUTANG_PIUTANG_EKS 200, OTW_STOCKHO
                        // 50 and OTW_STOCK 25 give a REKAP of 975.
                        stockoffice.REKAP = stockoffice.CASH + stockoffice.HUTANG_HO + stockoffice.HUTANG_PIUTANG_EKS + stockoffice.OTW_STOCKHO + stockoffice.OTW_STOCK;

                    }





                    decimal unit1 = 0, unit2 = 0;
                    // Net open units: open BUY (QTY − Exec_QTY) minus open SELL. Example: BUY 1000
                    // with 400 executed gives 600; SELL 300 with 100 executed gives −200; unit1
                    // becomes 400.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        if (dataUnexecuted != null)
                        {
                            unit1 = dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() -
                                dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();

                            unit2 = (dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").
                                Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() -
                                dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY)
                                .DefaultIfEmpty(0).FirstOrDefault()) * -1;
                            unit1 = unit1 + unit2;
                        }


                    }
                    // The same net-unit formula as the type "001" branch, applied to the
                    // unexecuted rows loaded for other types.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                    {

                        if (dataUnexecuted != null)
                        {
                            unit1 = dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() -
                                dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();

                            unit2 = (dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").
                                Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() -
                                dataUnexecuted.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY)
                                .DefaultIfEmpty(0).FirstOrDefault()) * -1;
                            unit1 = unit1 + unit2;

                        }

                    }
                    decimal unitsrangerinternal2 = 0 ;
                    decimal unitsrangerinternal = 0 ;
                    decimal unitsrangerinternal3 = 0 ;

                    // Internal unexecuted units use the same BUY-minus-SELL rule. Only type "001"
                    // CIFs have this data; for others, unitsrangerinternal3 stays 0.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {

                        if ( dataUnexecutedInternal != null)
                        { 
                            unitsrangerinternal =  dataUnexecutedInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() -
                            dataUnexecutedInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();

                        unitsrangerinternal2 =  (dataUnexecutedInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() -
                            dataUnexecutedInternal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * -1 ;
                                   unitsrangerinternal3 = unitsrangerinternal + unitsrangerinternal2;
                        }


                    }




                    decimal balanceranger = 0; 

                    // The ranger balance is 0 for CIFs that are not type "001".
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        balanceranger = rangerStock.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    }


                    stockoffice.RANGER_BALANCE = balanceranger;






                    // The agent balance is 0 for CIFs that are not type "001".
                    decimal balanceagent = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        balanceagent = agentStock.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                    // Example: balanceagent 700, unit1 400 and unitsrangerinternal3 −100 give −700
                    // + 400 − 100 = −400.
                    stockoffice.AGENT_BALANCE = balanceagent * -1 + unit1 + unitsrangerinternal3;

                    exc10 = 0;
                    stockoffice.TT_BALANCE = exc10 * -1 ;


                    // Only end-of-day runs for type "001" add TT, AGENT and RANGER to REKAP. For
                    // base-currency rows, the additions start from REKAP's initial value.
                    if (isEOD &&  currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    { 

                        stockoffice.REKAP = stockoffice.REKAP + stockoffice.TT_BALANCE + stockoffice.AGENT_BALANCE + stockoffice.RANGER_BALANCE;
                    

                    }

                    // Each currency row is appended right after it is built, so rows for a CIF
                    // stay contiguous.
                    result.Add(stockoffice);

                }

            }

            // Empty when there are no CIFs or Currencies is empty.
            return result;


        }
    }
}
