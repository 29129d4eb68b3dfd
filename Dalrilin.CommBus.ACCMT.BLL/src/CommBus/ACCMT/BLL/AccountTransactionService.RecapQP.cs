/*
 * Builds a recap of foreign-currency positions for each CIF register passed in, with one
 * StockOffice_ByStatement row per register and currency. Stock rows, counterpart types and
 * statement transactions come from repositories. Entries in LockingExtTrans marked "SELL" pick the
 * transactions and stock counted as locked, while entries marked "BUY" are removed from both the
 * normal and the locked transaction sets before balances are built. Most figures are sums of
 * GetRekapBN lookups over dictionaries made by RekapOfficeBN_Statements. Registers whose
 * counterpart type is "001" also get ranger, agent and TT balances from general and remittance
 * data, and these are added into REKAP when isEOD is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Unity;
using Dalrilin.Exception;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DomainModel;
using LangResource;
using Dalrilin.DAL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;


namespace Dalrilin.CommBus.ACCMT.BLL
{
	public partial class AccountTransactionService : PagingService, IAccountTransService
	{
        #region Method
		/// <summary>
		/// A null DaftarCifOffice gives an empty result, because no Ids are then looped over.
		/// LockingExtTrans has its Count read without a null check, so callers must pass a
		/// dictionary, even an empty one. Its keys are compared with
		/// Account_Transaction.RefTrans_Code, and its values must equal "SELL" or "BUY" exactly to
		/// take effect.
		/// </summary>
		private List<StockOffice_ByStatement> Get_RekapValas_QP(bool isEOD, List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, Dictionary<string, string> LockingExtTrans)
		{
			List<StockOffice_ByStatement> ListRekapKankor = new List<StockOffice_ByStatement>();
			//QP
			Counter_Part_Type RoCntPartId = m_CounterPartTypeRepository.GetCounterPartTypeByCode("006");
			// RoCntPartId and CsCntPartId are used only through their CounterPartType_Code, as
			// CP_Code filters on the type "001" balances further down.
			Counter_Part_Type CsCntPartId = m_CounterPartTypeRepository.GetCounterPartTypeByCode("004");
			Counter_Part_Type OffCntPartId = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");

			// Loaded once for all offices. Rows are picked later by currency, Status and the
			// office CP_Code.
			IList<MyOfficeTransStock> MyStock = m_ACCTransRepository.GetOfficeTransStock_QP();
			// These lists are filled from LockingExtTrans inside the loop. A non-empty
			// lockingsells list turns on the LOCKING_CASH sums.
			List<string> lockingsells=new List<string>();
			List<string> lockingbuys=new List<string>();
			// Stays an empty list unless a sell is locked, so the locked-cash queries never run on
			// null.
			IList<MyOfficeTransStock> LockingExtStock = new List<MyOfficeTransStock>();
	
			List<long> DaftarKankorID = new List<long>();
			// Each Id in the list is visited once. If two registers share an Id, both passes find
			// the first match at the lookup below.
			if (DaftarCifOffice != null) { DaftarKankorID = DaftarCifOffice.Select(x => x.Id).ToList(); }
			
			// Loaded once. Each register's office is matched by Ref_Id, and its OfficeCode is
			// needed only by the remittance query for type "001".
			IList<Dalrilin.DomainModel.Organization.RefOffice> lstRefOffice = m_RefOfficeRepository.GetRefOfficeAllList();
			foreach (var CifRegId in DaftarKankorID)
			{
				CIF_Register currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();
				Dalrilin.DomainModel.Organization.RefOffice currentoffice = lstRefOffice.Where(x => x.RefOfficeId == currentcif.Ref_Id).FirstOrDefault();
				// The query is given the whole DaftarKankorID list, account type "001" and the
				// DaftarKodeBN codes, and it runs again on every pass. currentcif.Id is applied
				// only when RekapOfficeBN_Statements is called.
				IList<Account_Transaction> TransactionByRekap = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2(DaftarKankorID, "001", DaftarKodeBN);
				// Stays null when LockingExtTrans is empty. The locked dictionary is then null as
				// well, and LOCKING_OTW stays 0.
				List<Account_Transaction> TransactionByRekapLock = null;
				

				//start locking menjadi TransactionByRekap dan TransactionByRekapLock
				if (LockingExtTrans.Count>0)//saat locking tersedia
				{
					//sells
					var tempsells=LockingExtTrans.Where(x=>x.Value=="SELL").ToList();
					if (tempsells.Count>0)
					{
						lockingsells = tempsells.Select(x => x.Key).ToList();
						// The locked set holds the transactions whose reference code belongs to a
						// locked sell.
						TransactionByRekapLock = TransactionByRekap != null ? TransactionByRekap.Where(x => lockingsells.Contains(x.RefTrans_Code)).ToList() : null;
						//komposisi sell 1 lockingsell di LockingStck
						LockingExtStock = m_ACCTransRepository.GetOfficeTransStock_Locking_QP(lockingsells);
					}
					//buys
					var tempbuys=LockingExtTrans.Where(x=>x.Value=="BUY").ToList();
					if (tempbuys.Count>0)
					{
						lockingbuys = tempbuys.Select(x => x.Key).ToList();
						//komposisi buy ditotal di lockingbuys
						if (TransactionByRekapLock==null)
						{
							// With no locked sells, the locked set becomes every transaction
							// except locked buys. Example: transactions A, B and C, with C a
							// locked buy, give a locked set of A and B.
							TransactionByRekapLock = TransactionByRekap != null ? TransactionByRekap.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;	
						}
						else
						{
							TransactionByRekapLock = TransactionByRekapLock != null ? TransactionByRekapLock.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
						}
						// Locked buys also drop out of the normal set. Locked sells stay in the
						// normal set and appear in the locked set as well.
						TransactionByRekap = TransactionByRekap != null ? TransactionByRekap.Where(x => !lockingbuys.Contains(x.RefTrans_Code)).ToList() : null;
					}
	
				}
				//end locking
				
				Dictionary<string, decimal> BalanceBNOtwOfficeDict = RekapOfficeBN_Statements(TransactionByRekap, base_currency,
                    Currencies, currentcif.Id);
				// Built only when a locked set exists; otherwise it is null, and the LOCKING_OTW
				// loop checks for that.
				Dictionary<string, decimal> BalanceBNOtwOfficeDictLock = TransactionByRekapLock != null ? RekapOfficeBN_Statements(TransactionByRekapLock, base_currency,
                    Currencies, currentcif.Id) : null;

				List<string> KodeAccTypeGeneral=new List<string>(){"001","003","005"};
				List<string> KodeTransType=new List<string>(){"006","005","018","017"};
				// General balances for this register only. The HO liability and the
				// HUTANG_PIUTANG_EKS figures read from this list.
				IList<MyOfficeTransStockAll> BalanceGeneral= m_ACCTransRepository.GetTransAllAccTypeCode_ByCifRegId_QP(KodeAccTypeGeneral, currentcif.Id, KodeTransType);
				
				// These stay null for registers whose counterpart type is not "001". The later
				// steps test for null before using them.
				IList<MyOfficeTransStockAll> BalanceGeneralKankor = null;
				IList<MyOfficeTransStock> DetailAgenRanger1 = null;
				IList<MyOfficeTransStock> DetailAgenRanger2 = null;
				IList<Remitance_Balance_Exec_QTY> DetailkRemitanceBlc = null;
				IList<Trx_Remitance_D> DetailkRemitanceDRepos = null;
				IList<Remitance_Balance_Unex_QTY> DetailRemitanceBalance = null;
				if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")//kankor
				{
					List<string> KodeAccTypeGeneralKankor = new List<string>() { "001", "003", "005" };
					List<string> KodeCounterPartGeneralKankor = new List<string>() { RoCntPartId.CounterPartType_Code, CsCntPartId.CounterPartType_Code };
					// Filtered by counterpart type codes and account types only, not by the
					// current office.
					BalanceGeneralKankor = m_ACCTransRepository.GetTransAllAccTypeCode_QP(KodeAccTypeGeneralKankor, KodeCounterPartGeneralKankor);

					DetailkRemitanceBlc = m_TrxRemitanceExecRepository.GetRemitance_Unex_QTY();
					DetailkRemitanceDRepos = m_TrxRemitanceDRepository.GetRemitanceDetailGroupByCurr(currentoffice.OfficeCode);
					// Left outer join of remittance details to execution rows on Id =
					// RemitanceDId. A detail with no execution row yields one row with Exec_QTY 0.
					// A detail with several execution rows yields one row for each of them, and
					// every such row carries the detail's full QTY.
					DetailRemitanceBalance=DetailkRemitanceDRepos.GroupJoin(DetailkRemitanceBlc,detail=>detail.Id,exec=>exec.RemitanceDId,
						(detail,exec)=>new{detail,exec}).SelectMany(g=>g.exec.DefaultIfEmpty(),(g,exec)=>new Remitance_Balance_Unex_QTY(){Trx_typeCode=g.detail.TrxRemitance.Trx_TypeCode,Curr_Code=g.detail.Currency_Code,QTY=g.detail.QTY,Exec_QTY=(exec==null)?0:exec.Exec_QTY}).ToList();
				}
				decimal DPKOtw, DPKStock;
				StockOffice_ByStatement RekapValas;
                    foreach (string currcode in Currencies)
					{ 
						RekapValas = new StockOffice_ByStatement();
						RekapValas.Curr_Code = currcode;
						RekapValas.CIFRegId = currentcif.Id;
						RekapValas.CIFNumber = currentcif.CIF_Number;
						RekapValas.Office_Code =currentcif.CounterPart.CP_Code ;

						DPKOtw = 0m;
						DPKStock = 0m;
						string officecpcode=currentcif.CounterPart.CP_Code;
                        if (MyStock != null)
						{
							// Adds the first Mutation_Account found for Status 1, 3 and 4 in this
							// currency and office, each 0 when absent. Only the first row per
							// status counts, so rows are not summed. Example: status 1 at 100, no
							// status 3 row and status 4 at 25 give 125.
							DPKOtw = MyStock.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code==officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                               MyStock.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
                               MyStock.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() ;
							// Applies the same three-status pick to the locked-sell stock. It runs
							// only when a sell is locked, so DPKStock stays 0 otherwise, and also
							// when MyStock is null.
							if (lockingsells.Count>0)	DPKStock +=LockingExtStock.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
							if (lockingsells.Count > 0) DPKStock += LockingExtStock.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
							if (lockingsells.Count > 0) DPKStock += LockingExtStock.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode).Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                        }
						
                        RekapValas.CASH = DPKOtw ;
						RekapValas.LOCKING_CASH = DPKStock;

                        // Base-currency rows skip every figure in this block, including REKAP.
                        if (currcode != base_currency)
                        {
                            ///ho///
                            ///Debet=Hutang
                            decimal RekapOTW = 0;
                            foreach (string kode in DaftarKodeBNOTW)
                            {
                                // Each GetRekapBN call takes a dictionary, a code, the CIF id, the
                                // currency and a number from 1 to 4. Here every DaftarKodeBNOTW
                                // code is summed with number 2.
                                RekapOTW +=GetRekapBN(
                                BalanceBNOtwOfficeDict, kode, currentcif.Id, currcode, 2);
                            }

                            RekapValas.OTW_STOCK = RekapOTW;
							decimal RekapOTWLock=0;
							// Runs only when a locked dictionary was built, so LOCKING_OTW is 0
							// when there is no locking.
							if (BalanceBNOtwOfficeDictLock!=null)
							{
								foreach (string kode in DaftarKodeBNOTW)
								{
									RekapOTWLock += GetRekapBN(
									BalanceBNOtwOfficeDictLock, kode, currentcif.Id, currcode, 2);
								}
							}

							RekapValas.LOCKING_OTW = RekapOTWLock;

                            RekapValas.OTW_STOCKHO =GetRekapBN(
                            BalanceBNOtwOfficeDict, "018", currentcif.Id, currcode, 2) +
                             GetRekapBN(
                                BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 2) +
                                GetRekapBN(
                                BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 2) +
                                GetRekapBN(
                                BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 3) +
                                GetRekapBN(
                                BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 3) +
                                GetRekapBN(
                                BalanceBNOtwOfficeDict, "018", currentcif.Id, currcode, 3);

                            if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code != "001")
                            {
                                RekapValas.OTW_STOCKHO =
                                GetRekapBN(
                                BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode, 2);
                            }
                            else {
                                RekapValas.OTW_STOCKHO = GetRekapBN(
                                                       BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode, 3);
                                RekapValas.OTW_STOCKHO = GetRekapBN(
                                                                    BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode,
                                                                    2);
                            }


							// The asset side sums codes 016, 005 and 006 with numbers 1 and 4.
							// Code 016 with numbers 2 and 3 is added just below.
							decimal RekapHOPosisiAsset = GetRekapBN(
										BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode, 1) +
										GetRekapBN(
										   BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 1) +
										   GetRekapBN(
										   BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 1) +
											GetRekapBN(
										   BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode, 4) +
										   GetRekapBN(
										   BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 4) +
										   GetRekapBN(
										   BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 4);

							RekapHOPosisiAsset +=GetRekapBN(
										BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode, 2);
							RekapHOPosisiAsset+=GetRekapBN(
										BalanceBNOtwOfficeDict, "016", currentcif.Id, currcode, 3);


							// The liability is the first mutation for transaction type 005 plus
							// the first for 006 in this currency, each 0 when missing.
							decimal RekapHOPosisiLiability =
								BalanceGeneral.Where(x => x.Currency_Code == currcode && x.TransType_Code == "005").Select(
									x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault() +
								   BalanceGeneral.Where(x => x.Currency_Code == currcode && x.TransType_Code == "006").Select(
									x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();

							// This equals liability minus asset. Example: asset 100 and liability
							// 30 give (100 - 30) × -1 = -70.
							RekapValas.HUTANG_HO = (RekapHOPosisiAsset + RekapHOPosisiLiability * -1) * -1;

							decimal RekapHPEksLiability = 0;
							// Sums the first mutation of each DaftarKodeHPEKS type code in this
							// currency. The total is negated on the next assignment.
							foreach (string tipekode in DaftarKodeHPEKS)
							{
								RekapHPEksLiability +=
									BalanceGeneral.Where(x => x.Currency_Code == currcode && x.TransType_Code == tipekode).Select(
										x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
							}
							RekapValas.HUTANG_PIUTANG_EKS = RekapHPEksLiability * -1;

                            decimal rekapExecAsset = GetRekapBN(
                                        BalanceBNOtwOfficeDict, "013", currentcif.Id, currcode, 3) +
                                        GetRekapBN(
                                           BalanceBNOtwOfficeDict, "001", currentcif.Id, currcode, 3) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "002", currentcif.Id, currcode, 3) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "017", currentcif.Id, currcode, 3) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 3) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 3) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "004", currentcif.Id, currcode, 3);

                            decimal rekapExecLiability = GetRekapBN(
                                        BalanceBNOtwOfficeDict, "013", currentcif.Id, currcode, 1) +
                                        GetRekapBN(
                                           BalanceBNOtwOfficeDict, "001", currentcif.Id, currcode, 1) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "002", currentcif.Id, currcode, 1) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "017", currentcif.Id, currcode, 1) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "004", currentcif.Id, currcode, 1) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 1) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 1) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "013", currentcif.Id, currcode, 4) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "001", currentcif.Id, currcode, 4) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "002", currentcif.Id, currcode, 4) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "017", currentcif.Id, currcode, 4) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "004", currentcif.Id, currcode, 4) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "005", currentcif.Id, currcode, 4) +
                                           GetRekapBN(
                                           BalanceBNOtwOfficeDict, "006", currentcif.Id, currcode, 4);

                            // Adds up to five figures. Ranger, agent and TT balances join REKAP
                            // only at end of day, further down.
                            RekapValas.REKAP =
                                RekapValas.CASH +
                                RekapValas.HUTANG_HO +
                                RekapValas.HUTANG_PIUTANG_EKS +
                                RekapValas.OTW_STOCKHO + RekapValas.OTW_STOCK;
                        }
						// Agent/ranger///
						decimal RemitanceBuyBalance, RemitanceSellBalance;
						// Both stay 0 for registers that are not type "001" or have no remittance
						// data, so DH is 0 there too.
						RemitanceBuyBalance = RemitanceSellBalance = 0m;
						if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
						{
							if (DetailRemitanceBalance!=null)
							{
								// The outstanding quantity is total QTY minus executed quantity
								// over the joined rows of this currency. The sell figure is
								// negated: SELL QTY 500 with 200 executed gives -300.
								RemitanceBuyBalance = DetailRemitanceBalance.Where(x => x.Curr_Code.Equals(currcode)
									&& x.Trx_typeCode == "BUY").Sum(x => x.QTY) -
									DetailRemitanceBalance.Where(x => x.Curr_Code.Equals(currcode)
									&& x.Trx_typeCode == "BUY").Sum(x => x.Exec_QTY);

								//Buy to ranger
								RemitanceSellBalance = (DetailRemitanceBalance.Where(x => x.Curr_Code.Equals(currcode)
									&& x.Trx_typeCode == "SELL").Sum(x => x.QTY) -
									DetailRemitanceBalance.Where(x => x.Curr_Code.Equals(currcode)
									&& x.Trx_typeCode == "SELL").Sum(x => x.Exec_QTY)) * -1;
							}
						}

						// Perhitungan Balance Ranger, Agent dan TT
						decimal DH;
						// DH is the net outstanding remittance quantity, and only AGENT_BALANCE
						// uses it.
						DH = RemitanceBuyBalance + RemitanceSellBalance;
						if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")//kankor
						{

							if (BalanceGeneralKankor!=null)
							{
                                // Takes the first mutation for the RO type code with account type
                                // "001", or 0 when there is none, without changing its sign.
                                decimal DTRang = BalanceGeneralKankor.Where(x => x.Currency_Code == currcode
                                && x.CP_Code == RoCntPartId.CounterPartType_Code && x.AccType_Code == "001").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                                RekapValas.RANGER_BALANCE = DTRang;

								decimal CTAgen = BalanceGeneralKankor.Where(x => x.Currency_Code == currcode
									&& x.CP_Code == CsCntPartId.CounterPartType_Code && x.AccType_Code == "003").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
								// Negates the CS account-type "003" mutation and adds DH. Example:
								// CTAgen -400 and DH -300 give 400 - 300 = 100.
								RekapValas.AGENT_BALANCE = CTAgen*-1 + DH;

								decimal DTTT = BalanceGeneralKankor.Where(x => x.Currency_Code == currcode
									&& x.CP_Code == CsCntPartId.CounterPartType_Code && x.AccType_Code == "005").Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
								RekapValas.TT_BALANCE =DTTT*-1;
								// For a base-currency row REKAP was never set above, so this
								// addition starts from whatever value a new
								// StockOffice_ByStatement holds.
								if (isEOD)
									if (currentcif.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
								RekapValas.REKAP = RekapValas.REKAP + (RekapValas.TT_BALANCE +RekapValas.AGENT_BALANCE+RekapValas.RANGER_BALANCE);
								
							}
						}
						// One row is added per currency for every register, the base currency
						// included.
						ListRekapKankor.Add(RekapValas);
					}


			}

			// Rows are ordered by register, in DaftarCifOffice order, and within each register by
			// the order of Currencies.
			return ListRekapKankor;
		}
		#endregion
	}
}
