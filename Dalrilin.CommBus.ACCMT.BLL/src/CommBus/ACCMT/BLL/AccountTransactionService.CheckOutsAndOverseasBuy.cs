/*
 * Records account transaction rows for local and overseas check-outs, claim payment receipts and
 * overseas buys, each as From and To rows built from Pairing_Master_Account inputs. Every method
 * follows the same order. It creates a Guid, asks m_BookAccTransService for a Book_AccTrans_No
 * tied to trxcode and that Guid, and creates a unit of work from m_unitOfWorkFactory. It then
 * hands rows to m_ACCTransRepository.Create and calls Commit once at the end. All rows written by
 * one call carry the same AccTrans_No, so that number groups one posting. When the rate changes,
 * the two buy methods first write sign-flipped copies of the latest posting for trxcode, then post
 * fresh rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.Valas.DAL.Interface;
using Unity;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Data;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {

        /// <summary>
        /// Writes two rows per pair in ACCBN, both with type code "054": the From side with Status
        /// 4 and the To side with Status 1, sharing the booking's AccTrans_No. Unlike the overseas
        /// check-out, these rows set no Trans_Index, counterpart account id or CIF numbers. An
        /// empty ACCBN still reserves a booking number and commits with no rows.
        /// </summary>
        public void Trans_Local_CheckOut(List<Pairing_Master_Account> ACCBN, string carriername, string sourcingName, string trxcode, string kodeoffice)
        {
            // This Guid is passed with trxcode only when reserving the booking number; no row here
            // stores it.
            Guid UniqIdentifierToThisTrans = Guid.NewGuid();
            //create control transaction, referring table BOOK_ACCTRANS_NO
            Book_AccTrans_No BookTrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, UniqIdentifierToThisTrans);
            // Commit on this unit of work is the last step, so if a Create call or a description
            // format throws inside the loop, Commit is never reached.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string Description = "";
            //for each Pairing account BN
            foreach (Pairing_Master_Account pairacc in ACCBN)
            {
                // AccountFrom must be non-null because its Currency_Code is read for the
                // description; AccountTo is only attached as the MS_Account of the To row.
                Master_Account AccountFrom = pairacc.Account_Currency_From;
                Master_Account AccountTo = pairacc.Account_Currency_To;

                //get description
                Description = string.Format(Common_Acc_Trans.LocalCheckOutBN_Desc, AccountFrom.Currency_Code, sourcingName, carriername);

                //create account transaction from Account
                Account_Transaction AccountTran_From = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = AccountFrom,
                    RefTrans_Code = trxcode,
                    Mutation_Account = pairacc.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Status = 4,
                    Trans_TypeCode = "054"
                };
                // From side, Status 4; the amount is copied from Mutation_Account_From as given,
                // with no sign change in this method.
                m_ACCTransRepository.Create(AccountTran_From);

                //create account transaction To Account
                Account_Transaction AccountTran_To = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = AccountTo,
                    RefTrans_Code = trxcode,
                    Mutation_Account = pairacc.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Status = 1,
                    Trans_TypeCode = "054"
                };
                // To side, Status 1, with the same description and type code; since no Trans_Index
                // is set, rows of different pairs are told apart only by their accounts.
                m_ACCTransRepository.Create(AccountTran_To);            //end create transaction
            }
            // A single commit after the loop, so every pair in the list is committed by one call.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Posts the HP pair as two mirrored rows of type "013" sharing one Trans_Index. PMSAcc,
        /// its two currency accounts with Acc_Type and Cif_Reg, must be non-null because they are
        /// dereferenced before the null check on PMSAccHP. With a null PMSAccHP no rows are
        /// written, but the booking number is still reserved and Commit still runs.
        /// </summary>
        public void Trans_ClaimPaymentReceive(Pairing_Master_Account PMSAcc, Pairing_Master_Account PMSAccHP, SubAccount_Type SubAccFrom, SubAccount_Type SubAccTo, string trxcode, string officeCode)
        {
            Guid UniqIdentifierToThisTrans = Guid.NewGuid();
            //create control transaction, referring table BOOK_ACCTRANS_NO
            Book_AccTrans_No BookTrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, UniqIdentifierToThisTrans);
            string Description = null;
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            Account_Transaction acctransFrom = new Account_Transaction();
            Account_Transaction acctransTo = new Account_Transaction();

            // Both sides' Acc_Type must be loaded; their AccType_Code picks which label goes into
            // the description below.
            Account_Type accTypeFrom = PMSAcc.Account_Currency_From.Acc_Type;
            Account_Type accTypeTo = PMSAcc.Account_Currency_To.Acc_Type;

            // Label rule per side: code "001" uses the account type's own Name, and any other code
            // uses the matching sub-account type's Name. So SubAccFrom is dereferenced only when
            // the From type code is not "001", and SubAccTo likewise. Example: From code "001" and
            // To code "002" give the From account type's name and SubAccTo.Name.
            Description = string.Format(Common_Acc_Trans.CashBankPosting_Desc,
                (accTypeFrom.AccType_Code == "001" ? accTypeFrom.Name : SubAccFrom.Name),
                (accTypeTo.AccType_Code == "001" ? accTypeTo.Name : SubAccTo.Name),
                PMSAcc.Account_Currency_From.Cif_Reg.Name,
                PMSAcc.Account_Currency_To.Cif_Reg.Name);

            Guid TransIndex = Guid.NewGuid();

            //insert HP record account per customer
            if (PMSAccHP != null)
            {
                TransIndex = Guid.NewGuid();
                // The HP text uses only the customer names from the HP pair's Cif_Reg entries, so
                // both HP accounts need Cif_Reg loaded.
                Description = string.Format(Common_Acc_Trans.CashBankPostingHP_Desc, PMSAccHP.Account_Currency_From.Cif_Reg.Name, PMSAccHP.Account_Currency_To.Cif_Reg.Name);
                Account_Transaction acctranshpFrom = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = PMSAccHP.Account_Currency_From,
                    MS_AccountTo_Id = PMSAccHP.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAccHP.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAccHP.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAccHP.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = officeCode
                };
                // From row of the HP pair: MS_AccountTo_Id and CIFNumberTo point at the To
                // account, and RefOfficeCode repeats officeCode.
                m_ACCTransRepository.Create(acctranshpFrom);

                Account_Transaction acctranshpTo = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = PMSAccHP.Account_Currency_To,
                    MS_AccountTo_Id = PMSAccHP.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAccHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAccHP.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAccHP.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = officeCode
                };
                // Mirror row: account and counterpart swap places, and it reuses TransIndex so the
                // two rows can be matched as one transfer.
                m_ACCTransRepository.Create(acctranshpTo);
            }
            // Commit runs whether or not the HP block wrote anything.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Follows the same flow as the local check-out, but with type code "019" and the
        /// CheckOutBN_Desc text. Each pair also gets its own Trans_Index shared by its two rows,
        /// plus mirrored counterpart ids and CIF numbers. Example: two pairs give four rows under
        /// one AccTrans_No with two distinct Trans_Index values.
        /// </summary>
        public void Trans_Overseas_CheckOut(List<Pairing_Master_Account> ACCBN, string carriername, string sourcingName, string trxcode, string kodeoffice)
        {
            Guid UniqIdentifierToThisTrans = Guid.NewGuid();
            //create control transaction, referring table BOOK_ACCTRANS_NO
            Book_AccTrans_No BookTrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, UniqIdentifierToThisTrans);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string Description = "";
            //for each Pairing account BN
            foreach (Pairing_Master_Account pairacc in ACCBN)
            {
                // A new index per pair, so rows of different pairs never share an index even
                // though they share the booking number.
                Guid TransIndex = Guid.NewGuid();
                // Both accounts must be non-null here: Id and CIFNumber of each are read for the
                // cross references below.
                Master_Account AccountFrom = pairacc.Account_Currency_From;
                Master_Account AccountTo = pairacc.Account_Currency_To;

                //get description
                Description = string.Format(Common_Acc_Trans.CheckOutBN_Desc, AccountFrom.Currency_Code, sourcingName, carriername);

                //create account transaction from Account
                Account_Transaction AccountTran_From = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = AccountFrom,
                    RefTrans_Code = trxcode,
                    Mutation_Account = pairacc.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Status = 4,
                    Trans_TypeCode = "019",
                    MS_AccountTo_Id = AccountTo.Id,
                    CIFNumberFrom = AccountFrom.CIFNumber,
                    CIFNumberTo = AccountTo.CIFNumber,
                    Trans_Index = TransIndex.ToString()
                };
                // The From row points at AccountTo through MS_AccountTo_Id and CIFNumberTo, with
                // Status 4 as in the local check-out.
                m_ACCTransRepository.Create(AccountTran_From);

                //create account transaction To Account
                Account_Transaction AccountTran_To = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = AccountTo,
                    RefTrans_Code = trxcode,
                    Mutation_Account = pairacc.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Status = 1,
                    Trans_TypeCode = "019",
                    MS_AccountTo_Id = AccountFrom.Id,
                    CIFNumberFrom = AccountTo.CIFNumber,
                    CIFNumberTo = AccountFrom.CIFNumber,
                    Trans_Index = TransIndex.ToString()
                };
                // The To row swaps the From and To roles and has Status 1.
                m_ACCTransRepository.Create(AccountTran_To);            //end create transaction
            }
            // One commit covers the rows of every pair in the list.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Posts an overseas buy as up to three mirrored pairs under one booking: base ("031" with
        /// TT, else "020"), trans ("033" with TT, else "021") and, only with isTT, a TT fee pair
        /// ("029"). With IsChangeRate it first reverses the latest non-void posting for trxcode.
        /// ACCHP_TT is read only when isTT is true, so it may be null otherwise. Example: isTT true
        /// and IsChangeRate false write six rows; isTT false writes four.
        /// </summary>
        public void Trans_Overseas_Buy(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {
            Guid UniqIdentifierToThisTrans = Guid.NewGuid();
            //create control transaction, referring table BOOK_ACCTRANS_NO
            Book_AccTrans_No BookTrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, UniqIdentifierToThisTrans);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            string Description = "";

            #region void previous account trans if change rate

            // Reversal runs before the new rows are created, and the reversal rows take this
            // call's AccTrans_No, so the void and the replacement end up in one booking.
            if (IsChangeRate)
            {
                // Returns every row posted under trxcode across earlier bookings; each needs a
                // non-null Description because Contains is called on it.
                IList<Account_Transaction> accountTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Finds the latest booking that still has non-void rows; rows whose Description
                // contains "VOID" are skipped, so earlier reversals never decide the number. With
                // no match, FirstOrDefault gives 0 and the filter below keeps only rows whose
                // AccTrans_No is 0.
                int lasttransno = accountTransactions.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                // Keeps only that booking's non-void rows, so reversal rows that share the booking
                // are not reversed again. Example: a first buy booked as 100 writes four rows; a
                // rate change booked as 101 writes four VOID rows plus four new ones; the next
                // rate change finds 101 from the new rows and reverses only those four, provided
                // the new descriptions themselves don't contain VOID.
                accountTransactions = accountTransactions.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();

                Account_Transaction accTransVoid = null;
                // One reversal per kept row; the copy keeps account, office, status, sub-account
                // type, type code, counterpart and CIF fields of the original.
                foreach (var trans in accountTransactions)
                {
                    // Each reversal row gets its own fresh index, so the reversals are not paired
                    // with each other by Trans_Index.
                    var transIndex = Guid.NewGuid();
                    accTransVoid = new Account_Transaction();
                    accTransVoid.MS_Account = trans.MS_Account;
                    accTransVoid.MS_Account_Id = trans.MS_Account_Id;
                    // The sign flip cancels the original amount, for example 250 becomes -250 and
                    // -250 becomes 250.
                    accTransVoid.Mutation_Account = trans.Mutation_Account * -1;
                    accTransVoid.OfficeCode = trans.OfficeCode;
                    accTransVoid.RefTrans_Code = trans.RefTrans_Code;
                    accTransVoid.Status = trans.Status;
                    accTransVoid.SubAccType_Id = trans.SubAccType_Id;
                    accTransVoid.Trans_TypeCode = trans.Trans_TypeCode;
                    // The booking number comes from this call, not from the reversed row.
                    accTransVoid.AccTrans_No = BookTrans.AccTrans_No;
                    accTransVoid.MS_AccountTo_Id = trans.MS_AccountTo_Id;
                    accTransVoid.CIFNumberFrom = trans.CIFNumberFrom;
                    accTransVoid.CIFNumberTo = trans.CIFNumberTo;
                    accTransVoid.Trans_Index = transIndex.ToString();
                    // This prefix contains VOID, which is what the filters above use to exclude
                    // these rows on a later rate change.
                    accTransVoid.Description = "[VOID FOR CHANGE RATE] " + trans.Description;

                    m_ACCTransRepository.Create(accTransVoid);
                }
            }
            #endregion

            #region description & create base acc transactions
            // One index shared by the two base rows only.
            var transIndexBase = Guid.NewGuid();
            // With isTT the text also carries the TT fee amount from ACCHP_TT; the conditional
            // operator evaluates only the chosen branch, so ACCHP_TT is not touched when isTT is
            // false.
            Description = isTT ? string.Format(Common_Acc_Trans.InternationalAgent_BuyTTBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, 
                ACCHP_Base.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_BuyBase_Desc,
                                        agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From);
            //table Account Transaction
            Account_Transaction accountTran_Base_From = new Account_Transaction()
            {
                AccTrans_No = BookTrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = transIndexBase.ToString(),
                RefOfficeCode = kodeoffice
            };
            // Base From row; its amount is copied from the pair unchanged, and the counterpart
            // fields point at the base To account.
            m_ACCTransRepository.Create(accountTran_Base_From);

            //table Account Transaction (1st  part)
            Account_Transaction accountTran_Base_To = new Account_Transaction()
            {
                AccTrans_No = BookTrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = transIndexBase.ToString(),
                RefOfficeCode = kodeoffice
            };
            // Mirror of the base row with accounts and CIF numbers swapped and the same index.
            m_ACCTransRepository.Create(accountTran_Base_To);

#endregion

            #region description & create trans account trans
            // A separate index for the trans pair, distinct from the base pair.
            var transIndexTrans = Guid.NewGuid();
            // Built the same way as the base text, but from ACCHP_Trans's currency and amount.
            Description = isTT ? string.Format(Common_Acc_Trans.InternationalAgent_BuyTTTrans_Desc, agentname, ACCHP_Trans.Account_Currency_From.Currency_Code,
                ACCHP_Trans.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_BuyTrans_Desc,
                                        agentname, ACCHP_Trans.Account_Currency_From.Currency_Code, ACCHP_Trans.Mutation_Account_From);
            //table Account Transaction (2nd part)
            Account_Transaction accountTran_Trans_From = new Account_Transaction()
            {
                AccTrans_No = BookTrans.AccTrans_No,
                MS_Account = ACCHP_Trans.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Trans.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "033" : "021",
                MS_AccountTo_Id = ACCHP_Trans.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Trans.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Trans.Account_Currency_To.CIFNumber,
                Trans_Index = transIndexTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            // Trans From row; type "033" with TT or "021" without.
            m_ACCTransRepository.Create(accountTran_Trans_From);

            //table Account Transaction (2nd part)
            Account_Transaction accountTran_Trans_To = new Account_Transaction()
            {
                AccTrans_No = BookTrans.AccTrans_No,
                MS_Account = ACCHP_Trans.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Trans.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "033" : "021",
                MS_AccountTo_Id = ACCHP_Trans.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Trans.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Trans.Account_Currency_From.CIFNumber,
                Trans_Index = transIndexTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            // Mirror of the trans row, sharing transIndexTrans.
            m_ACCTransRepository.Create(accountTran_Trans_To);
#endregion
                       
            #region TT
            //table Account Transaction (3rd part)
            if (isTT == true)
            {
                //Account transaction fee TT
                Description = string.Format(Common_Acc_Trans.InternationalAgent_BuyFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                // The fee pair gets its own index, separate from the base and trans pairs.
                var transIndexTT = Guid.NewGuid();
                Account_Transaction acctransTT_From = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = transIndexTT.ToString(),
                    RefOfficeCode = kodeoffice
                };
                // Fee From row; its description cites the fee amount and trxcode.
                m_ACCTransRepository.Create(acctransTT_From);

                Account_Transaction acctransTT_To = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = transIndexTT.ToString(),
                    RefOfficeCode = kodeoffice
                };
                // Mirror fee row, sharing transIndexTT.
                m_ACCTransRepository.Create(acctransTT_To);
            }
#endregion
             // One commit covers the reversals and all new rows together.
             unitOfWork.Commit();
        }

        /// <summary>
        /// Works like Trans_Overseas_Buy, but writes no rows for ACCHP_Trans. The result is the
        /// optional reversals, the base pair and, only with isTT, the TT fee pair. ACCHP_Trans must
        /// still be non-null because its account and amount are read to build a description.
        /// Example: isTT false and IsChangeRate false write two rows.
        /// </summary>
        public void Trans_Overseas_Buy_IsTT(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {
            Guid UniqIdentifierToThisTrans = Guid.NewGuid();
            //create control transaction, referring table BOOK_ACCTRANS_NO
            Book_AccTrans_No BookTrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, UniqIdentifierToThisTrans);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            string Description = "";

            #region void previous account trans if change rate

            // Uses the same reversal rule as Trans_Overseas_Buy: the latest booking with non-void
            // rows for trxcode is mirrored with flipped signs. If that booking came from
            // Trans_Overseas_Buy, its trans pair is reversed as well.
            if (IsChangeRate)
            {
                IList<Account_Transaction> accountTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                int lasttransno = accountTransactions.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                accountTransactions = accountTransactions.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();

                Account_Transaction accTransVoid = null;
                foreach (var trans in accountTransactions)
                {
                    var transIndex = Guid.NewGuid();
                    accTransVoid = new Account_Transaction();
                    accTransVoid.MS_Account = trans.MS_Account;
                    accTransVoid.MS_Account_Id = trans.MS_Account_Id;
                    // Flipping the sign cancels the original amount row by row.
                    accTransVoid.Mutation_Account = trans.Mutation_Account * -1;
                    accTransVoid.OfficeCode = trans.OfficeCode;
                    accTransVoid.RefTrans_Code = trans.RefTrans_Code;
                    accTransVoid.Status = trans.Status;
                    accTransVoid.SubAccType_Id = trans.SubAccType_Id;
                    accTransVoid.Trans_TypeCode = trans.Trans_TypeCode;
                    accTransVoid.AccTrans_No = BookTrans.AccTrans_No;
                    accTransVoid.MS_AccountTo_Id = trans.MS_AccountTo_Id;
                    accTransVoid.CIFNumberFrom = trans.CIFNumberFrom;
                    accTransVoid.CIFNumberTo = trans.CIFNumberTo;
                    accTransVoid.Trans_Index = transIndex.ToString();
                    // The VOID prefix keeps these rows out of any later rate-change lookup.
                    accTransVoid.Description = "[VOID FOR CHANGE RATE] " + trans.Description;

                    m_ACCTransRepository.Create(accTransVoid);
                }
            }
            #endregion

            #region description & create base acc transactions
            // Index shared by the two base rows.
            var transIndexBase = Guid.NewGuid();
            // The TT variant reads ACCHP_TT's fee amount, and only in that branch.
            Description = isTT ? string.Format(Common_Acc_Trans.InternationalAgent_BuyTTBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code,
                ACCHP_Base.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_BuyBase_Desc,
                                        agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From);
            //table Account Transaction
            Account_Transaction accountTran_Base_From = new Account_Transaction()
            {
                AccTrans_No = BookTrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = transIndexBase.ToString(),
                RefOfficeCode = kodeoffice
            };
            // Base From row, with type "031" when isTT and "020" otherwise.
            m_ACCTransRepository.Create(accountTran_Base_From);

            //table Account Transaction (1st  part)
            Account_Transaction accountTran_Base_To = new Account_Transaction()
            {
                AccTrans_No = BookTrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = transIndexBase.ToString(),
                RefOfficeCode = kodeoffice
            };
            // Mirror base row with swapped account and CIF fields.
            m_ACCTransRepository.Create(accountTran_Base_To);

#endregion

             Description = isTT ? string.Format(Common_Acc_Trans.InternationalAgent_BuyTTTrans_Desc, agentname, ACCHP_Trans.Account_Currency_From.Currency_Code,
                 ACCHP_Trans.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_BuyTrans_Desc,
                                         agentname, ACCHP_Trans.Account_Currency_From.Currency_Code, ACCHP_Trans.Mutation_Account_From);

            var transIndexTrans = Guid.NewGuid();
            #region TT
            //table Account Transaction (3rd part)
            if (isTT == true)
            {
                //Account transaction fee TT
                Description = string.Format(Common_Acc_Trans.InternationalAgent_BuyFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                // When isTT, the fee pair gets a fresh index of its own.
                transIndexTrans = Guid.NewGuid();
                Account_Transaction acctransTT_From = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = transIndexTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                // Fee From row of type "029", pointing at the TT To account.
                m_ACCTransRepository.Create(acctransTT_From);

                Account_Transaction acctransTT_To = new Account_Transaction()
                {
                    AccTrans_No = BookTrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = transIndexTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                // Mirror fee row sharing the same index.
                m_ACCTransRepository.Create(acctransTT_To);
            }
#endregion
            // One commit covers the reversals, the base pair and any fee pair.
            unitOfWork.Commit();
        }
    }

}
