/*
 * Builds a currency recap with one StockOffice_ByStatement row for each CIF registration in the
 * supplied list and each requested currency code. Figures that cover all offices are read once up
 * front from stored procedures and repositories. Each CIF then gets its own HoCabang procedure
 * call, and counterpart type "001" also gets ranger, agent and HBox data. Inside the currency
 * loop, the CASH, OTW, HUTANG and balance columns are filled from those in-memory lists by
 * matching currency, counterpart code, CIF id, transaction type and status. LockingExtTrans
 * entries, keyed by reference transaction code and tagged "BUY" or "SELL", decide which
 * transactions count as locked, and isEOD only changes what goes into REKAP.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System;
using System.Collections.Generic;
using Dalrilin.DAL.Interface;
using Dalrilin.Valas.DAL.Interface;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using System.Data;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Returns DaftarCifOffice ids times Currencies rows, in that order. A null DaftarCifOffice
        /// yields an empty result, though the queries before the loop still run. LockingExtTrans
        /// must be non-null because it is filtered before any check. The base currency skips the
        /// OTW/HUTANG/REKAP block.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_ALLOFFICEQP(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans)
        {
            List<StockOffice_ByStatement> Result = new List<StockOffice_ByStatement>();

            // Assigned inside the CIF loop from the SELL and BUY keys. lockingsells stays empty
            // when there are no SELL keys, which turns off the LOCKING_CASH sums below.
            List<string> lockingsells = new List<string>();
            List<string> lockingbuys = new List<string>();

            // These lists live across CIF iterations. The ranger and agent lists are refilled only
            // for counterpart type "001" and are read only under that same condition, so values
            // left over from an earlier CIF are not used.
            IList<MyOfficeTransStockAll> MyListMyOfficeTransStockAllBN = null;
            IList<MyOfficeTransStockAll> MyListMyOfficeTransStockAllBNOTW = null;
            IList<MyOfficeTransStockAll> MyListMyOfficeTransStockAllRanger = null;
            IList<MyOfficeTransStockAll> MyListMyOfficeTransStockAllAgeny = null;
            IList<MyOfficeTransStockAll> MyListMyOfficeTransStockAllHoCabang = null;
            // Stays empty unless there are SELL keys; it is the source of LOCKING_CASH.
            IList<MyOfficeTransStock> MyListAllTransLockedBN_BN = new List<MyOfficeTransStock>();

            // Office rows with a Status column, from which CASH is derived. Because the list is
            // created here it is never null, so the null check in the currency loop always passes.
            IList<MyOfficeTransStock> MyListOfficeRekapTransStockAll = new List<MyOfficeTransStock>();
            string sql = "";

            sql = "exec SP_GetRekapNoWillInBN @UserName ='test', @UserOfficeCode ='officetest' ";
 
            using (SqlConnection osqlconn = new SqlConnection(connectionString))
            {
                SqlCommand OsqlCommand = new SqlCommand(sql, osqlconn);
                OsqlCommand.CommandType = System.Data.CommandType.Text;
                osqlconn.Open();
                var sqlResult = OsqlCommand.ExecuteReader();
                while (sqlResult.Read())
                {
                    var MyData = new MyOfficeTransStock();

                    // Convert.ToDecimal and Convert.ToInt32 throw on DBNull, so Mutation_account
                    // and Status must be non-null. A NULL text column becomes an empty string and
                    // then matches no currency or counterpart code.
                    MyData.Mutation_Account = Convert.ToDecimal(sqlResult["Mutation_account"]);
                    MyData.Status = Convert.ToInt32(sqlResult["Status"]);
                    MyData.Currency_Code = sqlResult["Currency_Code"].ToString();
                    MyData.CP_Code = sqlResult["CP_Code"].ToString();
                    MyListOfficeRekapTransStockAll.Add(MyData);
                }
            }

            // Stock for all offices, fetched once; each CIF later keeps only the rows whose
            // CP_Code equals its office's OfficeCode.
            MyListMyOfficeTransStockAllBN = new List<MyOfficeTransStockAll>();
            sql = "exec SP_GetRekapAccTypeStockTransAllOffice @OfficeCode='SMHO', @UserName ='test', @UserOfficeCode ='officetest' ";
            using (SqlConnection osqlconn = new SqlConnection(connectionString))
            {
                SqlCommand OsqlCommand = new SqlCommand(sql, osqlconn);
                OsqlCommand.CommandType = System.Data.CommandType.Text;
                OsqlCommand.CommandTimeout = 60;
                osqlconn.Open();
                var sqlResult = OsqlCommand.ExecuteReader();

                while (sqlResult.Read())
                {
                    var MyData = new MyOfficeTransStockAll();
                    // C2 is the amount column of this procedure. OfficeCode is stored in CP_Code
                    // so the per-CIF filter can compare it with the RefOffice OfficeCode.
                    MyData.Mutation_Account = Convert.ToDecimal(sqlResult["C2"]);
                    MyData.Currency_Code = sqlResult["Currency_Code"].ToString();
                    MyData.CP_Code = sqlResult["OfficeCode"].ToString();
                    MyListMyOfficeTransStockAllBN.Add(MyData);
                }
            }



            // Searched by Ref_Id for each CIF to get the OfficeCode that filters the BN and
            // transfer data.
            var AllOffice = m_RefOfficeRepository.GetRefOfficeAllList();

            // Daftar Locking       
            List<long> DaftarOffice_id = new List<long>();
            // Without a CIF list the id list stays empty and the per-CIF loop adds no rows.
            if (DaftarCifOffice != null)
            {
                DaftarOffice_id = DaftarCifOffice.Select(x => x.Id).ToList();

            }


            // BUY keys are passed to the no-locking query below; an empty LockingExtTrans gives an
            // empty key list.
            var qBuying = LockingExtTrans.Where(x => x.Value == "BUY").ToList();



            // One query for all CIF ids. The per-CIF figures later pick rows by CifRegId,
            // TransType_Code, Currency_Code and Status, so this list feeds OTW_STOCK, OTW_STOCKHO
            // and HUTANG_HO.
            IList<MyOfficeTransStockRekap> ListLockDaftarcif_NOBN_BUYS = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP(
                DaftarOffice_id, "001", DaftarKodeBN,
                qBuying.Select(x => x.Key).ToList()
            );

            // Unexecuted remittance balances for every office, fetched once and narrowed to one
            // office by OfficeCode inside the loop.
            var MutationTT = m_TrxRemitanceDRepository.GetUnexecutedBalanceAllOffice();


            foreach (var CifRegId in DaftarOffice_id)
            {
                // FirstOrDefault takes the first CIF with this id, so a repeated id yields
                // repeated rows for the same CIF.
                var currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
                var currentOffice = AllOffice.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();

                List<Account_Transaction> DaftarLokingmyCifs = null;
                // The locking queries take the full id list and the same keys on every iteration,
                // so every CIF gets the same locked transactions.
                if (LockingExtTrans.Count > 0)
                {
                    var qSelling = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    if (qSelling.Count > 0)
                    {
                        lockingsells = qSelling.Select(x => x.Key).ToList();
                        IList<Account_Transaction> ListLocked_SELLS_BN_LIST = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(DaftarOffice_id, "001", DaftarKodeBN, lockingsells);
                        // Keeps only locked transactions whose RefTrans_Code is one of the SELL
                        // keys.
                        DaftarLokingmyCifs = ListLocked_SELLS_BN_LIST != null ? ListLocked_SELLS_BN_LIST.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                        MyListAllTransLockedBN_BN = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);
                    }


                    var qBuyingLocked = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (qBuyingLocked.Count > 0)
                    {
                        lockingbuys = qBuyingLocked.Select(x => x.Key).ToList();
                        IList<Account_Transaction> ListLocked_BUYS_BN_LIST = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(DaftarOffice_id, "001", DaftarKodeBN, lockingbuys);
                        if (DaftarLokingmyCifs == null)
                        {
                            // BUY keys act as an exclusion: transactions whose RefTrans_Code is a
                            // BUY key are dropped. The BUY query result is used only when no SELL
                            // result exists; otherwise the SELL result is narrowed by the BUY keys
                            // instead.
                            DaftarLokingmyCifs = ListLocked_BUYS_BN_LIST != null ? ListLocked_BUYS_BN_LIST.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        }
                        else
                        {
                            DaftarLokingmyCifs = DaftarLokingmyCifs != null ? DaftarLokingmyCifs.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        }

                        
                    }

                }

                // Null when no locking applies, which leaves LOCKING_OTW at zero for every
                // currency of this CIF.
                var DaftarLokingmyCifs_BN = DaftarLokingmyCifs != null ? RekapOfficeBN_Statements(DaftarLokingmyCifs, base_currency, Currencies, currentcif.Id) : null;


                MyListMyOfficeTransStockAllHoCabang = new List<MyOfficeTransStockAll>();
                // The only procedure here parameterised per CIF, through @cifregid.
                sql = "exec SP_GetRekapHPHoCabang @cifregid = @cifregid, @UserName ='test', @UserOfficeCode ='officetest' ";
                using (SqlConnection osqlconn = new SqlConnection(connectionString))
                {
                    SqlCommand OsqlCommand = new SqlCommand(sql, osqlconn);
                    OsqlCommand.CommandType = System.Data.CommandType.Text;
                    OsqlCommand.Parameters.AddWithValue("@cifregid", currentcif.Id);
                    osqlconn.Open();
                    var sqlResult = OsqlCommand.ExecuteReader();

                    while (sqlResult.Read())
                    {
                        var MyData = new MyOfficeTransStockAll();
                        MyData.Mutation_Account = Convert.ToDecimal(sqlResult["C2"]);
                        MyData.AccType_Code = sqlResult["AccType_Code"].ToString();
                        MyData.Currency_Code = sqlResult["Currency_Code"].ToString();
                        // C3 holds the transaction type code; types "005" and "006" are read from
                        // it for the purchase amount.
                        MyData.TransType_Code = sqlResult["C3"].ToString();
                        MyListMyOfficeTransStockAllHoCabang.Add(MyData);
                    }
                }

                IList<Remitance_Balance_Unex_QTY> DaftarMutasiTransferHOCabang = null;
                IList<Remitance_Balance_Unex_QTY> DaftarMutasiTransferHBox = null;
                // Counterpart type "001" gets the ranger, agent and HBox data; other types only
                // get the BN and HOCabang transfer lists.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {
                    MyListMyOfficeTransStockAllBNOTW = new List<MyOfficeTransStockAll>();
                    // Replaces the empty list created on the line above with the filtered copy.
                    MyListMyOfficeTransStockAllBNOTW = MyListMyOfficeTransStockAllBN.Where(x => x.CP_Code == currentOffice.OfficeCode).ToList();


                    // The ranger and agent procedures take no office or currency filter. Each type
                    // "001" CIF reruns them, and the currency loop later reads the first row per
                    // currency.
                    MyListMyOfficeTransStockAllRanger = new List<MyOfficeTransStockAll>();
                    sql = "exec SP_GetRekapAccTypeCodeRanger @UserName ='test', @UserOfficeCode ='officetest' ";
                    using (SqlConnection osqlconn = new SqlConnection(connectionString))
                    {
                        SqlCommand OsqlCommand = new SqlCommand(sql, osqlconn);
                        OsqlCommand.CommandType = System.Data.CommandType.Text;
                        OsqlCommand.CommandTimeout = 60;
                        osqlconn.Open();
                        var sqlResult = OsqlCommand.ExecuteReader();

                        while (sqlResult.Read())
                        {
                            var MyData = new MyOfficeTransStockAll();
                            MyData.Mutation_Account = Convert.ToDecimal(sqlResult["C2"]);
                            MyData.Currency_Code = sqlResult["Currency_Code"].ToString();
                            MyListMyOfficeTransStockAllRanger.Add(MyData);
                        }
                    }


                    MyListMyOfficeTransStockAllAgeny = new List<MyOfficeTransStockAll>();
                    sql = "exec SP_GetRekapAccTypeCodeAgent @UserName ='test', @UserOfficeCode ='officetest' ";
                    using (SqlConnection osqlconn = new SqlConnection(connectionString))
                    {
                        SqlCommand OsqlCommand = new SqlCommand(sql, osqlconn);
                        OsqlCommand.CommandType = System.Data.CommandType.Text;
                        OsqlCommand.CommandTimeout = 60;
                        osqlconn.Open();
                        var sqlResult = OsqlCommand.ExecuteReader();

                        while (sqlResult.Read())
                        {
                            var MyData = new MyOfficeTransStockAll();
                            MyData.Mutation_Account = Convert.ToDecimal(sqlResult["C2"]);
                            MyData.Currency_Code = sqlResult["Currency_Code"].ToString();
                            MyListMyOfficeTransStockAllAgeny.Add(MyData);
                        }
                    }


                    DaftarMutasiTransferHOCabang = MutationTT.Where(x => x.OfficeCode == currentOffice.OfficeCode).ToList();
                    // Loaded only for type "001". For other types it stays null, so mutationHBOX
                    // stays zero.
                    DaftarMutasiTransferHBox = m_TrxRemitanceDRepository.GetUnexecutedBalance_internal(currentOffice.OfficeCode);
                }


                // Same BN and transfer filtering as the "001" branch, without the ranger, agent
                // and HBox data.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                {
                    MyListMyOfficeTransStockAllBNOTW = MyListMyOfficeTransStockAllBN.Where(x => x.CP_Code == currentOffice.OfficeCode).ToList();
                    DaftarMutasiTransferHOCabang = MutationTT.Where(x => x.OfficeCode == currentOffice.OfficeCode).ToList();
                }

                decimal CASHSTOCKBN = 0;
                decimal CASHSTOCKBN_LOCK = 0;
                StockOffice_ByStatement CurDaftarKode = null;



                // The accumulators are reset at the top of each pass, so nothing carries over from
                // the previous currency or CIF.
                foreach (string currcode in Currencies)
                {



                    CurDaftarKode = new StockOffice_ByStatement();
                    CurDaftarKode.Curr_Code = currcode;
                    CurDaftarKode.CIFRegId = currentcif.Id;
                    CurDaftarKode.CIFNumber = currentcif.CIF_Number;
                    // The counterpart code set here is the same code matched against CP_Code when
                    // CASH is summed.
                    CurDaftarKode.Office_Code = currentcif.CounterPart.CP_Code;

                    CASHSTOCKBN = 0;
                    CASHSTOCKBN_LOCK = 0;

                    var officecpcode = currentcif.CounterPart.CP_Code;
                    if (MyListOfficeRekapTransStockAll != null)
                    {
                        // Each status adds only the first matching row, not the sum of all
                        // matches. Example: ON_HAND 100, TO_COUNTERPART 20 and no AFTER_CUTOFF row
                        // give 120. The leading + is unary and changes nothing.
                        CASHSTOCKBN = +MyListOfficeRekapTransStockAll.Where(x => x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.ON_HAND && x.CP_Code == officecpcode)
                                           .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                       + MyListOfficeRekapTransStockAll.Where(x => x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.TO_COUNTERPART && x.CP_Code == officecpcode)
                                           .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                       + MyListOfficeRekapTransStockAll.Where(x => x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.AFTER_CUTOFF && x.CP_Code == officecpcode)
                                           .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                       ;

                        // Reads the same three statuses from the locked SELL transactions. The
                        // result goes to LOCKING_CASH, which does not enter REKAP.
                        if (lockingsells.Count > 0)
                        {
                            CASHSTOCKBN_LOCK = CASHSTOCKBN_LOCK + MyListAllTransLockedBN_BN.Where(x => x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.ON_HAND && x.CP_Code == officecpcode)
                                           .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                       + MyListAllTransLockedBN_BN.Where(x => x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.TO_COUNTERPART && x.CP_Code == officecpcode)
                                           .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                       + MyListAllTransLockedBN_BN.Where(x => x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.AFTER_CUTOFF && x.CP_Code == officecpcode)
                                           .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                       ;
                        }

                    }

                    CurDaftarKode.CASH = CASHSTOCKBN;
                    CurDaftarKode.LOCKING_CASH = CASHSTOCKBN_LOCK;


                    // For the base currency this block is skipped, so only CASH, LOCKING_CASH and
                    // the balance columns below are set by this method.
                    if (currcode != base_currency)
                    {
                        var BN_OTW_REKAP = 0m;
                        var LOCKING_BN_OTW_REKAP = 0m;
                        // Adds the first IN_COUNTERPART_STOCK row for each of seven transaction
                        // type codes for this CIF and currency. Example: 013 gives 50, 005 gives
                        // 30 and the rest are absent, so OTW_STOCK is 80.
                        BN_OTW_REKAP = ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                     + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                     + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                     + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                     + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                     + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                     + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                    ;


                        CurDaftarKode.OTW_STOCK = BN_OTW_REKAP;




                        if (DaftarLokingmyCifs_BN != null)
                        {
                            // Adds up GetRekapBN over every code in DaftarKodeBNOTW; the total is
                            // stored in LOCKING_OTW but is not part of REKAP.
                            foreach (var myTransType in DaftarKodeBNOTW)
                            {
                                LOCKING_BN_OTW_REKAP = LOCKING_BN_OTW_REKAP + GetRekapBN(DaftarLokingmyCifs_BN, myTransType, currentcif.Id, currcode, (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK);
                            }
                        }

                        CurDaftarKode.LOCKING_OTW = LOCKING_BN_OTW_REKAP;


                        // Both branches assign the same type "016" IN_COUNTERPART_STOCK value, so
                        // the counterpart type does not change OTW_STOCKHO.
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            CurDaftarKode.OTW_STOCKHO = ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                        else { CurDaftarKode.OTW_STOCKHO = ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault(); }

                        // Adds the first rows of types 016, 005 and 006 for ON_HAND and
                        // AFTER_CUTOFF, plus type 016 for IN_COUNTERPART_STOCK and TO_COUNTERPART.
                        // The 016 IN_COUNTERPART_STOCK term equals OTW_STOCKHO, so after the sign
                        // flip it cancels out against OTW_STOCKHO in REKAP.
                        var HPHO_REKAP = ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.ON_HAND).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.ON_HAND).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.ON_HAND).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()

                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.AFTER_CUTOFF).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.AFTER_CUTOFF).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.AFTER_CUTOFF).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()

                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.IN_COUNTERPART_STOCK).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                         + ListLockDaftarcif_NOBN_BUYS.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == (int)StatusMataUangOfficeTrans.TO_COUNTERPART).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        ;




                        // Purchase side from the HoCabang procedure: the first row of type 005
                        // plus the first row of type 006 for this currency.
                        var MyMyListMyOfficeTransStockAllBN_Purchase = MyListMyOfficeTransStockAllHoCabang.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                               + MyListMyOfficeTransStockAllHoCabang.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // Works out to purchase minus HPHO_REKAP. Example: HPHO_REKAP 500 and
                        // purchase 200 give (500 - 200) * -1 = -300.
                        CurDaftarKode.HUTANG_HO = (HPHO_REKAP + MyMyListMyOfficeTransStockAllBN_Purchase * decimal.MinusOne) * decimal.MinusOne;

                        decimal MynMyListMyOfficeTransStockAllBN = 0;
                        // Both conditions read the same value, so for any counterpart type this is
                        // the first BN row for the office and currency.
                        if(currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") MynMyListMyOfficeTransStockAllBN = MyListMyOfficeTransStockAllBNOTW.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001") MynMyListMyOfficeTransStockAllBN = MyListMyOfficeTransStockAllBNOTW.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        CurDaftarKode.HUTANG_PIUTANG_EKS = MynMyListMyOfficeTransStockAllBN;

                        // Example: CASH 120, HUTANG_HO -300, HUTANG_PIUTANG_EKS 40, OTW_STOCKHO 10
                        // and OTW_STOCK 80 give REKAP -50. The locking columns are left out.
                        CurDaftarKode.REKAP = CurDaftarKode.CASH + CurDaftarKode.HUTANG_HO + CurDaftarKode.HUTANG_PIUTANG_EKS + CurDaftarKode.OTW_STOCKHO + CurDaftarKode.OTW_STOCK;



                    }

                    decimal mutationHOCBALANCEPLUS = 0;
                    decimal mutationHOCBALANCEMINUS = 0;
                    decimal mutationHOCBALANCE = 0;
                    // Open transfer quantity is the BUY row's QTY minus Exec_QTY, less the SELL
                    // row's QTY minus Exec_QTY. Example: BUY 1000 with 400 executed and SELL 300
                    // with 100 executed give 600 - 200 = 400.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && DaftarMutasiTransferHOCabang != null)
                    {
                        mutationHOCBALANCEPLUS = DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        mutationHOCBALANCEMINUS = ((DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * decimal.MinusOne);
                        mutationHOCBALANCE = mutationHOCBALANCEPLUS + mutationHOCBALANCEMINUS;
                    }

                    // Same formula for the other counterpart types. Both branches always assign
                    // the transfer list, so every CIF gets this balance.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001" && DaftarMutasiTransferHOCabang != null)
                    {
                        mutationHOCBALANCEPLUS = +DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        mutationHOCBALANCEMINUS = ((DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - DaftarMutasiTransferHOCabang.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * decimal.MinusOne);
                        mutationHOCBALANCE = mutationHOCBALANCEPLUS + mutationHOCBALANCEMINUS;
                    }

                    decimal mutationHBOXPLUS = 0;
                    decimal mutationHBOXMINUS = 0;
                    decimal mutationHBOX = 0;
                    // HBox uses the same BUY-minus-SELL open quantity and applies only to type
                    // "001", because its list is null otherwise.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && DaftarMutasiTransferHBox != null)
                    {
                        mutationHBOXPLUS = DaftarMutasiTransferHBox.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - DaftarMutasiTransferHBox.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault();
                        mutationHBOXMINUS = ((DaftarMutasiTransferHBox.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty(0).FirstOrDefault() - DaftarMutasiTransferHBox.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty(0).FirstOrDefault()) * decimal.MinusOne);
                        mutationHBOX = mutationHBOXPLUS + mutationHBOXMINUS;
                    }


                    decimal rangerbalance = 0;
                    // The first ranger row for the currency, or zero for other counterpart types.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") rangerbalance = MyListMyOfficeTransStockAllRanger.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    CurDaftarKode.RANGER_BALANCE = rangerbalance;

                    decimal mutationagentbalance = 0;
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") mutationagentbalance = MyListMyOfficeTransStockAllAgeny.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    // Flips the sign of the agent row and adds the open HOCabang and HBox
                    // quantities. Example: agent 70, HOCabang 400 and HBox 0 give 330. For types
                    // other than "001" this equals the HOCabang quantity alone.
                    CurDaftarKode.AGENT_BALANCE = mutationagentbalance * decimal.MinusOne + mutationHOCBALANCE + mutationHBOX;

                    decimal ttbalance = 0;

                    // ttbalance is never reassigned, so TT_BALANCE is always zero.
                    CurDaftarKode.TT_BALANCE = ttbalance * decimal.MinusOne;


                    // Only when isEOD is set and the type is "001" are TT, agent and ranger
                    // balances added. For the base currency they are added to a REKAP that this
                    // method did not set.
                    if (isEOD && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                    {
                        CurDaftarKode.REKAP = CurDaftarKode.REKAP + CurDaftarKode.TT_BALANCE
                                            + CurDaftarKode.AGENT_BALANCE
                                            + CurDaftarKode.RANGER_BALANCE;
                    }

                    // Added once per currency, so the result is ordered by CIF and then by
                    // Currencies.
                    Result.Add(CurDaftarKode);
                }
            }

            return Result;
        }
    }
}
