/*
 * Builds a per-office, per-currency stock recap for foreign currencies and returns one
 * StockOffice_ByStatement for each CIF id and each currency code. Office stock rows, the office
 * list and the transfer transactions for all CIFs are loaded once up front. Each CIF then loads
 * its own locking, remittance and balance data, and the currency loop sums the first matching
 * Mutation_Account of each status or type code into the recap fields. The BUY/SELL values in
 * LockingExtTrans decide which locked transactions are left out of, or added to, the totals.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.DAL.Interface;
using Dalrilin.DomainModel;
using Dalrilin.DomainModel.Organization;
using Dalrilin.Exception;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;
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
        /// Returns one item per CIF in DaftarCifOffice per entry in Currencies. Each CIF is looked
        /// up by its Id from DaftarCifOffice and must have a CounterPart with a CounterPart_Type,
        /// and a Ref_Id that matches an office in the office list, because those members are read
        /// without null checks.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas_ALLQP_New(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans)
        {
            List<StockOffice_ByStatement> dataList = new List<StockOffice_ByStatement>();
            // Declared outside the CIF loop, so the SELL keys and the stock rows in result9Locking
            // set while handling one CIF are still there for the next CIF. The locking block
            // reloads them from the same LockingExtTrans on every pass.
            List<string> lockingsells = new List<string>();
            List<string> lockingbuys = new List<string>();
            IList<MyOfficeTransStockAll> result0 = null;
            IList<MyOfficeTransStockAll> result1 = null;
            IList<MyOfficeTransStockAll> result2 = null;
            IList<MyOfficeTransStockAll> result3 = null;
            IList<MyOfficeTransStock> result9Locking = new List<MyOfficeTransStock>();

            // Office stock rows, loaded once for all offices; CASH later picks out one office's
            // rows by CP_Code.
            IList<MyOfficeTransStock> result4 = m_ACCTransRepository.GetOfficeTransStock_NoWillIn_QP();
            // Every RefOffice: used to find each CIF's office code and as the set of offices
            // summed into HUTANG_HO.
            IList<RefOffice> result15 = m_RefOfficeRepository.GetRefOfficeAllList();

            IList<MyOfficeTransStockRekap> result21 = null;
            var listCifid = new List<long>();
            if (DaftarCifOffice != null)
            {
                listCifid = DaftarCifOffice.Select(x => x.Id).ToList();
            }

            // Keys of the BUY-locked external transactions; they are passed to the result21
            // queries below.
            var LockingExtTrans_Buy = LockingExtTrans.Where(x => x.Value == "BUY").ToList();

            // When a CIF named "HO" is present, result21 is built from an explicit list of trans
            // types plus a separate query for "016". Otherwise it uses the DaftarKodeBN list.
            CIF_Register HO = DaftarCifOffice.Where(x => x.Name == "HO").FirstOrDefault();
            if (HO != null)
            {
                // These cover every trans type read from result21 below except "016", which comes
                // only from the dropping query.
                var HOTransType = new List<string> { "005", "006", "018", "001", "002", "004", "013", "017" };
                var HOTransType_OnlyASAL = new List<string> { "016" };

                result21 = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP_New(listCifid, "001", HOTransType, LockingExtTrans_Buy.Select(x=>x.Key).ToList());
                var result22 = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP_Only_Dropping(listCifid, "001", HOTransType_OnlyASAL, LockingExtTrans_Buy.Select(x => x.Key).ToList());

                // The "016" rows are appended only when there are any, so result21 keeps the first
                // query's list when the dropping query returns nothing.
                if(result22.Count > 0) result21 = result21.Concat(result22).ToList();
            }
            else
            {
                result21 = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_NoLocking_QP(listCifid, "001", DaftarKodeBN, LockingExtTrans_Buy.Select(x => x.Key).ToList());
            }



            // All per-CIF repository reads happen inside this loop. The locking queries still pass
            // the whole listCifid rather than the current CIF.
            foreach (var CifRegId in listCifid)
            {
                CIF_Register currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
                // The office is matched by RefOfficeId equal to the CIF's Ref_Id; its OfficeCode
                // keys the stock, remittance and branch-balance queries.
                RefOffice refOffice =  result15.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();
                

                IList<Account_Transaction> result5Locking = null;

                // With no locking entries, result5Locking stays null, so RekapBN is null and
                // LOCKING_OTW stays 0.
                if (LockingExtTrans.Count>0)
                {
                    var lockingsellslist = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    if(lockingsellslist.Count>0)
                    {
                        lockingsells = LockingExtTrans.Where(x => x.Value == "SELL").Select(x=>x.Key).ToList();
                        result5Locking = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(listCifid,"001", DaftarKodeBN, lockingsells);
                        // Keeps only transactions whose RefTrans_Code is one of the SELL keys; a
                        // null repository result stays null.
                        result5Locking = result5Locking != null ? result5Locking.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
                        // Locked office stock rows for the SELL keys, later read for LOCKING_CASH.
                        result9Locking = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);
                    }

                    var lockingbuyslist = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (lockingbuyslist.Count > 0)
                    {
                        lockingbuys = LockingExtTrans.Where(x => x.Value == "BUY").Select(x => x.Key).ToList();
                        var result5Lockingbuy = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2_OnlyLocking(listCifid, "001", DaftarKodeBN, lockingbuys);

                        // When SELL rows were loaded, BUY keys are removed from that list.
                        // Otherwise the BUY query's own rows are used minus the BUY keys. Example:
                        // SELL rows with codes A and B and BUY key B leave only A.
                        if(result5Locking == null )
                            result5Locking = result5Lockingbuy != null ? result5Lockingbuy.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                        else
                            result5Locking = result5Locking != null ? result5Locking.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
                    }




                }
                
                // RekapBN is built only when locked rows exist. It feeds LOCKING_OTW through
                // GetRekapBN.
                var RekapBN = result5Locking!=null ? RekapOfficeBN_Statements(result5Locking, base_currency, Currencies, currentcif.Id) : null;

                var resulTrf_Money0 = new List<string> { "001", "003", "005" };
                var resulTrf_Money_Locking0 = new List<string>() { "006", "005", "018", "017" };
                result0 = m_ACCTransRepository.GetTransAllAccTypeCode_ByCifRegId_QP(resulTrf_Money0, currentcif.Id, resulTrf_Money_Locking0);
                var result10 = (IList<Remitance_Balance_Unex_QTY>)null;
                var result11 = (IList<Remitance_Balance_Unex_QTY>)null;

                // Counterpart type "001" loads stock, ranger and agent balances plus both
                // unexecuted remittance lists. Other types load only stock and the first
                // remittance list, so RANGER, AGENT and PENGIRIMAN_UANG_BELUM_SELESAI1 stay 0 for
                // them.
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")//Kas Tunai
    			{
                    result1 = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_StockTrans_QP(refOffice.OfficeCode);
                    result2 = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_Ranger_QP();
                    result3 = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_Agent_QP();

                    result10 = m_TrxRemitanceDRepository.GetUnexecutedBalance(refOffice.OfficeCode);
                    result11 = m_TrxRemitanceDRepository.GetUnexecutedBalance_internal(refOffice.OfficeCode);
                }
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001") //Cadangan Kas tunai
    			{
                    result1 = m_ACCTransRepository.GetTransAllAccTypeCode_NewCore_StockTrans_QP(refOffice.OfficeCode);
                    result10 = m_TrxRemitanceDRepository.GetUnexecutedBalance(refOffice.OfficeCode);
                }

               
                decimal CASH = 0, LOCKING_CASH = 0;
			StockOffice_ByStatement dataitem = null;
			// Each currency gets a fresh item; CASH and LOCKING_CASH are reset so values never
			// carry over between currencies.
			foreach (string currcode in Currencies)
			{
				dataitem = new StockOffice_ByStatement();
				dataitem.Curr_Code = currcode;
				dataitem.CIFRegId = currentcif.Id;
				dataitem.CIFNumber = currentcif.CIF_Number;
				dataitem.Office_Code = currentcif.CounterPart.CP_Code;

				CASH = 0 ;
				LOCKING_CASH = 0;

                string officecpcode = currentcif.CounterPart.CP_Code;
				if (result4 != null)
				{
					// DefaultIfEmpty on decimals yields 0 when no row matches, and FirstOrDefault
					// takes only the first matching row per status. Example: status 1 = 100,
					// status 3 = 20, no status 4 row gives CASH = 120.
					CASH = result4.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
							result4.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
							result4.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();

                    // LOCKING_CASH is reported separately and is not part of REKAP.
                    if(lockingsells.Count>0)
                    {
                        LOCKING_CASH = LOCKING_CASH + 
                        result9Locking.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                            result9Locking.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                            result9Locking.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();
                    }
				}
				dataitem.CASH = CASH;
                dataitem.LOCKING_CASH = LOCKING_CASH;
                // The base currency skips the transfer, head-office and external-debt fields, so
                // REKAP is not set here for it; only the EOD addition below can change it.
                if (currcode != base_currency)
				{
					decimal SERAH_TERIMA = 0,
							LOCKING_TOTAL = 0;
					// Sums the first status-2 amount of each of seven trans types for this CIF and
					// currency; a missing type adds 0.
					SERAH_TERIMA = result21.Where(x => x.TransType_Code == "013" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
						result21.Where(x => x.TransType_Code == "001" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "002" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "017" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
						result21.Where(x => x.TransType_Code == "004" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
						result21.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
						result21.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();
					dataitem.OTW_STOCK = SERAH_TERIMA;

					if (RekapBN != null)
					{
						// Adds GetRekapBN for every code in DaftarKodeBNOTW, passing 2 as the last
						// argument, mirroring the status-2 filter used for OTW_STOCK.
						foreach (string dcode in DaftarKodeBNOTW)
						{
							LOCKING_TOTAL = LOCKING_TOTAL + GetRekapBN(RekapBN, dcode, currentcif.Id, currcode,2);
						}
					}
					dataitem.LOCKING_OTW = LOCKING_TOTAL;
                    // This sum of "018", "005" and "006" at status 2 and 3 is replaced straight
                    // away by the "016" value below, so it does not reach the item.
                    dataitem.OTW_STOCKHO = result21.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "005" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "006" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() +
                        result21.Where(x => x.TransType_Code == "018" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 3).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault()
                        ;

                    if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                    {
                        // Both counterpart branches assign the same "016" status-2 amount.
                        dataitem.OTW_STOCKHO = result21.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() 
                        ;
                    }
                    else
                    {
                        dataitem.OTW_STOCKHO = result21.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault() 
                        ;
                    }

                    // The status-1 and status-2 "016" amounts are kept for the netting step
                    // further down.
                    decimal OTW_STOCKHO_2State1 = result21.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 1).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();
                    decimal OTW_STOCKHO_2State2 = result21.Where(x => x.TransType_Code == "016" && x.CifRegId == currentcif.Id && x.Currency_Code == currcode && x.Status == 2).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();


                    var grandtotalpersetaraan = 0M;
                    // Called once per non-base currency with today's date as yyyyMMdd and the
                    // CIF's office code.
                    var DaftarValasDi_CBGLAIN = GetDetailValasDiCabang(DateTime.Now.ToString("yyyyMMdd"), refOffice.OfficeCode );

                    foreach (var item in result15)
                    {
                        // Each office contributes at most its first matching row for this
                        // currency. Rows whose CpCode is not in the office list are never counted.
                        var savingvalasperwakilcabang = DaftarValasDi_CBGLAIN.Where(x => x.CpCode == item.OfficeCode && x.CurrCode == currcode).FirstOrDefault();

                        DetailRekap report = new DetailRekap();
                        report.Balance = savingvalasperwakilcabang != null ? savingvalasperwakilcabang.Qty : 0;
                        if (savingvalasperwakilcabang != null)
                        {
                            // Rows for "SMHO" are left out of the HUTANG_HO total.
                            if (savingvalasperwakilcabang.CpCode != "SMHO") grandtotalpersetaraan += report.Balance;
                        }
                    }

					dataitem.HUTANG_HO = grandtotalpersetaraan;

                    // A zero status-2 amount forces 0; otherwise status 2 minus status 1 is used.
                    // Example: 500 and 200 give 300, but 0 and 200 give 0.
                    dataitem.OTW_STOCKHO = dataitem.OTW_STOCKHO == 0 ? 0 : (OTW_STOCKHO_2State2 - OTW_STOCKHO_2State1);

                    decimal HUTANG_PIUTANG_EKS = 0;
					// Both branches read the first stock-transfer amount for this currency from
					// result1, which both counterpart types load.
					if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") HUTANG_PIUTANG_EKS = result1.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();
					if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001") HUTANG_PIUTANG_EKS = result1.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();

					dataitem.HUTANG_PIUTANG_EKS = HUTANG_PIUTANG_EKS;

                    // LOCKING_CASH and LOCKING_OTW are reported separately and are not added into
                    // REKAP.
                    dataitem.REKAP = dataitem.CASH + dataitem.HUTANG_HO + dataitem.HUTANG_PIUTANG_EKS + dataitem.OTW_STOCKHO + dataitem.OTW_STOCK;
				}
				decimal PENGIRIMAN_UANG1 = 0, PENGIRIMAN_UANG = 0, PENGIRIMAN_UANG2 = 0;

				 PENGIRIMAN_UANG1 = 0;
				 PENGIRIMAN_UANG2 = 0;
				// Unexecuted amount is BUY (QTY - Exec_QTY) minus SELL (QTY - Exec_QTY). Example:
				// BUY 1000/400 and SELL 300/100 give 600 - 200 = 400. If result10 is null,
				// PENGIRIMAN_UANG stays 0.
				if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && result10 != null) //Kas Tunai
		    	{
                    PENGIRIMAN_UANG1 = result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty().FirstOrDefault() -
                    result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty().FirstOrDefault();

                    PENGIRIMAN_UANG2 = (result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty().FirstOrDefault() -
                    result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty().FirstOrDefault()) * -1;

                    PENGIRIMAN_UANG = PENGIRIMAN_UANG1 + PENGIRIMAN_UANG2;
                }
				if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001" && result10 != null) //cadangan kas tunai atau office.
		    	{
                    PENGIRIMAN_UANG1 = result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty().FirstOrDefault() -
                    result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty().FirstOrDefault();

                    PENGIRIMAN_UANG2 = (result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty().FirstOrDefault() -
                    result10.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty().FirstOrDefault()) * -1;

                    PENGIRIMAN_UANG = PENGIRIMAN_UANG1 + PENGIRIMAN_UANG2;
                }
                

                decimal PENGIRIMAN_UANG_BELUM_SELESAI1_Step2 = 0;
                decimal PENGIRIMAN_UANG_BELUM_SELESAI1_Step1 = 0;
                decimal PENGIRIMAN_UANG_BELUM_SELESAI1 = 0;
                // Same BUY-minus-SELL netting on the internal remittance list, which is loaded
                // only for type "001".
                if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" && result11 != null) //Kas Tunai
		    	{
                    PENGIRIMAN_UANG_BELUM_SELESAI1_Step2 = result11.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.QTY).DefaultIfEmpty().FirstOrDefault() -
                    result11.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "BUY").Select(x => x.Exec_QTY).DefaultIfEmpty().FirstOrDefault();

                    PENGIRIMAN_UANG_BELUM_SELESAI1_Step1 = (result11.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.QTY).DefaultIfEmpty().FirstOrDefault() -
                    result11.Where(x => x.Curr_Code.Equals(currcode) && x.Trx_typeCode == "SELL").Select(x => x.Exec_QTY).DefaultIfEmpty().FirstOrDefault()) * -1;

                    PENGIRIMAN_UANG_BELUM_SELESAI1 = PENGIRIMAN_UANG_BELUM_SELESAI1_Step2 + PENGIRIMAN_UANG_BELUM_SELESAI1_Step1;
                }

				decimal RANGER_BALANCE_PURE = 0,
					AGENT_BALANCE_PURE = 0;
				// result2 and result3 are assigned only in the type "001" branch, and they are
				// read here only under that same condition.
				if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") //Kas Tunai
				{
					RANGER_BALANCE_PURE = result2.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();
				}
				dataitem.RANGER_BALANCE = RANGER_BALANCE_PURE;

				if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001") //Kas Tunai
				{
					AGENT_BALANCE_PURE = result3.Where(x => x.Currency_Code == currcode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault();
				}

				// The agent balance is negated and both unexecuted remittance totals are added.
				// Example: agent 50, remittance 400, internal 0 give 350.
				dataitem.AGENT_BALANCE = AGENT_BALANCE_PURE * -1 + PENGIRIMAN_UANG + PENGIRIMAN_UANG_BELUM_SELESAI1;
				//Remittance TT Masuk
				decimal TT_Balance;
				// TT_BALANCE_PURE is fixed at 0, so TT_BALANCE is always 0.
				decimal TT_BALANCE_PURE = 0;

				TT_Balance = TT_BALANCE_PURE;
				dataitem.TT_BALANCE = TT_Balance * -1;

                // Only end-of-day runs for type "001" add the TT, agent and ranger balances into
                // REKAP. Other runs report them without including them.
                if (isEOD && currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
                {
                    dataitem.REKAP = dataitem.REKAP + dataitem.TT_BALANCE + dataitem.AGENT_BALANCE + dataitem.RANGER_BALANCE;
                }


				// One item per currency per CIF, in the order of listCifid and then Currencies.
				dataList.Add(dataitem);
			}
			}



				return dataList;
				
		}

    }
}
