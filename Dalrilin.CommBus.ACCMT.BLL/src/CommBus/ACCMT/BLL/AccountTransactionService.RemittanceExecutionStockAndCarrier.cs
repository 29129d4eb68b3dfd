/*
 * Posts accounting rows for remittance executions and for transfers between carriers. Each public
 * method reserves a book transaction number, creates a unit of work, writes Account_Transaction
 * rows through the repository and then commits. The three remittance methods take an isUpdate
 * flag. When it is set, they first reverse the latest batch without "VOID" in its description by
 * writing negated copies, then reserve a second book number for the new rows. Customer IDR legs go
 * to master accounts found through GetMasterAccount, and tipetrx decides their signs and type
 * codes. The carrier transfer writes one mirrored pair and has no update path.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;

#endregion

namespace Dalrilin.CommBus.ACCMT.BLL
{
	public partial class AccountTransactionService : PagingService, IAccountTransService
	{
		/// <summary>
		/// Writes the optional reversal batch, then two mirrored customer IDR legs, then one leg on
		/// ACCHPTTHO's from-account. ACCHPTTHO and its Account_Currency_From and
		/// Account_Currency_To must be non-null, because their members are read without checks.
		/// </summary>
		public void RemitanceExc_BuySellStockTT(Pairing_Master_Account ACCHPTTHO, Pairing_Master_Account ACCHPTTCustPartner, Pairing_Master_Account ACCHPFee, 
			string trxcode, string custname, string partnername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
		{
			//Create Book No
			Guid BookTransGuid = Guid.NewGuid();
			// This number is reserved before the unit of work is created. Without an update it
			// numbers every row written; with an update it numbers only the reversal rows.
			Book_AccTrans_No bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			IUnitOfWork unitOfWorks = m_unitOfWorkFactory.Create();
			
			//Edit Transaction
			if (isUpdate)
			{
				// Loads every stored row for this transaction code, including reversals from
				// earlier updates and their replacement rows.
				IList<Account_Transaction> accTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
				// Takes the highest AccTrans_No among rows without "VOID" in the description.
				// Example: an original batch 5, reversal batch 7 and replacement batch 8 give 8.
				// If no such row exists, FirstOrDefault returns 0 and only rows numbered 0 can
				// match below.
				int lasttransno = accTransactions.Where(x=>!x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
				// Narrows the list to the rows of that latest batch; the rows of older batches are
				// left as they are.
				accTransactions = accTransactions.Where(x => x.AccTrans_No == lasttransno && (!x.Description.Contains("VOID"))).ToList();

				Account_Transaction newaccTrans = null;
				// Each copy negates Mutation_Account, so an old row and its copy sum to zero. For
				// example, -15,000,000 becomes 15,000,000. Status, SubAccType_Id and the type code
				// are copied unchanged.
				foreach (Account_Transaction old in accTransactions)
				{
					// Each reversal row gets its own Trans_Index. The new customer legs below
					// share one instead.
					Guid newtransID = Guid.NewGuid();
					newaccTrans = new Account_Transaction();
					newaccTrans.MS_Account = old.MS_Account;
					newaccTrans.MS_Account_Id = old.MS_Account_Id;
					newaccTrans.Mutation_Account = old.Mutation_Account * -1;
					newaccTrans.OfficeCode = old.OfficeCode;
					newaccTrans.RefTrans_Code = old.RefTrans_Code;
					newaccTrans.Status = old.Status;
					newaccTrans.SubAccType_Id = old.SubAccType_Id;
					newaccTrans.Trans_TypeCode = old.Trans_TypeCode;
					newaccTrans.AccTrans_No = bookaccnoids.AccTrans_No;
					newaccTrans.MS_AccountTo_Id = old.MS_AccountTo_Id;
					newaccTrans.CIFNumberFrom = old.CIFNumberFrom;
					newaccTrans.CIFNumberTo = old.CIFNumberTo;
					newaccTrans.Trans_Index = newtransID.ToString();
					// The prefix contains "VOID", so the filter above skips this row in every
					// later update.
					newaccTrans.Description = "[VOID FOR UPDATE] " + old.Description;
					// RefOfficeCode comes from the current call's kodeoffice, not from the old
					// row.
					newaccTrans.RefOfficeCode = kodeoffice;
					m_ACCTransRepository.Create(newaccTrans);
				}
			}

			if (isUpdate)
			{
				// A second number keeps the replacement rows apart from the reversal rows. The
				// same BookTransGuid is passed in both calls.
				bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			}

			Account_Transaction accHPTTFXCust = new Account_Transaction();
			Account_Transaction accHPTTIDRCust = new Account_Transaction();

			//debet cust
			string desc1 = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR)
				: string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
			

			// Both legs use IDR master accounts looked up with "003" and "000". The from lookup
			// passes custname and the to lookup an empty name. This method passes 2 for the from
			// lookup, where the other two remittance methods pass 1. desc1 and desc2 come from the
			// same format and arguments.
			Master_Account masterrekcust = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 2, custname);
			Master_Account masterrekcustto = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");
			// One Trans_Index is shared by the two customer legs, which marks them as a pair.
			Guid uniqueID = Guid.NewGuid();
			accHPTTFXCust.MS_Account = masterrekcust;
			accHPTTFXCust.MS_Account_Id = masterrekcust.Id;
			accHPTTFXCust.OfficeCode = kodeoffice;
			accHPTTFXCust.AccTrans_No = bookaccnoids.AccTrans_No;
			accHPTTFXCust.RefTrans_Code = trxcode;
			accHPTTFXCust.Description = desc1;
			accHPTTFXCust.MS_AccountTo_Id = masterrekcustto.Id;
			accHPTTFXCust.CIFNumberFrom = masterrekcust.CIFNumber;
			accHPTTFXCust.CIFNumberTo = masterrekcustto.CIFNumber;
			accHPTTFXCust.Trans_Index = uniqueID.ToString();
			accHPTTFXCust.RefOfficeCode = kodeoffice;
			// The comparison runs on tipetrx.ToLower(), so "SELL" also matches; every other value
			// takes the buy branch. With TotalIDR = 15,000,000, a sell gives -15,000,000 under
			// "037" here and +15,000,000 on the mirror leg.
			if (tipetrx.ToLower() == "sell") 
			{
				accHPTTFXCust.Mutation_Account = TotalIDR * -1;
				accHPTTFXCust.Trans_TypeCode = "037";
			}
			else
			{
				accHPTTFXCust.Mutation_Account = TotalIDR;
				accHPTTFXCust.Trans_TypeCode = "035";
			}
			// Create only queues the row; nothing is durable until the unit of work commits at the
			// end.
			m_ACCTransRepository.Create(accHPTTFXCust);

			//kredit cust
			string desc2 = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR)
				: string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
			// Mirror leg: the account and its counterpart are swapped, and the amount has the
			// opposite sign, so the two customer legs sum to zero.
			accHPTTIDRCust.MS_Account = masterrekcustto;
			accHPTTIDRCust.MS_Account_Id = masterrekcustto.Id;
			accHPTTIDRCust.OfficeCode = kodeoffice;
			accHPTTIDRCust.AccTrans_No = bookaccnoids.AccTrans_No;
			accHPTTIDRCust.RefTrans_Code = trxcode;
			accHPTTIDRCust.Description = desc2;
			accHPTTIDRCust.MS_AccountTo_Id = masterrekcust.Id;
			accHPTTIDRCust.CIFNumberFrom = masterrekcustto.CIFNumber;
			accHPTTIDRCust.CIFNumberTo = masterrekcust.CIFNumber;
			accHPTTIDRCust.Trans_Index = uniqueID.ToString();
			accHPTTIDRCust.RefOfficeCode = kodeoffice;
			if (tipetrx.ToLower() == "sell")
			{
				accHPTTIDRCust.Mutation_Account = TotalIDR;
				accHPTTIDRCust.Trans_TypeCode = "037";
			}
			else
			{
				accHPTTIDRCust.Mutation_Account = TotalIDR * -1;
				accHPTTIDRCust.Trans_TypeCode = "035";
			}
			m_ACCTransRepository.Create(accHPTTIDRCust);
			// A sell builds its text inline from the Cif_Reg name and the currency. A buy uses the
			// partner format with Mutation_Account_From.
			string desc = tipetrx.ToLower() == "sell" ? "HUTANG PIUTANG TT " + ACCHPTTHO.Account_Currency_From.Cif_Reg.Name + " Valas " + ACCHPTTHO.Account_Currency_From.Currency_Code : 
				string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerBuy_Desc, custname, partnername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_From);
			// "[UPDATE]" has no "VOID", so this row can be picked up and reversed by a later
			// update.
			desc = isUpdate ? "[UPDATE] " + desc : desc;
			// A new Trans_Index means this leg is not paired with the customer legs.
			uniqueID = Guid.NewGuid();

			// A single leg with no mirror row in this method. Its amount is Mutation_Account_From
			// exactly as the caller gives it, with no change of sign. RefTrans_Code comes from
			// ACCHPTTHO.ref_transno instead of trxcode, and the type is "048" for a sell and "047"
			// otherwise.
			Account_Transaction accHPTTFX = new Account_Transaction
			{
				AccTrans_No = bookaccnoids.AccTrans_No,
				MS_Account = ACCHPTTHO.Account_Currency_From,
				RefTrans_Code = ACCHPTTHO.ref_transno,
				Mutation_Account = ACCHPTTHO.Mutation_Account_From,
				Description = desc,
				OfficeCode = kodeoffice,
				Trans_TypeCode = tipetrx.ToLower() == "sell" ? "048" : "047",
				MS_AccountTo_Id = ACCHPTTHO.Account_Currency_To.Id,
				CIFNumberFrom = ACCHPTTHO.Account_Currency_From.CIFNumber,
				CIFNumberTo = ACCHPTTHO.Account_Currency_To.CIFNumber,
				Trans_Index = uniqueID.ToString(),
				RefOfficeCode = kodeoffice
			};

			m_ACCTransRepository.Create(accHPTTFX);

			// Commit comes after all the Create calls. An exception thrown earlier skips it.
			unitOfWorks.Commit();
		}
		
		/// <summary>
		/// Same steps as RemitanceExc_BuySellStockTT, including the reversal when updating. It
		/// writes only the two customer IDR legs and has no third leg.
		/// </summary>
		public void RemitanceExc_BuySellValasCustPartnerOnlyIdr(Pairing_Master_Account ACCHPTTHO, Pairing_Master_Account ACCHPTTCustPartner, Pairing_Master_Account ACCHPFee,
			string trxcode, string custname, string partnername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
		{
			//Create Book No
			Guid BookTransGuid = Guid.NewGuid();
			Book_AccTrans_No bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			IUnitOfWork unitOfWorks = m_unitOfWorkFactory.Create();
			
			//Edit Transaction
			if (isUpdate)
			{
				// The same reversal logic as in the first method: the latest batch without "VOID"
				// is negated under the first book number.
				IList<Account_Transaction> accTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
				int lasttransno = accTransactions.Where(x=>!x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
				accTransactions = accTransactions.Where(x => x.AccTrans_No == lasttransno && (!x.Description.Contains("VOID"))).ToList();

				Account_Transaction newaccTrans = null;
				foreach (Account_Transaction old in accTransactions)
				{
					Guid newtransID = Guid.NewGuid();
					newaccTrans = new Account_Transaction();
					newaccTrans.MS_Account = old.MS_Account;
					newaccTrans.MS_Account_Id = old.MS_Account_Id;
					newaccTrans.Mutation_Account = old.Mutation_Account * -1;
					newaccTrans.OfficeCode = old.OfficeCode;
					newaccTrans.RefTrans_Code = old.RefTrans_Code;
					newaccTrans.Status = old.Status;
					newaccTrans.SubAccType_Id = old.SubAccType_Id;
					newaccTrans.Trans_TypeCode = old.Trans_TypeCode;
					newaccTrans.AccTrans_No = bookaccnoids.AccTrans_No;
					newaccTrans.MS_AccountTo_Id = old.MS_AccountTo_Id;
					newaccTrans.CIFNumberFrom = old.CIFNumberFrom;
					newaccTrans.CIFNumberTo = old.CIFNumberTo;
					newaccTrans.Trans_Index = newtransID.ToString();
					newaccTrans.Description = "[VOID FOR UPDATE] " + old.Description;
					newaccTrans.RefOfficeCode = kodeoffice;
					m_ACCTransRepository.Create(newaccTrans);
				}
			}

			if (isUpdate)
			{
				// The replacement legs get their own book number, again reserved with the same
				// BookTransGuid.
				bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			}

			Account_Transaction accHPTTFXCust = new Account_Transaction();
			Account_Transaction accHPTTIDRCust = new Account_Transaction();

			//debet cust
			string desc1 = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR)
				: string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
			// The from lookup passes 1 here, where RemitanceExc_BuySellStockTT passes 2. Otherwise
			// the lookup arguments match.
			Master_Account masterrekcust = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1, custname);
			Master_Account masterrekcustto = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");
			Guid uniqueID = Guid.NewGuid();
			accHPTTFXCust.MS_Account = masterrekcust;
			accHPTTFXCust.MS_Account_Id = masterrekcust.Id;
			accHPTTFXCust.OfficeCode = kodeoffice;
			accHPTTFXCust.AccTrans_No = bookaccnoids.AccTrans_No;
			accHPTTFXCust.RefTrans_Code = trxcode;
			accHPTTFXCust.Description = desc1;
			accHPTTFXCust.MS_AccountTo_Id = masterrekcustto.Id;
			accHPTTFXCust.CIFNumberFrom = masterrekcust.CIFNumber;
			accHPTTFXCust.CIFNumberTo = masterrekcustto.CIFNumber;
			accHPTTFXCust.Trans_Index = uniqueID.ToString();
			accHPTTFXCust.RefOfficeCode = kodeoffice;
			// Same sign rule: a sell puts -TotalIDR on the from account under "037", and a buy
			// puts +TotalIDR under "035".
			if (tipetrx.ToLower() == "sell") {
                accHPTTFXCust.Mutation_Account = TotalIDR * -1;
                accHPTTFXCust.Trans_TypeCode = "037";
			} else {
                accHPTTFXCust.Mutation_Account = TotalIDR;
                accHPTTFXCust.Trans_TypeCode = "035";
			}
			m_ACCTransRepository.Create(accHPTTFXCust);

			//kredit cust
			string desc2 = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR)
				: string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
			accHPTTIDRCust.MS_Account = masterrekcustto;
			accHPTTIDRCust.MS_Account_Id = masterrekcustto.Id;
			accHPTTIDRCust.OfficeCode = kodeoffice;
			accHPTTIDRCust.AccTrans_No = bookaccnoids.AccTrans_No;
			accHPTTIDRCust.RefTrans_Code = trxcode;
			accHPTTIDRCust.Description = desc2;
			accHPTTIDRCust.MS_AccountTo_Id = masterrekcust.Id;
			accHPTTIDRCust.CIFNumberFrom = masterrekcustto.CIFNumber;
			accHPTTIDRCust.CIFNumberTo = masterrekcust.CIFNumber;
			accHPTTIDRCust.Trans_Index = uniqueID.ToString();
			accHPTTIDRCust.RefOfficeCode = kodeoffice;
			// Opposite sign to the first leg, so the pair nets to zero for either tipetrx.
			if (tipetrx.ToLower() == "sell")
			{
				accHPTTIDRCust.Mutation_Account = TotalIDR;
				accHPTTIDRCust.Trans_TypeCode = "037";
			}
			else
			{
				accHPTTIDRCust.Mutation_Account = TotalIDR * -1;
				accHPTTIDRCust.Trans_TypeCode = "035";
			}
			m_ACCTransRepository.Create(accHPTTIDRCust);

			// Only the two customer legs, plus any reversal rows, are committed here.
			unitOfWorks.Commit();
		}

		 
		/// <summary>
		/// Carrier variant: the reversal and the customer IDR legs match
		/// RemitanceExc_BuySellValasCustPartnerOnlyIdr, followed by one carrier leg built from
		/// ACCBNCarrier.
		/// </summary>
		public void RemitanceExc_SellValasCarrier(Pairing_Master_Account ACCHPTTHO, Pairing_Master_Account ACCBNCarrier, Pairing_Master_Account ACCHPFee, 
			string trxcode, string custname, string carriername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
		{
			//Create Book No
			Guid BookTransGuid = Guid.NewGuid();
			Book_AccTrans_No bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			IUnitOfWork unitOfWorks = m_unitOfWorkFactory.Create();
			//Edit Transaction
			if (isUpdate)
			{
				// Finds and negates the latest batch without "VOID" for this code, as in the other
				// methods.
				IList<Account_Transaction> accTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
				int lasttransno = accTransactions.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
				accTransactions = accTransactions.Where(x => x.AccTrans_No == lasttransno && (!x.Description.Contains("VOID"))).ToList();

				Account_Transaction newaccTrans = null;
				foreach (Account_Transaction old in accTransactions)
				{
					Guid newtransID = Guid.NewGuid();
					newaccTrans = new Account_Transaction();
					newaccTrans.MS_Account = old.MS_Account;
					newaccTrans.MS_Account_Id = old.MS_Account_Id;
					newaccTrans.Mutation_Account = old.Mutation_Account * -1;
					newaccTrans.OfficeCode = old.OfficeCode;
					newaccTrans.RefTrans_Code = old.RefTrans_Code;
					newaccTrans.Status = old.Status;
					newaccTrans.SubAccType_Id = old.SubAccType_Id;
					newaccTrans.Trans_TypeCode = old.Trans_TypeCode;
					newaccTrans.AccTrans_No = bookaccnoids.AccTrans_No;
					newaccTrans.MS_AccountTo_Id = old.MS_AccountTo_Id;
					newaccTrans.CIFNumberFrom = old.CIFNumberFrom;
					newaccTrans.CIFNumberTo = old.CIFNumberTo;
					newaccTrans.Trans_Index = newtransID.ToString();
					newaccTrans.Description = "[VOID FOR UPDATE] " + old.Description;
					newaccTrans.RefOfficeCode = kodeoffice;
					m_ACCTransRepository.Create(newaccTrans);
				}
			}

			if (isUpdate)
			{
				bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			}

			Account_Transaction accHPTTFXCust = new Account_Transaction();
			Account_Transaction accHPTTIDRCust = new Account_Transaction();

			//debet cust idr
			string desc1 = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR)
				: string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
			// Uses the same lookups as the method above: 1 with custname for the from account, 2
			// with an empty name for the to account.
			Master_Account masterrekcust = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1, custname);
			Master_Account masterrekcustto = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");
			Guid uniqueID = Guid.NewGuid();
			accHPTTFXCust.MS_Account = masterrekcust;
			accHPTTFXCust.MS_Account_Id = masterrekcust.Id;
			accHPTTFXCust.OfficeCode = kodeoffice;
			accHPTTFXCust.AccTrans_No = bookaccnoids.AccTrans_No;
			accHPTTFXCust.RefTrans_Code = trxcode;
			accHPTTFXCust.Description = desc1;
			accHPTTFXCust.MS_AccountTo_Id = masterrekcustto.Id;
			accHPTTFXCust.CIFNumberFrom = masterrekcust.CIFNumber;
			accHPTTFXCust.CIFNumberTo = masterrekcustto.CIFNumber;
			accHPTTFXCust.Trans_Index = uniqueID.ToString();
			accHPTTFXCust.RefOfficeCode = kodeoffice;
			// A sell debits the from IDR account (-TotalIDR, "037"). Any other tipetrx credits it
			// under "035".
			if (tipetrx.ToLower() == "sell") {
                accHPTTFXCust.Mutation_Account = TotalIDR * -1;
                accHPTTFXCust.Trans_TypeCode = "037";
			} else {
                accHPTTFXCust.Mutation_Account = TotalIDR;
                accHPTTFXCust.Trans_TypeCode = "035";
			}
			m_ACCTransRepository.Create(accHPTTFXCust);

			//kredit cust idr
			string desc2 = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR)
				: string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);

			accHPTTIDRCust.MS_Account = masterrekcustto;
			accHPTTIDRCust.MS_Account_Id = masterrekcustto.Id;
			accHPTTIDRCust.OfficeCode = kodeoffice;
			accHPTTIDRCust.AccTrans_No = bookaccnoids.AccTrans_No;
			accHPTTIDRCust.RefTrans_Code = trxcode;
			accHPTTIDRCust.Description = desc2;
			accHPTTIDRCust.MS_AccountTo_Id = masterrekcust.Id;
			accHPTTIDRCust.CIFNumberFrom = masterrekcustto.CIFNumber;
			accHPTTIDRCust.CIFNumberTo = masterrekcust.CIFNumber;
			accHPTTIDRCust.Trans_Index = uniqueID.ToString();
			accHPTTIDRCust.RefOfficeCode = kodeoffice;
			// Mirror of the first IDR leg; together they sum to zero.
			if (tipetrx.ToLower() == "sell") {
                accHPTTIDRCust.Mutation_Account = TotalIDR;
                accHPTTIDRCust.Trans_TypeCode = "037";
			} else {
                accHPTTIDRCust.Mutation_Account = TotalIDR * -1;
                accHPTTIDRCust.Trans_TypeCode = "035";
			}
			m_ACCTransRepository.Create(accHPTTIDRCust);

			//Account Carrier
			string descfO = string.Format(tipetrx.ToLower() == "sell" ? Common_Acc_Trans.Remitance_HPTTExecValasCarrierSell_Desc : Common_Acc_Trans.Remitance_HPTTExecValasCarrierBuy_Desc, custname, carriername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To);
			
			// The prefix has no "VOID", so the carrier leg stays open to reversal by a later
			// update.
			descfO = isUpdate ? "[UPDATE] " + descfO : descfO;
			uniqueID = Guid.NewGuid();
			uniqueID = Guid.NewGuid();
			// The carrier leg books the negation of ACCBNCarrier.Mutation_Account_To on its
			// to-account; for example, 1,000 becomes -1,000. Its type is always "051". Status is 4
			// for a sell and 1 otherwise, and RefTrans_Code is ACCBNCarrier.ref_transno.
			Account_Transaction accBNCAOL = new Account_Transaction
			{
				AccTrans_No = bookaccnoids.AccTrans_No,
				MS_Account = ACCBNCarrier.Account_Currency_To,
				RefTrans_Code = ACCBNCarrier.ref_transno,
				Mutation_Account = ACCBNCarrier.Mutation_Account_To * -1,
				Description = descfO,
				OfficeCode = kodeoffice,
				Trans_TypeCode = "051",
				Status = tipetrx.ToLower() == "sell" ? 4 : 1,
				MS_AccountTo_Id = ACCBNCarrier.Account_Currency_From.Id,
				CIFNumberFrom = ACCBNCarrier.Account_Currency_To.CIFNumber,
				CIFNumberTo = ACCBNCarrier.Account_Currency_From.CIFNumber,
				Trans_Index = uniqueID.ToString(),
				RefOfficeCode = kodeoffice
			};

			m_ACCTransRepository.Create(accBNCAOL);

			string descfOf = string.Format(tipetrx.ToLower() == "sell" ? Common_Acc_Trans.Remitance_ExecValasCarrierSellFee_Desc : Common_Acc_Trans.Remitance_ExecValasCarrierBuyFee_Desc,
				ACCHPFee.Mutation_Account_To,ACCHPFee.ref_transno);
			
			descfOf = isUpdate ? "[UPDATE] " + descfOf : descfOf;
			uniqueID = Guid.NewGuid();

			// Commits the customer legs, the carrier leg and any reversal rows together.
			unitOfWorks.Commit();
		}


		/// <summary>
		/// Moves a balance between two carrier accounts as one pair of rows under a single book
		/// number. This method has no isUpdate parameter and writes no reversal.
		/// </summary>
		public void Trans_Overseas_CarrierTransfer(Pairing_Master_Account ACCBN, string carriername_from, string carriername_to, string trxcode, string kodeoffice)
		{
			//Create Book No
			Guid BookTransGuid = Guid.NewGuid();
			Book_AccTrans_No bookaccnoids = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookTransGuid);
			IUnitOfWork unitOfWorks = m_unitOfWorkFactory.Create();

			// The description is formatted from both carrier names, the office code, the
			// from-account currency and the to-amount. Both rows use it.
			string transdesc = string.Format(Common_Acc_Trans.InternationalCarrier_TransferBN_Desc, carriername_from, carriername_to, kodeoffice,
				ACCBN.Account_Currency_From.Currency_Code, ACCBN.Mutation_Account_To);
			Guid uniqueID = Guid.NewGuid();
			// Out row on the from account. It uses Mutation_Account_From as given, with status 4
			// and type "053". No sign is changed here, so whether the pair balances depends on the
			// signs the caller sets.
			Account_Transaction accBNCA = new Account_Transaction
			{
				AccTrans_No = bookaccnoids.AccTrans_No,
				MS_Account = ACCBN.Account_Currency_From,
				RefTrans_Code = trxcode,
				Mutation_Account = ACCBN.Mutation_Account_From,
				Description = transdesc,
				OfficeCode = kodeoffice,
				Status = 4,
				Trans_TypeCode = "053",
				MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
				CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
				CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
				Trans_Index = uniqueID.ToString()
			};

			m_ACCTransRepository.Create(accBNCA);

			// In row on the to account with Mutation_Account_To. Its counterpart and CIF fields
			// are swapped, its status is 1, and it shares uniqueID with the out row to link the
			// pair.
			Account_Transaction accBNCAGIRO = new Account_Transaction
			{
				AccTrans_No = bookaccnoids.AccTrans_No,
				MS_Account = ACCBN.Account_Currency_To,
				RefTrans_Code = trxcode,
				Mutation_Account = ACCBN.Mutation_Account_To,
				Description = transdesc,
				OfficeCode = kodeoffice,
				Status = 1,
				Trans_TypeCode = "053",
				MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
				CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
				CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
				Trans_Index = uniqueID.ToString()
			};

			m_ACCTransRepository.Create(accBNCAGIRO);
			// Both transfer rows are committed together.
			unitOfWorks.Commit();
		}
	}
}
