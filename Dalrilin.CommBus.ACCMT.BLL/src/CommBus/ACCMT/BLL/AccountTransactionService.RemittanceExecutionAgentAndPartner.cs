/*
 * Posts the accounting rows for a remittance foreign-currency (valas) buy or sell, with one method
 * for the agent case and one for the partner case. Each method first takes a booking number. When
 * isUpdate is set, it reverses the newest non-void booking for the transaction code with negated
 * copies and then takes a second booking number for the new rows. It then posts a balanced IDR
 * pair between two master accounts looked up from the HO pairing's CIF registrations, followed by
 * HPTT rows from the agent or partner pairing, plus fee rows in the agent case. Every row goes
 * through m_ACCTransRepository.Create, and the unit of work is committed once at the end.
 */
using System;
using System.Linq;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using System.Resources;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        #region public implementation

        /// <summary>
        /// Records an agent-side valas buy or sell. ACCHPTTHO supplies the CIF registrations,
        /// currency code and foreign amounts used for the IDR pair and the descriptions.
        /// ACCHPTTAgent supplies both HPTT legs, each with its own amount and ref_transno. ACCHPFee
        /// supplies the optional fee legs. TotalIDR is the rupiah amount of the IDR pair.
        /// </summary>
        public void RemitanceExc_BuySellValasAgent(Pairing_Master_Account ACCHPTTHO,
            Pairing_Master_Account ACCHPTTAgent, Pairing_Master_Account ACCHPFee,
            string trxcode,
            string custname, string agentname, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
        {

            // paron is passed to both CreateNewBookTransNo calls in this method, so on an update
            // the void booking and the new booking are requested with the same value.
            var paron = Guid.NewGuid();
            // On update, the void rows use this first booking number. On a plain insert, every row
            // the method creates carries it.
            var bookingnumber = m_BookAccTransService.CreateNewBookTransNo(trxcode, paron);

            // #ACC01. Create Accounting Transaction
            IUnitOfWork _unitOfWork = m_unitOfWorkFactory.Create();
            

            if (isUpdate)
            {
                // Update path: loads every row recorded under trxcode, including earlier
                // reversals. Reversals are recognised only by "VOID" appearing in their
                // Description.
                var AccountTransaction = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Finds the newest live booking, which is the largest AccTrans_No among rows whose
                // Description lacks "VOID". For example, if live rows sit under N1 and N2 and N2
                // orders higher, only the N2 rows are reversed.
                var lasttransno = AccountTransaction.Where(x => !x.Description.Contains("VOID"))
                                    .OrderByDescending(x => x.AccTrans_No)
                                    .Select(x => x.AccTrans_No)
                                    .FirstOrDefault();
                // Keeps only the live rows of that booking. If there are no rows, or every row is
                // a void, the list is empty and no reversal is written.
                AccountTransaction = AccountTransaction.Where(x => x.AccTrans_No == lasttransno
                                    && !x.Description.Contains("VOID")).ToList();

                Account_Transaction accVoid = null;

                // Writes one reversal per original row. Accounts, CIF numbers, status, sub-account
                // type and transaction type are copied, so the reversal offsets exactly the same
                // entry.
                foreach (var a in AccountTransaction)
                {
                    // Each reversal gets its own Trans_Index, so reversal rows are not linked in
                    // pairs the way the new postings below are.
                    var paronnodeVoid = Guid.NewGuid();

                    accVoid = new Account_Transaction();
                    accVoid.MS_Account = a.MS_Account;
                    accVoid.MS_Account_Id = a.MS_Account_Id;
                    // Negation cancels the original row. A row of +1,500,000 is answered by one of
                    // -1,500,000, so that entry nets to zero.
                    accVoid.Mutation_Account = (a.Mutation_Account) * -1;
                    accVoid.OfficeCode = a.OfficeCode;
                    accVoid.RefTrans_Code = a.RefTrans_Code;
                    accVoid.Status = a.Status;
                    accVoid.SubAccType_Id = a.SubAccType_Id;
                    accVoid.Trans_TypeCode = a.Trans_TypeCode;
                    // The booking number is the one taken at the start, so all reversals of this
                    // call share it.
                    accVoid.AccTrans_No = bookingnumber.AccTrans_No; // No keterangan Booking,nilainya bisa sama akan tetapi difilter berdasarkan Trans_TypeCode
                    accVoid.MS_AccountTo_Id = a.MS_AccountTo_Id;
                    accVoid.CIFNumberFrom = a.CIFNumberFrom;
                    accVoid.CIFNumberTo = a.CIFNumberTo;
                    accVoid.Trans_Index = paronnodeVoid.ToString();
                    // The prefix contains "VOID", so both filters above skip this row on any later
                    // update.
                    accVoid.Description = "[VOID FOR UPDATE] " + a.Description;
                    m_ACCTransRepository.Create(accVoid);
                }

            }

            // A second booking number is taken so the new rows below sit apart from the reversals
            // posted under the first one.
            if (isUpdate) { bookingnumber = m_BookAccTransService.CreateNewBookTransNo(trxcode, paron); }

            Account_Transaction accTrans = new Account_Transaction(), accTransB = new Account_Transaction();
            string ket;

            // Builds the description for the IDR pair, which never gets an "[UPDATE]" prefix.
            // Direction is chosen by lower-casing tipetrx: "SELL" counts as sell, while "Buy", an
            // empty string or any other value takes the buy text.
            ket = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc,
                                 custname,
                                 ACCHPTTHO.Account_Currency_From.Currency_Code,
                                 ACCHPTTHO.Mutation_Account_To,
                                 TotalIDR) : string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc,
                                 custname,
                                 ACCHPTTHO.Account_Currency_From.Currency_Code,
                                 ACCHPTTHO.Mutation_Account_From,
                                 TotalIDR);



            // acc is the IDR master account resolved from the HO pairing's source CIF
            // registration, with custname passed in. acc2 is resolved from the destination CIF
            // registration. These two accounts are the sides of the IDR pair.
            Master_Account acc = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1, custname);



            Master_Account acc2 = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");


            // Both IDR rows share this value, so the two legs can be matched as one pair.
            Guid refNoPaRon = Guid.NewGuid();

            accTrans.MS_Account = acc;
            accTrans.MS_Account_Id = acc.Id;
            accTrans.OfficeCode = kodeoffice;
            accTrans.AccTrans_No = bookingnumber.AccTrans_No;
            accTrans.RefTrans_Code = trxcode;
            accTrans.Description = ket;
            accTrans.MS_AccountTo_Id = acc2.Id;
            accTrans.CIFNumberFrom = acc.CIFNumber;
            accTrans.CIFNumberTo = acc2.CIFNumber;
            accTrans.Trans_Index = refNoPaRon.ToString();
            accTrans.RefOfficeCode = kodeoffice;
            // Sets sign and type by direction. With TotalIDR 1,500,000, sell gives acc -1,500,000
            // and acc2 +1,500,000, both typed "037". Buy gives acc +1,500,000 and acc2 -1,500,000,
            // both typed "035". Either way the pair sums to zero.
            if (tipetrx.ToLower() == "sell")
            {
                accTrans.Mutation_Account = TotalIDR * -1; accTrans.Trans_TypeCode = "037";
            }
            else { accTrans.Mutation_Account = TotalIDR; accTrans.Trans_TypeCode = "035"; }



            // The first leg is created before the second is filled in; the two rows are tied only
            // by booking number and Trans_Index.
            m_ACCTransRepository.Create(accTrans);


            // Mirrors accTrans: the accounts and CIF numbers are swapped, the booking number,
            // description and Trans_Index are the same, and the amount is opposite.
            accTransB.MS_Account = acc2;
            accTransB.MS_Account_Id = acc2.Id;
            accTransB.OfficeCode = kodeoffice;
            accTransB.AccTrans_No = bookingnumber.AccTrans_No;
            accTransB.RefTrans_Code = trxcode;
            accTransB.Description = ket;
            accTransB.MS_AccountTo_Id = acc.Id;
            accTransB.CIFNumberFrom = acc2.CIFNumber;
            accTransB.CIFNumberTo = acc.CIFNumber;
            accTransB.Trans_Index = refNoPaRon.ToString();
            accTransB.RefOfficeCode = kodeoffice;
            if (tipetrx.ToLower() == "sell")
            {
                accTransB.Mutation_Account = TotalIDR; accTransB.Trans_TypeCode = "037";
            }
            else
                { accTransB.Mutation_Account = TotalIDR * -1; accTransB.Trans_TypeCode = "035"; }

            m_ACCTransRepository.Create(accTransB);


            // HPTT EXEC VALAS (AGENT - IDR)
            ket = tipetrx.ToLower() == "sell" ?
                string.Format(Common_Acc_Trans.Remitance_HPTTExecValasSell_Desc,
                               custname,
                              agentname,
                              ACCHPTTHO.Account_Currency_From.Currency_Code,
                              ACCHPTTHO.Mutation_Account_To) :
                string.Format(Common_Acc_Trans.Remitance_HPTTExecValasBuy_Desc,
                                custname,
                                agentname,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_From);
            ket = isUpdate ? "[UPDATE] " + ket : ket;
            refNoPaRon = Guid.NewGuid();
            ket = tipetrx.ToLower() == "sell" ?
                string.Format(Common_Acc_Trans.Remitance_HPTTExecValasSell2_Desc,
                                custname,
                                agentname,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_To) :
                string.Format(Common_Acc_Trans.Remitance_HPTTExecValasBuy2_Desc,
                                custname,
                                agentname,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_From);
            ket = isUpdate ? "[UPDATE] " + ket : ket;
            // The two agent HPTT legs below share the Trans_Index generated here.
            refNoPaRon = Guid.NewGuid();

            // First HPTT leg: the agent pairing's source account with Mutation_Account_From.
            // Amounts are used as the pairing holds them, with no sign change, so whether these
            // legs balance depends on how the caller filled the pairing. RefTrans_Code is the
            // pairing's ref_transno, not trxcode. The type is "043" for sell and "044" for buy.
            Account_Transaction trans_HPTT = new Account_Transaction
            {
                AccTrans_No = bookingnumber.AccTrans_No,
                MS_Account = ACCHPTTAgent.Account_Currency_From,
                RefTrans_Code = ACCHPTTAgent.ref_transno,
                Mutation_Account = ACCHPTTAgent.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Trans_TypeCode = tipetrx.ToLower() == "sell" ? "043" : "044", //HPTT
                MS_AccountTo_Id = ACCHPTTAgent.Account_Currency_To.Id,
                CIFNumberFrom = ACCHPTTAgent.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHPTTAgent.Account_Currency_To.CIFNumber,
                Trans_Index = refNoPaRon.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(trans_HPTT);

            // Second HPTT leg: the destination account with Mutation_Account_To. The from and to
            // CIF numbers are reversed, and the Trans_Index and description match the first leg.
            Account_Transaction trans_HPTTB = new Account_Transaction
            {
                AccTrans_No = bookingnumber.AccTrans_No,
                MS_Account = ACCHPTTAgent.Account_Currency_To,
                RefTrans_Code = ACCHPTTAgent.ref_transno,
                Mutation_Account = ACCHPTTAgent.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Trans_TypeCode = tipetrx.ToLower() == "sell" ? "043" : "044", //HPTT
                MS_AccountTo_Id = ACCHPTTAgent.Account_Currency_From.Id,
                CIFNumberFrom = ACCHPTTAgent.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHPTTAgent.Account_Currency_From.CIFNumber,
                Trans_Index = refNoPaRon.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(trans_HPTTB);
                      
            // Fee legs are written only when the fee pairing's source amount is non-zero. With 0
            // no fee rows are posted, even if Mutation_Account_To is non-zero.
            if (ACCHPFee.Mutation_Account_From != 0)
            {
                // Remitance HPTT FEE VALAS
                ket = tipetrx.ToLower() == "sell" ?
                              $"[FEE_VALAS] " + string.Format(Common_Acc_Trans.Remitance_HPTTExecValasSell2_Desc,
                                custname,
                              agentname,
                              ACCHPTTHO.Account_Currency_From.Currency_Code,
                              ACCHPTTHO.Mutation_Account_To) :
                              $"[FEE_VALAS] " + string.Format(Common_Acc_Trans.Remitance_HPTTExecValasBuy2_Desc,
                                custname,
                                agentname,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_From);
                ket = isUpdate ? "[UPDATE] " + ket : ket;
                refNoPaRon = Guid.NewGuid();

                // The fee legs follow the HPTT legs' pattern: ACCHPFee's source and destination
                // accounts, its own amounts and ref_transno, and a fresh Trans_Index linking the
                // two.
                Account_Transaction transHPTTFee = new Account_Transaction
                {
                    AccTrans_No = bookingnumber.AccTrans_No,
                    MS_Account = ACCHPFee.Account_Currency_From,
                    RefTrans_Code = ACCHPFee.ref_transno,
                    Mutation_Account = ACCHPFee.Mutation_Account_From,
                    Description = ket,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = tipetrx.ToLower() == "sell" ? "043" : "044", //HPTT
                    MS_AccountTo_Id = ACCHPFee.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHPFee.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHPFee.Account_Currency_To.CIFNumber,
                    Trans_Index = refNoPaRon.ToString(),
                    RefOfficeCode = kodeoffice
                };

                m_ACCTransRepository.Create(transHPTTFee);

                // Mirror fee leg on the destination account, pointing back at the source account
                // id.
                Account_Transaction transHPTTFeeB = new Account_Transaction
                {
                    AccTrans_No = bookingnumber.AccTrans_No,
                    MS_Account = ACCHPFee.Account_Currency_To,
                    RefTrans_Code = ACCHPFee.ref_transno,
                    Mutation_Account = ACCHPFee.Mutation_Account_To,
                    Description = ket,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = tipetrx.ToLower() == "sell" ? "043" : "044", //HPTT
                    MS_AccountTo_Id = ACCHPFee.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHPFee.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHPFee.Account_Currency_From.CIFNumber,
                    Trans_Index = refNoPaRon.ToString(),
                    RefOfficeCode = kodeoffice
                };

                m_ACCTransRepository.Create(transHPTTFeeB);
            }

            // Remitance EXEC VALAS HPTT
            ket = tipetrx.ToLower() == "sell" ?
                string.Format(Common_Acc_Trans.Remitance_ExecValasSellFee_Desc,
                                ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno) :
            string.Format(Common_Acc_Trans.Remitance_ExecValasBuyFee_Desc,
                                ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno);
            ket = isUpdate ? "[UPDATE] " + ket : ket;
            refNoPaRon = Guid.NewGuid();

            // Commit runs once, after every Create call in this method, including the reversals on
            // update.
            _unitOfWork.Commit();
        }

        /// <summary>
        /// Partner variant of the agent method. It applies the same update reversal and IDR pair,
        /// then posts a single HPTT row from ACCHPTTCustPartner. ACCHPFee posts no rows here.
        /// </summary>
        public void RemitanceExc_BuySellValasCustPartner(Pairing_Master_Account ACCHPTTHO, 
            Pairing_Master_Account ACCHPTTCustPartner, 
            Pairing_Master_Account ACCHPFee, 
            string trxcode,
            string custname, string partnername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
        {

            var paron = Guid.NewGuid();
            // Same booking-number sequence as the agent method: this first number goes to the
            // reversals on update, or to every row on a plain insert.
            var bookingnumber = m_BookAccTransService.CreateNewBookTransNo(trxcode,paron);
            // #ACC01. Create Accounting Transaction
            IUnitOfWork _unitOfWork = m_unitOfWorkFactory.Create();

            

            if (isUpdate)
            {
                // Same reversal as the agent method. The newest live booking under trxcode is
                // found by excluding descriptions containing "VOID", and each of its rows is
                // copied with a negated amount.
                var AccountTransaction = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                var lasttransno = AccountTransaction.Where(x => !x.Description.Contains("VOID"))
                                    .OrderByDescending(x => x.AccTrans_No)
                                    .Select(x => x.AccTrans_No)
                                    .FirstOrDefault();
                AccountTransaction = AccountTransaction.Where(x => x.AccTrans_No == lasttransno
                                    && !x.Description.Contains("VOID")).ToList();

                Account_Transaction accVoid = null;

                foreach (var a in AccountTransaction)
                {
                    var paronnodeVoid = Guid.NewGuid();

                    accVoid = new Account_Transaction();
                    accVoid.MS_Account = a.MS_Account;
                    accVoid.MS_Account_Id = a.MS_Account_Id;
                    // For example, an original of -2,000,000 is reversed by +2,000,000.
                    accVoid.Mutation_Account = (a.Mutation_Account) * -1;
                    accVoid.OfficeCode = a.OfficeCode;
                    accVoid.RefTrans_Code = a.RefTrans_Code;
                    accVoid.Status = a.Status;
                    accVoid.SubAccType_Id = a.SubAccType_Id;
                    accVoid.Trans_TypeCode = a.Trans_TypeCode;
                    accVoid.AccTrans_No = bookingnumber.AccTrans_No; // No keterangan Booking,nilainya bisa sama akan tetapi difilter berdasarkan Trans_TypeCode
                    accVoid.MS_AccountTo_Id = a.MS_AccountTo_Id;
                    accVoid.CIFNumberFrom = a.CIFNumberFrom;
                    accVoid.CIFNumberTo = a.CIFNumberTo;
                    accVoid.Trans_Index = paronnodeVoid.ToString();
                    // The "VOID" in this prefix keeps the reversal out of the selection on any
                    // later update.
                    accVoid.Description = "[VOID FOR UPDATE] " + a.Description;
                    m_ACCTransRepository.Create(accVoid);
                }
            }


            // On update, the new rows get a second booking number, separate from the reversals.
            if (isUpdate) { bookingnumber = m_BookAccTransService.CreateNewBookTransNo(trxcode, paron); }

            Account_Transaction accTrans = new Account_Transaction(), accTransB = new Account_Transaction();
            string ket;

            ket = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc,
                                 custname,
                                 ACCHPTTHO.Account_Currency_From.Currency_Code,
                                 ACCHPTTHO.Mutation_Account_To,
                                 TotalIDR) : string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc,
                                 custname,
                                 ACCHPTTHO.Account_Currency_From.Currency_Code,
                                 ACCHPTTHO.Mutation_Account_To,
                                 TotalIDR);



            // acc comes from the HO pairing's source CIF registration, and acc2 from its
            // destination; they form the IDR pair exactly as in the agent method.
            Master_Account acc = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1, custname);



            Master_Account acc2 = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");


            // Both IDR legs below share this Trans_Index.
            Guid refNoPaRon = Guid.NewGuid();

            accTrans.MS_Account = acc;
            accTrans.MS_Account_Id = acc.Id;
            accTrans.OfficeCode = kodeoffice;
            accTrans.AccTrans_No = bookingnumber.AccTrans_No;
            accTrans.RefTrans_Code = trxcode;
            accTrans.Description = ket;
            accTrans.MS_AccountTo_Id = acc2.Id;
            accTrans.CIFNumberFrom = acc.CIFNumber;
            accTrans.CIFNumberTo = acc2.CIFNumber;
            accTrans.Trans_Index = refNoPaRon.ToString();
            accTrans.RefOfficeCode = kodeoffice;
            // Same sign rule as the agent method. Sell debits acc with -TotalIDR and credits acc2
            // with +TotalIDR, typed "037"; buy reverses both signs, typed "035".
            if (tipetrx.ToLower() == "sell")
            {
                accTrans.Mutation_Account = TotalIDR * -1; accTrans.Trans_TypeCode = "037";
            }
            else { accTrans.Mutation_Account = TotalIDR; accTrans.Trans_TypeCode = "035"; }



            m_ACCTransRepository.Create(accTrans);


            // Mirror leg on acc2 with the opposite amount, the same booking number and the same
            // Trans_Index.
            accTransB.MS_Account = acc2;
            accTransB.MS_Account_Id = acc2.Id;
            accTransB.OfficeCode = kodeoffice;
            accTransB.AccTrans_No = bookingnumber.AccTrans_No;
            accTransB.RefTrans_Code = trxcode;
            accTransB.Description = ket;
            accTransB.MS_AccountTo_Id = acc.Id;
            accTransB.CIFNumberFrom = acc2.CIFNumber;
            accTransB.CIFNumberTo = acc.CIFNumber;
            accTransB.Trans_Index = refNoPaRon.ToString();
            accTransB.RefOfficeCode = kodeoffice;
            if (tipetrx.ToLower() == "sell")
            {
                accTransB.Mutation_Account = TotalIDR; accTransB.Trans_TypeCode = "037";
            }
            else
                { accTransB.Mutation_Account = TotalIDR * -1; accTransB.Trans_TypeCode = "035"; }

            m_ACCTransRepository.Create(accTransB);

            // HPTT EXEC VALAS (PARTNER - IDR)
            ket = tipetrx.ToLower() == "sell" ?
                string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerSell_Desc,
                               custname,
                              partnername,
                              ACCHPTTHO.Account_Currency_From.Currency_Code,
                              ACCHPTTHO.Mutation_Account_To) :
                string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerBuy_Desc,
                                custname,
                                partnername,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_From);
            ket = isUpdate ? "[UPDATE] " + ket : ket;
            refNoPaRon = Guid.NewGuid();            
            ket = tipetrx.ToLower() == "sell" ?
              $"" + string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerSell2_Desc,
                                custname,
                                partnername,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_To) :
              $"" + string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerBuy2_Desc,
                                custname,
                                partnername,
                                ACCHPTTHO.Account_Currency_From.Currency_Code,
                                ACCHPTTHO.Mutation_Account_From);
            ket = isUpdate ? "[UPDATE] " + ket : ket;
            // The single partner HPTT row takes the Trans_Index generated here.
            refNoPaRon = Guid.NewGuid();

            // Only one HPTT row is posted: the partner pairing's destination account with
            // Mutation_Account_To, pointing back at its source account. The type codes are "048"
            // for sell and "047" for buy, different from the agent codes.
            Account_Transaction trans_HPTT = new Account_Transaction
            {
                AccTrans_No = bookingnumber.AccTrans_No,
                MS_Account = ACCHPTTCustPartner.Account_Currency_To,
                RefTrans_Code = ACCHPTTCustPartner.ref_transno,
                Mutation_Account = ACCHPTTCustPartner.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Trans_TypeCode = tipetrx.ToLower() == "sell" ? "048" : "047", //HPTT
                MS_AccountTo_Id = ACCHPTTCustPartner.Account_Currency_From.Id,
                CIFNumberFrom = ACCHPTTCustPartner.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHPTTCustPartner.Account_Currency_From.CIFNumber,
                Trans_Index = refNoPaRon.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(trans_HPTT);


            // Remitance EXEC VALAS HPTT
            ket = tipetrx.ToLower() == "sell" ?
                string.Format(Common_Acc_Trans.Remitance_ExecValasPartnerSellFee_Desc,
                                ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno) :
            string.Format(Common_Acc_Trans.Remitance_ExecValasPartnerBuyFee_Desc,
                                ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno);
            ket = isUpdate ? "[UPDATE] " + ket : ket;
            refNoPaRon = Guid.NewGuid();
            

            // Commits once, after the reversals, the IDR pair and the partner row have all been
            // created.
            _unitOfWork.Commit();
        }
        #endregion
    }
}
