/*
 * Posts paired account transactions for remittance orders as part of the account transaction
 * service. Each public method asks m_BookAccTransService for a book transaction number and creates
 * a unit of work. It then builds Account_Transaction rows in mirrored pairs, one row per side with
 * both sharing a Trans_Index, and passes them to m_ACCTransRepository.Create, calling Commit once
 * at the end. The three list-based methods match each ACCHP entry to an ACCHPTT entry by
 * ref_transno. The execution method can first reverse the latest non-void postings for a
 * transaction code, then posts an IDR pair and an HP pair whose signs and type codes depend on
 * whether tipetrx is "sell".
 */
using System;
using System.Data;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Unity;
using Dalrilin.CommBus.ACCMT.DAL.Interface;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    #region Using

    using System.Linq;
    using Dalrilin.CommBus.ACCMT.BLL.Interface;
    using Dalrilin.CommBus.ACCMT.DomainModel;
    using Dalrilin.CommBus.ACCMT.DAL.Interface;
    using Dalrilin.DAL.Interface.Repositories;

    #endregion

    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        #region - ACC -

        #region Method Buy General/Retail
        /// <summary>
        /// Posts one mirrored pair per ACCHP entry under a single book number. The posted rows take
        /// their accounts and amounts from the matched ACCHPTT entry; the ACCHP entry supplies the
        /// ref_transno used for matching and as RefTrans_Code.
        /// </summary>
        public void Remitance_NewOrder_Sell(List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT, string custname, string trxcode, string kodeoffice)
        {
            var bookId = Guid.NewGuid(); //Book Acc No
            // This single book number is shared by every row this call creates, so all items in
            // ACCHP end up under the same AccTrans_No.
            Book_AccTrans_No BookAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, bookId);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string DecTrans = "";
            Pairing_Master_Account TTD = new Pairing_Master_Account();
            // An empty ACCHP posts nothing but still reaches Commit, after a book number has
            // already been requested.
            foreach (Pairing_Master_Account iAccHP in ACCHP)
            {
                // newId is drawn once per item and stored as Trans_Index on both rows of the pair,
                // which is what ties the two sides together.
                var newId = Guid.NewGuid();

                TTD = null;
                // Precondition: each ACCHP entry needs an ACCHPTT entry with the same ref_transno.
                // Otherwise FirstOrDefault yields null and the property reads below throw
                // NullReferenceException. With duplicate ref_transno values, only the first match
                // in list order is used.
                TTD = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();

                DecTrans = String.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, TTD.Account_Currency_From.Currency_Code, TTD.Mutation_Account_From, iAccHP.Mutation_Account_To);
                // Both rows of the pair share this text, built from the customer name, the source
                // currency code and the source mutation amount of the matched entry.
                DecTrans = String.Format(Common_Acc_Trans.Remitance_NewOrderSell_Desc, custname, TTD.Account_Currency_From.Currency_Code, TTD.Mutation_Account_From);

                // Source side: the From account carries Mutation_Account_From, points at the To
                // account through MS_AccountTo_Id and records the From and To CIF numbers in that
                // order.
                var AccountTransactionTTD = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = TTD.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = TTD.Mutation_Account_From,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037",
                    MS_AccountTo_Id = TTD.Account_Currency_To.Id,
                    CIFNumberFrom = TTD.Account_Currency_From.CIFNumber,
                    CIFNumberTo = TTD.Account_Currency_To.CIFNumber,
                    Trans_Index = newId.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(AccountTransactionTTD);

                // Destination side mirrors the row above: account, amount, MS_AccountTo_Id and the
                // two CIF numbers are swapped, while AccTrans_No, RefTrans_Code, Description and
                // Trans_Index stay the same. Amount signs are copied from the pairing entry as
                // given, not changed here.
                var AccountTransactionTT2 = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = TTD.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = TTD.Mutation_Account_To,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037",
                    MS_AccountTo_Id = TTD.Account_Currency_From.Id,
                    CIFNumberFrom = TTD.Account_Currency_To.CIFNumber,
                    CIFNumberTo = TTD.Account_Currency_From.CIFNumber,
                    Trans_Index = newId.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(AccountTransactionTT2);
            }
            // Commit is called once, after every item has been passed to Create.
            unitOfWork.Commit();
        }
        #endregion

        #region Method Buy International
        /// <summary>
        /// For each ACCHP entry, posts four rows under one book number. The first pair is taken
        /// from the ACCHP entry itself. The second pair is taken from the matched ACCHPTT entry,
        /// built the same way as in Remitance_NewOrder_Sell.
        /// </summary>
        public void Remitance_NewOrder_Sell_Agent(List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT, string custname, string trxcode, string kodeoffice)
        {
            var bookId = Guid.NewGuid(); //Book Acc No
            Book_AccTrans_No BookAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, bookId);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string DecTrans = "";

            Pairing_Master_Account TTD = new Pairing_Master_Account();
            foreach (Pairing_Master_Account iAccHP in ACCHP)
            {
                var newId = Guid.NewGuid();                
                TTD = null;
                // Same precondition as the other list methods: a missing match leaves TTD null and
                // the next line throws.
                TTD = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();
                
                // Only the first pair uses this description. It takes the source currency from the
                // matched entry but the amount from the ACCHP entry's Mutation_Account_To.
                DecTrans = String.Format(Common_Acc_Trans.InternationalAgent_BuyTTBase_Desc, custname, TTD.Account_Currency_From.Currency_Code, iAccHP.Mutation_Account_To, 0);

                // The ACCHP pair leaves MS_AccountTo_Id, the CIF numbers, Trans_Index and
                // RefOfficeCode unset, so these two rows carry no cross-reference to each other.
                var AccountTransactionTTD = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = iAccHP.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = iAccHP.Mutation_Account_From,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037"
                };
                m_ACCTransRepository.Create(AccountTransactionTTD);


                var AccountTransactionTT2 = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = iAccHP.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = iAccHP.Mutation_Account_To,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037"
                };
                m_ACCTransRepository.Create(AccountTransactionTT2);
                
                // The description is rebuilt before the second pair, so those rows use the same
                // template as Remitance_NewOrder_Sell.
                DecTrans = String.Format(Common_Acc_Trans.Remitance_NewOrderSell_Desc, custname, TTD.Account_Currency_From.Currency_Code, TTD.Mutation_Account_From);

                // Only this pair stores newId as Trans_Index. Unlike the other list methods,
                // neither of its rows sets RefOfficeCode.
                var AccountTransactionTT3 = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = TTD.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = TTD.Mutation_Account_From,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037",
                    MS_AccountTo_Id = TTD.Account_Currency_To.Id,
                    CIFNumberFrom = TTD.Account_Currency_From.CIFNumber,
                    CIFNumberTo = TTD.Account_Currency_To.CIFNumber,
                    Trans_Index = newId.ToString(),
                };
                m_ACCTransRepository.Create(AccountTransactionTT3);

                var AccountTransactionTT4 = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = TTD.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = TTD.Mutation_Account_To,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037",
                    MS_AccountTo_Id = TTD.Account_Currency_From.Id,
                    CIFNumberFrom = TTD.Account_Currency_To.CIFNumber,
                    CIFNumberTo = TTD.Account_Currency_From.CIFNumber,
                    Trans_Index = newId.ToString(),
                };
                m_ACCTransRepository.Create(AccountTransactionTT4);                

            }
            // A single Commit follows all four rows of every item.
            unitOfWork.Commit();
        }
        #endregion

        /// <summary>
        /// Same posting shape as Remitance_NewOrder_Sell: one mirrored pair per ACCHP entry, built
        /// from the matched ACCHPTT entry and linked by a per-item Trans_Index. Only the
        /// description template differs.
        /// </summary>
        public void Remitance_ExeHo(List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT, string custname, string trxcode, string kodeoffice)
        {
            var bookId = Guid.NewGuid(); //Book Acc No
            Book_AccTrans_No BookAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, bookId);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string DecTrans = "";
            Pairing_Master_Account TTD = new Pairing_Master_Account();
            foreach (Pairing_Master_Account iAccHP in ACCHP)
            {
                var newId = Guid.NewGuid();

                TTD = null;
                // An ACCHP entry without a matching ref_transno in ACCHPTT leaves TTD null, and
                // the next line then throws.
                TTD = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();

                DecTrans = String.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, TTD.Account_Currency_From.Currency_Code, TTD.Mutation_Account_From, iAccHP.Mutation_Account_To);
                // This execution template is the text stored on both rows of the pair.
                DecTrans = String.Format(Common_Acc_Trans.Remitance_NewOrderExeHo_Desc, custname, TTD.Account_Currency_From.Currency_Code, TTD.Mutation_Account_From);

                var AccountTransactionTTD = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = TTD.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = TTD.Mutation_Account_From,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037",
                    MS_AccountTo_Id = TTD.Account_Currency_To.Id,
                    CIFNumberFrom = TTD.Account_Currency_From.CIFNumber,
                    CIFNumberTo = TTD.Account_Currency_To.CIFNumber,
                    Trans_Index = newId.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(AccountTransactionTTD);

                var AccountTransactionTT2 = new Account_Transaction()
                {
                    AccTrans_No = BookAccTransNo.AccTrans_No,
                    MS_Account = TTD.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = TTD.Mutation_Account_To,
                    Description = DecTrans,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "037",
                    MS_AccountTo_Id = TTD.Account_Currency_From.Id,
                    CIFNumberFrom = TTD.Account_Currency_To.CIFNumber,
                    CIFNumberTo = TTD.Account_Currency_From.CIFNumber,
                    Trans_Index = newId.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(AccountTransactionTT2);

            }
            // Commit runs once, after all pairs have been handed to the repository.
            unitOfWork.Commit();
        }

        #region B\S Execution

        /// <summary>
        /// Posts the execution of one buy or sell for trxcode. When isUpdate is true, the latest
        /// non-void postings for trxcode are reversed first. Then an IDR pair of TotalIDR between
        /// two master accounts and an HP pair from ACCHP are created. tipetrx is lower-cased and
        /// compared with "sell"; any other value takes the buy branch, and a null tipetrx throws at
        /// the first ToLower.
        /// </summary>
        public void RemitanceExc_BuySellBaseAgent(Pairing_Master_Account ACCHPTT, Pairing_Master_Account ACCHP, Pairing_Master_Account ACCHPFee,
            string trxcode, string custname, string agentname, string kodeoffice, string tipetrx, bool isUpdate,decimal TotalIDR)
        {
            var bookId = Guid.NewGuid(); //Book Acc No
            // When isUpdate is true, the reversal rows use this first number; otherwise every
            // posting in this call uses it.
            Book_AccTrans_No BookAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, bookId);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string DecTrans = "";

            if (isUpdate)
            {
                IList<Account_Transaction> accbefore = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Picks the greatest AccTrans_No, by its default ordering, among rows whose
                // Description does not contain "VOID" (an ordinal, case-sensitive match). Example:
                // rows under 0001 and 0002 plus reversal rows under 0003 give 0002. If nothing
                // qualifies, lasttransno is the type's default and the filter below normally
                // leaves nothing to reverse.
                var lasttransno = accbefore.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                accbefore = accbefore.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();

                Account_Transaction TransVoid = null;
                foreach (var acc in accbefore)
                {
                    // Each reversal row gets its own Trans_Index, rather than one shared per
                    // original pair.
                    var voidId = Guid.NewGuid();
                    TransVoid = new Account_Transaction();
                    TransVoid.MS_Account = acc.MS_Account;
                    TransVoid.MS_Account_Id = acc.MS_Account_Id;
                    // Negating the amount cancels the original row: 250000 becomes -250000, and
                    // -250000 becomes 250000.
                    TransVoid.Mutation_Account = acc.Mutation_Account * -1;
                    TransVoid.OfficeCode = acc.OfficeCode;
                    TransVoid.RefTrans_Code = acc.RefTrans_Code;
                    TransVoid.Status = acc.Status;
                    TransVoid.SubAccType_Id = acc.SubAccType_Id;
                    TransVoid.Trans_TypeCode = acc.Trans_TypeCode;
                    TransVoid.AccTrans_No = BookAccTransNo.AccTrans_No;
                    TransVoid.MS_AccountTo_Id = acc.MS_AccountTo_Id;
                    TransVoid.CIFNumberFrom = acc.CIFNumberFrom;
                    TransVoid.CIFNumberTo = acc.CIFNumberTo;
                    TransVoid.Trans_Index = voidId.ToString();
                    // The "[VOID FOR UPDATE] " prefix contains VOID. A later update therefore
                    // skips these rows, both when choosing the latest number and when collecting
                    // rows to reverse.
                    TransVoid.Description = "[VOID FOR UPDATE] " + acc.Description;
                    TransVoid.RefOfficeCode = acc.RefOfficeCode;
                    m_ACCTransRepository.Create(TransVoid);
                }

                // The replacement postings below use the result of this second request, while the
                // reversal rows above keep the first book number.
                BookAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, bookId);
            }

            var AccTrans1 = new Account_Transaction();
            var AccTrans2 = new Account_Transaction();

            //TTD/DKU => HP
            DecTrans = (tipetrx.ToLower() == "sell") ? String.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTT.Account_Currency_From.Currency_Code, ACCHPTT.Mutation_Account_To,TotalIDR) : String.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTT.Account_Currency_From.Currency_Code, ACCHPTT.Mutation_Account_From, TotalIDR);            
            // gl2 is looked up from the From account's Cif_Reg with the customer name, and gl1
            // from the To account's Cif_Reg with an empty name; both lookups are for IDR.
            var gl2 = GetMasterAccount(ACCHPTT.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1,custname);
            var gl1 = GetMasterAccount(ACCHPTT.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");
            // One newId links the two IDR rows.
            var newId = Guid.NewGuid();

            AccTrans1.MS_Account = gl2;
            AccTrans1.MS_Account_Id = gl2.Id;
            AccTrans1.OfficeCode = kodeoffice;
            AccTrans1.AccTrans_No = BookAccTransNo.AccTrans_No;
            AccTrans1.RefTrans_Code = trxcode;
            AccTrans1.Description = DecTrans;
            AccTrans1.MS_AccountTo_Id = gl1.Id;
            AccTrans1.CIFNumberFrom = gl2.CIFNumber;
            AccTrans1.CIFNumberTo = gl1.CIFNumber;
            AccTrans1.Trans_Index = newId.ToString();
            AccTrans1.RefOfficeCode = kodeoffice;
            // Example with TotalIDR 1,500,000: sell gives gl2 -1,500,000 and gl1 +1,500,000 with
            // type 037; any other tipetrx gives gl2 +1,500,000 and gl1 -1,500,000 with type 035.
            // Because AccTrans2 always takes the opposite sign, the pair sums to zero.
            if (tipetrx.ToLower() == "sell")
            {
                AccTrans1.Mutation_Account = TotalIDR * -1;
                AccTrans1.Trans_TypeCode = "037";
            }
            else
            {
                AccTrans1.Mutation_Account = TotalIDR;
                AccTrans1.Trans_TypeCode = "035";                
            }
            m_ACCTransRepository.Create(AccTrans1);

            // Mirror row for gl1, with its account and CIF references swapped relative to
            // AccTrans1.
            AccTrans2.MS_Account = gl1;
            AccTrans2.MS_Account_Id = gl1.Id;
            AccTrans2.OfficeCode = kodeoffice;
            AccTrans2.AccTrans_No = BookAccTransNo.AccTrans_No;
            AccTrans2.RefTrans_Code = trxcode;
            AccTrans2.Description = DecTrans;
            AccTrans2.MS_AccountTo_Id = gl2.Id;
            AccTrans2.CIFNumberFrom = gl1.CIFNumber;
            AccTrans2.CIFNumberTo = gl2.CIFNumber;
            AccTrans2.Trans_Index = newId.ToString();
            AccTrans2.RefOfficeCode = kodeoffice;
            if (tipetrx.ToLower() == "sell")
            {
                AccTrans2.Mutation_Account = TotalIDR;
                AccTrans2.Trans_TypeCode = "037";
            }
            else
            {
                AccTrans2.Mutation_Account = TotalIDR * -1;
                AccTrans2.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(AccTrans2);

            //PAID -> HPTT
            DecTrans = (tipetrx.ToLower() == "sell") ? String.Format(Common_Acc_Trans.Remitance_HPTTExecBaseSell_Desc, custname, agentname, ACCHPTT.Account_Currency_From.Currency_Code, ACCHPTT.Mutation_Account_To) : String.Format(Common_Acc_Trans.Remitance_HPTTExecBaseBuy_Desc, custname, agentname, ACCHPTT.Account_Currency_From.Currency_Code, ACCHPTT.Mutation_Account_From);
            DecTrans = (isUpdate) ? "[UPDATE] " + DecTrans : DecTrans;
            newId = Guid.NewGuid();

            // The HP rows below use this description, prefixed with "[UPDATE] " when isUpdate is
            // true.
            DecTrans = (tipetrx.ToLower() == "sell") ? String.Format(Common_Acc_Trans.Remitance_HPExecBaseSell_Desc, custname, agentname, ACCHPTT.Account_Currency_From.Currency_Code, ACCHPTT.Mutation_Account_To) : String.Format(Common_Acc_Trans.Remitance_HPExecBaseBuy_Desc, custname, agentname, ACCHPTT.Account_Currency_From.Currency_Code, ACCHPTT.Mutation_Account_From);
            DecTrans = (isUpdate) ? "[UPDATE] " + DecTrans : DecTrans;
            newId = Guid.NewGuid();

            // The HP pair mirrors ACCHP's From and To sides as the list methods do. Here
            // RefTrans_Code comes from ACCHP.ref_transno rather than trxcode, and the type code is
            // 039 for sell and 040 otherwise. Amounts are copied as given, without the sign
            // switching used for the IDR pair.
            var AccountTransactionHP = new Account_Transaction()
            {
                AccTrans_No = BookAccTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = ACCHP.ref_transno,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = DecTrans,
                OfficeCode = kodeoffice,
                Trans_TypeCode = (tipetrx.ToLower() == "sell") ? "039" : "040",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = newId.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(AccountTransactionHP);

            // Destination row of the HP pair: the accounts and CIF numbers are swapped relative to
            // the row above, and the same Trans_Index is kept.
            var AccountTransactionHP2 = new Account_Transaction()
            {
                AccTrans_No = BookAccTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_To,
                RefTrans_Code = ACCHP.ref_transno,
                Mutation_Account = ACCHP.Mutation_Account_To,
                Description = DecTrans,
                OfficeCode = kodeoffice,
                Trans_TypeCode = (tipetrx.ToLower() == "sell") ? "039" : "040",
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = newId.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(AccountTransactionHP2);


            //FEE
            DecTrans = (tipetrx.ToLower() == "sell") ? String.Format(Common_Acc_Trans.Remitance_ExecBaseSellFee_Desc, ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno) : String.Format(Common_Acc_Trans.Remitance_ExecBaseBuyFee_Desc, ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno);
            DecTrans = (isUpdate) ? "[UPDATE] " + DecTrans : DecTrans;
            newId = Guid.NewGuid();

            // Commit is called once, after any reversals, the IDR pair and the HP pair have been
            // passed to Create.
            unitOfWork.Commit();

        }

        #endregion        
        #endregion - ACC -
    }
}
