/*
 * Builds a dated foreign-currency stock recap with one StockOffice_ByStatement row for each CIF in
 * the supplied list and each requested currency. Data that is the same for every CIF is loaded
 * once before the CIF loop: starting stock rows from a stored procedure, the office table, and the
 * account transactions without locking for all CIF ids. Inside the loop, each CIF gets its own
 * locking transactions, its own stock query, and office balances picked by its counterpart type
 * code "001" or any other code. The loaded rows are then reduced per currency into the row's
 * columns, and REKAP adds those columns together. The isEOD flag only affects "001" counterparts,
 * where it decides whether the ranger, agent and TT balances are added to REKAP.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.DAL.Interface;
using Dalrilin.Exception;
using Dalrilin.DomainModel;
using LangResource;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        #region rekap KYC FX

        /// <summary>
        /// The list comes out ordered by CIF and then by currency, in the order of DaftarCifOffice
        /// and Currencies. A null DaftarCifOffice leaves the CIF id list empty, so the loop never
        /// runs and an empty list is returned. LockingExtTrans maps transaction codes to "SELL" or
        /// "BUY"; those two values are the only ones this method reads.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_ALLQP_withDT(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans, DateTime dt)
        {
            List<StockOffice_ByStatement> doResult = new List<StockOffice_ByStatement>();
            // These three lists are declared outside the CIF loop and are refilled inside it for
            // each CIF. The ranger/TT and agent lists are only read when the CIF's counterpart
            // type is "001", the same case in which they are refilled.
            IList<MyOfficeTransStockAll> MsOfficeStockRangerLemci = null;
            IList<MyOfficeTransStockAll> MsOfficeStockTTLemci = null;
            IList<MyOfficeTransStockAll> MsOfficeStockAgentLemci = null;

            // These are declared outside the loop, so values set for one CIF stay in place for the
            // next. Both are rebuilt from the same LockingExtTrans on every pass, so in practice
            // they are the same for every CIF.
            List<string> lockingsells = new List<string>();
            List<string> lockingbuys = new List<string>();

            IList<MyOfficeTransStock> counteroffstock_locking = new List<MyOfficeTransStock>();
            // Starting stock rows for every counterpart, loaded once. Each CIF's row is later
            // found by matching CP_Code.
            IList<MyOfficeTransStock> ll_base_currencystock_start = new List<MyOfficeTransStock>();

            string q;

            // The date is sent as a yyyyMMdd text literal. The same formatting is used by every
            // stored-procedure call in this method.
            q = "exec SP_GetRekapNoWillInBN_withDT @dt ='" + Convert.ToDateTime(dt).ToString("yyyyMMdd") + "', @UserName ='test', @UserOfficeCode ='officetest' ";
            // Each query opens its own connection, and the using block closes it once the reader
            // loop ends.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmdd = new SqlCommand(q, connection);
                cmdd.CommandType = CommandType.Text;
                connection.Open();
                SqlDataReader reader = cmdd.ExecuteReader();
                while (reader.Read())
                {
                    MyOfficeTransStock MsOfficeStockStart = new MyOfficeTransStock();
                    // Convert.ToDecimal and Convert.ToInt32 throw on a DBNull column, so the
                    // procedure has to return non-null Mutation_account and Status values.
                    MsOfficeStockStart.Mutation_Account = Convert.ToDecimal(reader["Mutation_account"]);
                    MsOfficeStockStart.Status = Convert.ToInt32(reader["Status"]);
                    MsOfficeStockStart.Currency_Code = reader["Currency_Code"].ToString();
                    MsOfficeStockStart.CP_Code = reader["CP_Code"].ToString();

                    ll_base_currencystock_start.Add(MsOfficeStockStart);
                }
            }

            // Loaded once and searched per CIF to find the office whose RefOfficeId equals the
            // CIF's Ref_Id.
            IList<RefOffice> OfficeRepository = m_RefOfficeRepository.GetRefOfficeAllList();

            List<long> cifids = new List<long>();

            if (DaftarCifOffice != null)
            {
                // CIF ids are taken in list order. If an id appears twice, the loop runs twice for
                // it and the result gets duplicate rows.
                cifids = DaftarCifOffice.Select(x => x.Id).ToList();
            }
            // Loaded once for all CIFs with account type "001". The codes keyed as "BUY" in
            // LockingExtTrans are passed to the repository call. Later sums filter this list by
            // CifRegId, currency, transaction type and status.
            var transcifidnolocking = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP_withDT(cifids, "001", DaftarKodeBN,
                LockingExtTrans.Where(x => x.Value == "BUY").ToList().Select(x => x.Key).ToList(), dt);

            Dalrilin.DomainModel.Organization.RefOffice currentoffice;
            List<Account_Transaction> locktranssells;

            Dictionary<string, decimal> dlockingbuys;

            IList<MyOfficeTransStockAll> hphocabang;
            string q2;

            IList<Remitance_Balance_Unex_QTY> LL_Valas_PendingOrderUnexBalance;

            IList<Remitance_Balance_Unex_QTY> LL_Valas_PendingOrderUnexBalance_internal;

            List<KeyValuePair<string, string>> filterofflocksell;
            List<KeyValuePair<string, string>> filterofflockbuy;

            // Every value computed below is rebuilt for each CIF. The only things carried over
            // between passes are the variables declared before the loop.
            foreach (var CifRegId in cifids)
            {
                // A match always exists here, because the ids were taken from this same list. With
                // duplicate ids, the first entry is used.
                var currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
                currentoffice = OfficeRepository.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();

                // Reset for each CIF so that a CIF with no locking entries gets a null
                // dlockingbuys and LOCKING_OTW stays 0.
                locktranssells = null;
                if (LockingExtTrans.Count > 0)
                {

                    // Sell-side locking: the repository is asked for all CIF ids, and the result
                    // is then narrowed to transactions whose RefTrans_Code is one of the SELL
                    // keys.
                    filterofflocksell = LockingExtTrans.Where(x => x.Value == "SELL").ToList();

                    if (filterofflocksell.Count > 0)
                    {
                        lockingsells = filterofflocksell.Select(x => x.Key).ToList();

                        var transciflocksell = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking_withDT(cifids,
                            "001", DaftarKodeBN, lockingsells, dt);
                        locktranssells = transciflocksell != null ? transciflocksell.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;

                        // Locking stock rows for the SELL codes. They are read only when
                        // lockingsells is non-empty, and they go into LOCKING_CASH.
                        counteroffstock_locking = m_ACCTransRepository.GetOfficeTransStock_Locking_QP_withDT(lockingsells, dt);
                    }

                    filterofflockbuy = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (filterofflockbuy.Count > 0)
                    {
                        lockingbuys = filterofflockbuy.Select(x => x.Key).ToList();

                        var transciflockbuy = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking_withDT(cifids,
                            "001", DaftarKodeBN, lockingbuys, dt);
                        // If there was no SELL entry, the buy-side repository result is used,
                        // keeping only transactions whose RefTrans_Code is not a BUY key.
                        if (locktranssells == null)
                        {
                            locktranssells = transciflockbuy != null ? transciflockbuy.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        }
                        else
                        {
                            // If there was a SELL result, BUY-key transactions are removed from
                            // it. The buy-side query result is not used in this case.
                            locktranssells = locktranssells != null ? locktranssells.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        }
                    }
                }

                // Passes the current CIF id along with the filtered locking list. Later,
                // GetRekapBN reads the returned dictionary to build LOCKING_OTW.
                dlockingbuys = locktranssells != null ? RekapOfficeBN_Statements(locktranssells, base_currency, Currencies, currentcif.Id) : null;

                hphocabang = new List<MyOfficeTransStockAll>();
                // Per-CIF query. Its columns C2 and C3 are read below as the amount and the
                // transaction type code.
                q2 = "exec SP_GetRekapHPHoCabang_withDT @dt ='" + Convert.ToDateTime(dt).ToString("yyyyMMdd") +
                    "', @cifregid =" + currentcif.Id.ToString() + ", @UserName ='test', @UserOfficeCode ='officetest' ";

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    SqlCommand cmdd = new SqlCommand(q2, connection);
                    cmdd.CommandType = CommandType.Text;
                    connection.Open();
                    SqlDataReader reader = cmdd.ExecuteReader();
                    while (reader.Read())
                    {
                        MyOfficeTransStockAll MsOfficeStock = new MyOfficeTransStockAll();
                        // C3 is stored as TransType_Code so that the stockvalassells step can pick
                        // out types "005" and "006".
                        MsOfficeStock.Mutation_Account = Convert.ToDecimal(reader["C2"]);
                        MsOfficeStock.AccType_Code = reader["AccType_Code"].ToString();
                        MsOfficeStock.Currency_Code = reader["Currency_Code"].ToString();
                        MsOfficeStock.TransType_Code = reader["C3"].ToString();

                        hphocabang.Add(MsOfficeStock);
                    }
                }

                // Cleared for each CIF so that the unexecuted balances below do not reuse the
                // previous CIF's office lists. The internal list stays null unless the counterpart
                // type is "001".
                LL_Valas_PendingOrderUnexBalance = null;
                LL_Valas_PendingOrderUnexBalance_internal = null;

                // Counterpart type "001" loads three office-level balance lists and both the dated
                // external and the dated internal unexecuted order lists.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {

                    #region retrieve Ranger and Lemci balance

                    MsOfficeStockRangerLemci = new List<MyOfficeTransStockAll>();
                    // @OfficeCode is bound as a real SqlParameter inside the EXEC text. A null
                    // OfficeCode is sent as an empty string.
                    q = "exec SP_GetRekapAccTypeStockTrans_withDT @dt ='" + Convert.ToDateTime(dt).ToString("yyyyMMdd") +
                    "', @OfficeCode = @OfficeCode, @UserName ='test', @UserOfficeCode ='officetest' ";

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        SqlCommand cmdd = new SqlCommand(q, connection);
                        cmdd.CommandType = CommandType.Text;
                        cmdd.CommandTimeout = 60;
                        // This and the next two queries use a 60-second command timeout. The other
                        // queries in this method keep the SqlCommand default.
                        cmdd.Parameters.AddWithValue("@OfficeCode", (object)currentoffice.OfficeCode ?? string.Empty);
                        connection.Open();
                        SqlDataReader reader = cmdd.ExecuteReader();
                        while (reader.Read())
                        {
                            MyOfficeTransStockAll MsOfficeStock = new MyOfficeTransStockAll();
                            MsOfficeStock.Mutation_Account = Convert.ToDecimal(reader["C2"]);
                            MsOfficeStock.Currency_Code = reader["Currency_Code"].ToString();

                            MsOfficeStockRangerLemci.Add(MsOfficeStock);
                        }
                    }

                    MsOfficeStockTTLemci = new List<MyOfficeTransStockAll>();
                    // Fills the list that becomes RANGER_BALANCE. It takes no office code, so
                    // every "001" CIF gets the same rows for the same date.
                    q = "exec SP_GetRekapAccTypeCodeRanger_withDT @dt ='" + Convert.ToDateTime(dt).ToString("yyyyMMdd") +
                    "', @UserName ='test', @UserOfficeCode ='officetest' ";

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        SqlCommand cmdd = new SqlCommand(q, connection);
                        cmdd.CommandType = CommandType.Text;
                        cmdd.CommandTimeout = 60;
                        connection.Open();
                        SqlDataReader reader = cmdd.ExecuteReader();
                        while (reader.Read())
                        {
                            MyOfficeTransStockAll MsOfficeStock = new MyOfficeTransStockAll();
                            MsOfficeStock.Mutation_Account = Convert.ToDecimal(reader["C2"]);
                            MsOfficeStock.Currency_Code = reader["Currency_Code"].ToString();

                            MsOfficeStockTTLemci.Add(MsOfficeStock);
                        }
                    }


                    MsOfficeStockAgentLemci = new List<MyOfficeTransStockAll>();
                    // Fills the list that is negated into AGENT_BALANCE. Like the ranger query, it
                    // takes no office code.
                    q = "exec SP_GetRekapAccTypeCodeAgent_withDT @dt ='" + Convert.ToDateTime(dt).ToString("yyyyMMdd") +
                    "', @UserName ='test', @UserOfficeCode ='officetest' ";

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        SqlCommand cmdd = new SqlCommand(q, connection);
                        cmdd.CommandType = CommandType.Text;
                        cmdd.CommandTimeout = 60;
                        connection.Open();
                        SqlDataReader reader = cmdd.ExecuteReader();
                        while (reader.Read())
                        {
                            MyOfficeTransStockAll MsOfficeStock = new MyOfficeTransStockAll();
                            MsOfficeStock.Mutation_Account = Convert.ToDecimal(reader["C2"]);
                            MsOfficeStock.Currency_Code = reader["Currency_Code"].ToString();

                            MsOfficeStockAgentLemci.Add(MsOfficeStock);
                        }
                    }

                    // Both unexecuted order lists are per office. The internal one is used only
                    // for type "001".
                    LL_Valas_PendingOrderUnexBalance = m_TrxRemitanceDRepository.GetUnexecutedBalance_withDT(dt, currentoffice.OfficeCode);
                    LL_Valas_PendingOrderUnexBalance_internal = m_TrxRemitanceDRepository.GetUnexecutedBalance_internal_withDT(dt, currentoffice.OfficeCode);


                    #endregion

                }

                // All other counterpart types load only the office stock list and the undated
                // unexecuted list, which is called without dt.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                {
                    MsOfficeStockRangerLemci = new List<MyOfficeTransStockAll>();

                    q = "exec SP_GetRekapAccTypeStockTrans_withDT @dt ='" + Convert.ToDateTime(dt).ToString("yyyyMMdd") +
                    "', @OfficeCode = @OfficeCode, @UserName ='test', @UserOfficeCode ='officetest' ";

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        SqlCommand cmdd = new SqlCommand(q, connection);
                        cmdd.CommandType = CommandType.Text;
                        cmdd.CommandTimeout = 60;
                        cmdd.Parameters.AddWithValue("@OfficeCode", (object)currentoffice.OfficeCode ?? string.Empty);
                        connection.Open();
                        SqlDataReader reader = cmdd.ExecuteReader();
                        while (reader.Read())
                        {
                            MyOfficeTransStockAll MsOfficeStock = new MyOfficeTransStockAll();
                            MsOfficeStock.Mutation_Account = Convert.ToDecimal(reader["C2"]);
                            MsOfficeStock.Currency_Code = reader["Currency_Code"].ToString();

                            MsOfficeStockRangerLemci.Add(MsOfficeStock);
                        }
                    }

                    // This overload takes no date, unlike the "001" branch, which passes dt.
                    LL_Valas_PendingOrderUnexBalance = m_TrxRemitanceDRepository.GetUnexecutedBalance(currentoffice.OfficeCode);
                }

                decimal rekaphp, rekaphpstock;
                StockOffice_ByStatement TmpSingleResult = null;

                // One result row is created per currency, the base currency included. The
                // base-currency row skips the block that sets the OTW, HUTANG and REKAP columns.
                foreach (string currcode in Currencies)
                {
                    TmpSingleResult = new StockOffice_ByStatement();
                    TmpSingleResult.Curr_Code = currcode;
                    TmpSingleResult.CIFRegId = currentcif.Id;
                    TmpSingleResult.CIFNumber = currentcif.CIF_Number;
                    // Office_Code is filled with the counterpart's CP_Code. The same value is used
                    // below to match the starting stock rows.
                    TmpSingleResult.Office_Code = currentcif.CounterPart.CP_Code;

                    rekaphp = 0;
                    rekaphpstock = 0;

                    var officecpcode = currentcif.CounterPart.CP_Code;

                    if (ll_base_currencystock_start != null)
                    {

                        // Each status term takes the first matching row's Mutation_Account, or 0
                        // if none matches. It is not a sum over all rows. For example, status 1 =
                        // 100, status 3 = -20 and no status 4 row gives CASH 80.
                        rekaphp = ll_base_currencystock_start.Where(x => x.Currency_Code == currcode && x.Status == 1 &&
                               x.CP_Code == officecpcode).
                               Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                               ll_base_currencystock_start.Where(x => x.Currency_Code == currcode && x.Status == 3 &&
                               x.CP_Code == officecpcode).
                               Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                                ll_base_currencystock_start.Where(x => x.Currency_Code == currcode && x.Status == 4 &&
                               x.CP_Code == officecpcode).
                               Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // LOCKING_CASH is non-zero only when SELL locking codes exist. It uses the
                        // same first-row-per-status rule as CASH.
                        if (lockingsells.Count > 0)
                        {

                            rekaphpstock += counteroffstock_locking.Where(x => x.Currency_Code == currcode && x.Status == 1 &&
                                    x.CP_Code == officecpcode).
                                    Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                            rekaphpstock += counteroffstock_locking.Where(x => x.Currency_Code == currcode && x.Status == 3 &&
                                    x.CP_Code == officecpcode).
                                    Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                            rekaphpstock += counteroffstock_locking.Where(x => x.Currency_Code == currcode && x.Status == 4 &&
                                       x.CP_Code == officecpcode).
                                       Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        }
                    }

                    TmpSingleResult.CASH = rekaphp;
                    TmpSingleResult.LOCKING_CASH = rekaphpstock;

                    // Transaction-based columns are computed only for currencies other than
                    // base_currency.
                    if (currcode != base_currency)
                    {

                        decimal hpsalesto, hpsales, hppurchasesto, stockvalassells, lockingsto;

                        lockingsto = 0;

                        #region spec stock

                        // OTW_STOCK adds the first status-2 amount of each of the types 013, 001,
                        // 002, 017, 004, 005 and 006 for this CIF and currency. Each missing type
                        // adds 0.
                        hpsalesto = transcifidnolocking.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                               transcifidnolocking.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                               transcifidnolocking.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                               transcifidnolocking.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                                 transcifidnolocking.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                                     transcifidnolocking.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                               + transcifidnolocking.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        TmpSingleResult.OTW_STOCK = hpsalesto;

                        // dlockingbuys is null when no locking transactions exist, and then
                        // LOCKING_OTW stays 0.
                        if (dlockingbuys != null)
                        {
                            foreach (string currcodeofftrans in DaftarKodeBNOTW)
                            {
                                // Adds one GetRekapBN result for each code in DaftarKodeBNOTW,
                                // always with the final argument 2.
                                hppurchasesto = GetRekapBN(dlockingbuys, currcodeofftrans, currentcif.Id, currcode, 2);

                                lockingsto += hppurchasesto;
                            }
                        }

                        TmpSingleResult.LOCKING_OTW = lockingsto;

                        // Both branches compute OTW_STOCKHO the same way, from the first type
                        // "016", status 2 amount.
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                        {
                            TmpSingleResult.OTW_STOCKHO = transcifidnolocking.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
                        else
                        {
                            TmpSingleResult.OTW_STOCKHO = transcifidnolocking.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }

                        // hpsales adds type 016 at statuses 1, 2, 3 and 4, and types 005 and 006
                        // at statuses 1 and 4. Each term is again the first matching row, or 0.
                        hpsales = transcifidnolocking.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                              transcifidnolocking.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                              transcifidnolocking.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                        transcifidnolocking.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                        transcifidnolocking.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                              transcifidnolocking.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id &&
                               x.Currency_Code == currcode && x.Status == 4).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                              transcifidnolocking.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                              transcifidnolocking.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id &&
                              x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // Reads the per-CIF query rows of types 005 and 006 for this currency.
                        stockvalassells =
                            hphocabang.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005").
                            Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                            hphocabang.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006").
                            Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        // This works out to stockvalassells minus hpsales. For example, hpsales
                        // 500 and stockvalassells 200 give HUTANG_HO -300.
                        TmpSingleResult.HUTANG_HO = (hpsales + stockvalassells * -1) * -1;

                        // For both counterpart kinds, the value comes from the office stock list
                        // loaded in that kind's branch.
                        decimal balitt = 0;
                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                            balitt = MsOfficeStockRangerLemci.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                            balitt = MsOfficeStockRangerLemci.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                        TmpSingleResult.HUTANG_PIUTANG_EKS = balitt;

                        // The non-base REKAP is CASH + HUTANG_HO + HUTANG_PIUTANG_EKS +
                        // OTW_STOCKHO + OTW_STOCK. LOCKING_CASH and LOCKING_OTW are stored but not
                        // added.
                        TmpSingleResult.REKAP = TmpSingleResult.CASH + TmpSingleResult.HUTANG_HO + TmpSingleResult.HUTANG_PIUTANG_EKS +
                                 TmpSingleResult.OTW_STOCKHO + TmpSingleResult.OTW_STOCK;

                        #endregion spec
                    }

                    decimal unexecutedbalance, unexecutedbalance_int, unexecutedbalance_int_end;
                    decimal rangervalasbalance, agentvalasbalance, tttocbalance;
                    unexecutedbalance = 0;
                    unexecutedbalance_int = 0;
                    unexecutedbalance_int_end = 0;

                    #region retrieve avaiable data external
                    // The external unexecuted balance is the remaining BUY quantity minus the
                    // remaining SELL quantity. For example, BUY 1000 with 400 executed and SELL
                    // 300 with 100 executed gives 600 + (-200) = 400.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && LL_Valas_PendingOrderUnexBalance != null)
                    {
                        unexecutedbalance_int = LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).
                                   DefaultIfEmpty(0).FirstOrDefault() -
                               LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).
                               DefaultIfEmpty(0).FirstOrDefault();

                        unexecutedbalance_int_end = (LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).
                                   DefaultIfEmpty(0).FirstOrDefault() -
                                LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).
                                   DefaultIfEmpty(0).FirstOrDefault()) * -1;

                        // When the list is null, unexecutedbalance keeps the 0 set above.
                        unexecutedbalance = unexecutedbalance_int + unexecutedbalance_int_end;
                    }

                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001" && LL_Valas_PendingOrderUnexBalance != null)
                    {
                        unexecutedbalance_int = LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).
                                   DefaultIfEmpty(0).FirstOrDefault() -
                               LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).
                               DefaultIfEmpty(0).FirstOrDefault();

                        unexecutedbalance_int_end = (LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).
                                   DefaultIfEmpty(0).FirstOrDefault() -
                                LL_Valas_PendingOrderUnexBalance.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).
                                   DefaultIfEmpty(0).FirstOrDefault()) * -1;

                        unexecutedbalance = unexecutedbalance_int + unexecutedbalance_int_end;
                    }

                    // The two partial values are reset so the external amounts are not counted
                    // again in AGENT_BALANCE. From here on they hold only the internal amounts.
                    unexecutedbalance_int = 0;
                    unexecutedbalance_int_end = 0;

                    // The internal list is loaded only for type "001", so for other types both
                    // internal terms stay 0.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && LL_Valas_PendingOrderUnexBalance_internal != null)
                    {
                        unexecutedbalance_int = LL_Valas_PendingOrderUnexBalance_internal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).
                                   DefaultIfEmpty(0).FirstOrDefault() -
                               LL_Valas_PendingOrderUnexBalance_internal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).
                               DefaultIfEmpty(0).FirstOrDefault();

                        unexecutedbalance_int_end = (LL_Valas_PendingOrderUnexBalance_internal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).
                                   DefaultIfEmpty(0).FirstOrDefault() -
                                LL_Valas_PendingOrderUnexBalance_internal.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).
                                   DefaultIfEmpty(0).FirstOrDefault()) * -1;
                    }
                    #endregion 

                    rangervalasbalance = 0;
                    agentvalasbalance = 0;
                    tttocbalance = 0;

                    // The ranger and agent lists are read only for "001". For other types, both
                    // balances remain 0.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        rangervalasbalance = MsOfficeStockTTLemci.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    TmpSingleResult.RANGER_BALANCE = rangervalasbalance;

                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                        agentvalasbalance = MsOfficeStockAgentLemci.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

                    // The agent amount is negated, then the external net and the internal BUY and
                    // SELL remainders are added. For other counterpart types this is just the
                    // external unexecuted net.
                    TmpSingleResult.AGENT_BALANCE = (agentvalasbalance * -1) + unexecutedbalance +
                        unexecutedbalance_int + unexecutedbalance_int_end;

                    TmpSingleResult.TT_BALANCE = tttocbalance * -1;

                    // For "001", these balances reach REKAP only during an EOD run. Outside EOD
                    // they are still stored in their own columns.
                    if (isEOD == true && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code ==
                        "001")
                    {
                        TmpSingleResult.REKAP = TmpSingleResult.REKAP + TmpSingleResult.TT_BALANCE + TmpSingleResult.AGENT_BALANCE + TmpSingleResult.RANGER_BALANCE;
                    }

                    // For other counterpart types, AGENT_BALANCE is always added to REKAP, whether
                    // or not this is an EOD run.
                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code !=
                       "001")
                    {
                        TmpSingleResult.REKAP = TmpSingleResult.REKAP + TmpSingleResult.AGENT_BALANCE;
                    }

                    // Each row is added after all its columns and REKAP have been set, so the list
                    // grows in CIF-then-currency order.
                    doResult.Add(TmpSingleResult);
                }


            }

            // The list holds CIF count × currency count rows, and is empty when there are no CIFs
            // or no currencies.
            return doResult;

        }

        #endregion
    }
}
